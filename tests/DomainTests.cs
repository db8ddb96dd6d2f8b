using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    /// <summary>
    /// The loaded sample route with its route book (Fo_LivroRota) open. The screens the program
    /// opens modally are handed to AoAbrir, which does what the user would; message boxes are
    /// noted in Avisos and closed, a confirmation answered Yes.
    /// </summary>
    [Collection("GlobalVars")]
    public abstract class LivroRotaAberto : RotaCarregada
    {
        private static readonly Type _caixa = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        protected readonly List<string> Avisos = new List<string>();
        protected Action<Form> AoAbrir = delegate (Form tela) { tela.Close(); };
        private readonly Dictionary<Form, DateTime> _abertas = new Dictionary<Form, DateTime>();
        private readonly Timer _usuario = new Timer();
        private Exception _falha;

        protected LivroRotaAberto()
        {
            // A screen another test disposed is made again, as on its first opening.
            foreach (Type t in typeof(Class_Fo_LivroRota).Assembly.GetTypes())
            {
                PropertyInfo p = t.GetProperty("Form", BindingFlags.Public | BindingFlags.Static);
                Form f = p == null || !p.CanWrite ? null : p.GetValue(null) as Form;
                if (f != null && f.IsDisposed) p.SetValue(null, null);
            }
            _usuario.Interval = 50;
            _usuario.Tick += delegate
            {
                List<Form> formularios = new List<Form>();
                foreach (Form f in Application.OpenForms) formularios.Add(f);
                foreach (Form f in formularios)
                    if (_caixa.IsInstanceOfType(f))
                    {
                        if (f.DialogResult != DialogResult.None) continue;
                        Avisos.Add((string)_caixa.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                    }
                    else if (f.Modal && f.Visible && _abertas.ContainsKey(f) && _abertas[f] < DateTime.Now.AddSeconds(-10))
                    {
                        _falha = _falha ?? new Exception(f.GetType().Name + " stayed open");
                        f.Close();
                    }
                    else if (f.Modal && f.Visible && !_abertas.ContainsKey(f))
                    {
                        Form tela = f;
                        _abertas[tela] = DateTime.Now;
                        EventHandler fechou = null;
                        fechou = delegate { _abertas.Remove(tela); tela.Closed -= fechou; };
                        tela.Closed += fechou;
                        tela.BeginInvoke((MethodInvoker)delegate
                        {
                            try { AoAbrir(tela); }
                            catch (Exception e) { _falha = _falha ?? e; tela.Close(); }
                        });
                    }
            };
            _usuario.Start();
        }

        public override void Dispose()
        {
            _usuario.Dispose();
            if (Class_Fo_LivroRota.Form != null) Class_Fo_LivroRota.Form.Dispose();
            base.Dispose();
            if (_falha != null) throw _falha;
        }

        /// <summary>Opens the route book of the loaded route and selects the client's row.</summary>
        protected static void AbreLivroRota(string cdcl)
        {
            Class_Fo_LivroRota.Form = new Fo_LivroRota();
            Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
            SelecionaCliente(cdcl);
        }

        protected static void SelecionaCliente(string cdcl)
        {
            DataView clientes = ((DataTable)Class_Fo_LivroRota.Form.dtg_cliente.DataSource).DefaultView;
            for (int i = 0; i < clientes.Count; i++)
                if (clientes[i]["CDCL"].ToString() == cdcl)
                    Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex = i;
            Assert.Equal(cdcl, clientes[Class_Fo_LivroRota.Form.dtg_cliente.CurrentRowIndex]["CDCL"].ToString());
        }

        /// <summary>A click of the user on the named button of the screen.</summary>
        protected static void Clica(Control tela, string botao)
        {
            Clica(tela.Controls.Find(botao, true)[0]);
        }

        protected static void Clica(Control botao)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(botao, new object[] { EventArgs.Empty });
        }

        protected static void Executa(string sql)
        {
            Assert.True(GlobalVars.Conexao.Execute(sql) > 0, sql);
        }

        /// <summary>A closed order of the client with one item (2 of product 10).</summary>
        protected static Pedido NovoPedido(string cdcl)
        {
            Pedido pedido = new Pedido(new Cliente(cdcl), GlobalVars.Usuario.Equipe);
            pedido.Operacao = new Operacao("1");
            pedido.Pagamento = new CondicaoPagamento("1");
            Assert.True(pedido.ReservaPedido() && pedido.Criar());
            PedidoItem item = pedido.GetItem(new Grade("0000", new Produto("10")));
            item.Quantidade = 2;
            Assert.True(item.Gravar() && pedido.Fechar());
            return pedido;
        }
    }

    [Collection("GlobalVars")]
    public class DomainTests : LivroRotaAberto
    {
        [Fact]
        public void NoSaleReasonIsRegisteredChangedAndDeletedFromTheRouteBook()
        {
            CarregaRota();
            AbreLivroRota("1");
            string motivo = "1";
            AoAbrir = delegate (Form tela)
            {
                if (motivo == null)
                    Clica(tela, "btn_excluir");
                else
                {
                    ((Fo_MotivoNVenda)tela).cbx_motivo.SelectedValue = motivo;
                    Clica(tela, "btn_confirma");
                }
            };

            Class_Fo_LivroRota.MotivoNaoVenda();
            Assert.Equal(1, Conta("TMVSMNVCL WHERE CDCL = '1' AND CDEQP = '1001' AND CDMOT = '1'"));
            Assert.Contains("NVEN[1]", Class_Fo_LivroRota.Form.lbl_statistica.Text);

            motivo = "2";
            Class_Fo_LivroRota.MotivoNaoVenda();
            Assert.Equal(1, Conta("TMVSMNVCL WHERE CDMOT = '2'"));
            Assert.Equal(1, Conta("TMVSMNVCL"));

            motivo = null;
            Class_Fo_LivroRota.MotivoNaoVenda();
            Assert.Equal(0, Conta("TMVSMNVCL"));
            Assert.Contains("NVEN[0]", Class_Fo_LivroRota.Form.lbl_statistica.Text);

            // A client with an order gets no reason.
            NovoPedido("2");
            SelecionaCliente("2");
            Class_Fo_LivroRota.MotivoNaoVenda();
            Assert.Equal(new[] { "Deseja remover motivo de não venda?", "Este cliente já possui pedido!" }, Avisos);
        }

        [Fact]
        public void GeneralNoSaleReasonMarksEveryClientWithoutAnOrder()
        {
            CarregaRota();
            AbreLivroRota("1");
            NovoPedido("2");
            AoAbrir = delegate (Form tela)
            {
                Assert.Equal("TODOS CLIENTES", ((Fo_MotivoNVenda)tela).lbl_cliente.Text);
                ((Fo_MotivoNVenda)tela).cbx_motivo.SelectedValue = "3";
                Clica(tela, "btn_confirma");
            };

            Class_Fo_LivroRota.MotivoNaoVendaTodos();
            Assert.Equal(2, Conta("TMVSMNVCL WHERE CDMOT = '3' AND CDCL IN ('1', '3')"));
            Assert.Equal(2, Conta("TMVSMNVCL"));
            Assert.Contains("NVEN[2]", Class_Fo_LivroRota.Form.lbl_statistica.Text);
        }
    }
}
