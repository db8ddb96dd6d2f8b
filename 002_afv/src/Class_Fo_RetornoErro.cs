/*
 * Sets up a shared return-message form that several static methods operate on. IniciaForm needs
 * Form set beforehand. It replaces the toolbar, then picks the title, label visibility and button
 * text from the result of Retorno.IdentificaRetorno. Last, it loads the stored message from
 * TMVSSTSRETORNO. The other methods overwrite the title and text with a header or item message, or
 * pass the form and the team from the last IniciaForm call to Retorno.ExibirErro.
 */
using System.Landix;

namespace afv
{
    public static class Class_Fo_RetornoErro
    {
        #region Variaves Privadas
        /// <summary>
        /// Shared by every static method here; it stays null until Form is assigned, and IniciaForm
        /// dereferences it at once.
        /// </summary>
        private static Fo_RetornoErro _form;
        private static Ldx_ToolBar _toolbar;
        private static Equipe _equipe;
        #endregion

        #region Propriedades Escopo Classe

        public static Fo_RetornoErro Form
        {
            get
            {
                return _form;
            }
            set
            {
                _form = value;
            }
        }
        #endregion

        public static void IniciaForm(Equipe equipe, bool exibebotao)
        {
            _equipe = equipe;
            // The previous toolbar is disposed before a new one is built, so repeated IniciaForm
            // calls do not leave an old toolbar behind.
            if ((_toolbar != null))
            {
                _toolbar.Dispose();
            }
            _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
            _toolbar.AdicionaToolBar();
            Form.cmd_retornopedidos.Visible = exibebotao;

            // Only the exact string "1" takes this branch; any other result, null included, shows
            // the error layout with the three message labels.
            if (Retorno.IdentificaRetorno() == "1")
            {
                Form.lbl_titulo.Text = "RETORNO PROCESSAMENTO";
                Form.lbl_msg01.Visible = false;
                Form.lbl_msg02.Visible = false;
                Form.lbl_msg03.Visible = false;
                Form.cmd_retornopedidos.Text = "Visualizar Retornos";
            }
            else
            {
                Form.lbl_titulo.Text = "RETORNO DE ERRO";
                Form.lbl_msg01.Visible = true;
                Form.lbl_msg02.Visible = true;
                Form.lbl_msg03.Visible = true;
                Form.cmd_retornopedidos.Text = "Retornos Anteriores";
            }

            // Runs after the layout is chosen, so the stored message fills the text box whichever
            // branch was taken.
            BuscaErroRetorno();
        }
        /// <summary>
        /// Busca Msg de Erro do Retorno Salva em tabela Fixa
        /// </summary>
        public static void BuscaErroRetorno()
        {
            // Cleared first so an empty table leaves the box blank instead of showing an earlier
            // message.
            Form.txt_mensagem.Text = "";
            string _reader = " SELECT DSMSG " +
                             " FROM TMVSSTSRETORNO ";

            Ldx_DbDataReader reader = GlobalVars.Conexao.SelectReader(_reader);
            if (!reader.IsEmpty)
            {
                Form.txt_mensagem.Text = reader.FieldByName("DSMSG").AsString.Trim();
            }
            reader.Close();
            reader.Dispose();
        }
        public static void BuscaMensagemCabecalhoRetorno(string MsgCabRetorno)
        {
            Form.lbl_titulo.Text = "RETORNO";
            // A null argument throws on Trim; the title is always replaced with the plain header
            // title.
            Form.txt_mensagem.Text = MsgCabRetorno.Trim();
        }
        public static void BuscaMensagemItemRetorno(string MsgItemRetorno)
        {
            Form.lbl_titulo.Text = "ITEM RETORNO";
            Form.txt_mensagem.Text = MsgItemRetorno.Trim();
        }

        public static void ExibirRetornosAnteriores()
        {
            // Uses the team stored by the last IniciaForm call; before any such call it is still
            // null.
            Retorno.ExibirErro(_form, _equipe);
        }
    }
}
