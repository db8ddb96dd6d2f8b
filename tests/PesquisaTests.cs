/*
 * Runs the survey screens from the route book through the inherited operator's AoAbrir hook, which
 * gets each form as it opens and either acts on it or closes it. Tests check the answers in
 * TMVSPESQ, the refusal reason in TMVSNPESQ and the messages the operator collected.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    /// <summary>
    /// The survey of the sample route (PESQUISA DE PRECOS: group CONCORRENCIA, brands MARCA A and
    /// B, questions 1 decimal, 2 integer, 3 list), opened from the route book.
    /// </summary>
    [Collection("GlobalVars")]
    public class PesquisaTests : LivroRotaAberto
    {
        [Fact]
        public void ASurveyIsAnsweredAndThenDeleted()
        {
            CarregaRota();
            AbreLivroRota("1");
            int respostas = -1;
            string status = null;
            // One handler serves both screens: the survey screen starts the items, and the item
            // screen opened by btn_iniciar answers and closes before the count below is taken.
            _operador.AoAbrir = delegate (Form tela)
            {
                Fo_PesquisaItem item = tela as Fo_PesquisaItem;
                if (item != null)
                {
                    // 4 answers question 1 and 6 answers question 2, each saved by btn_next.
                    item.txt_resp.Text = "4";
                    Operador.Clica(item, "btn_next");
                    item.txt_resp.Text = "6";
                    Operador.Clica(item, "btn_next");
                    // Row 1 is the second question, and its status is read after both answers are
                    // saved.
                    status = ((DataTable)item.dtg_pergunta.DataSource).Rows[1]["STATUS"].ToString();
                    item.Close();
                    return;
                }
                Operador.Clica(tela, "btn_iniciar");
                respostas = Conta("TMVSPESQ WHERE CDCL = '1' AND CDPESQ = '1' AND CDGRPE = '1' AND CDSGPE = '1' AND ((CDPERG = '1' AND VLNUM = 4) OR (CDPERG = '2' AND VLNUM = 6))");
                // Deleting removes the client's answers and leaves TMVSPESQ empty.
                Operador.Clica(tela, "btn_excluir");
                tela.Close();
            };

            Class_Fo_LivroRota.Pesquisa();
            Assert.Equal(2, respostas);
            Assert.Equal("OK", status);
            Assert.Equal(0, Conta("TMVSPESQ"));
            Assert.Contains("Pesquisa removida com sucesso!", _operador.Avisos);
        }

        [Fact]
        public void AReasonForNotDoingTheSurveyIsRecorded()
        {
            CarregaRota();
            AbreLivroRota("1");
            _operador.AoAbrir = delegate (Form tela)
            {
                Fo_Justificativa justificativa = tela as Fo_Justificativa;
                if (justificativa != null)
                {
                    // Reason 2 is chosen on the justification screen that btn_motivo opens.
                    justificativa.cbx_justificativa.SelectedValue = "2";
                    Operador.Clica(justificativa, "btn_ok");
                    return;
                }
                Operador.Clica(tela, "btn_motivo");
                tela.Close();
            };

            Class_Fo_LivroRota.Pesquisa();
            Assert.Equal(1, Conta("TMVSNPESQ WHERE CDCL = '1' AND CDPESQ = '1' AND CDJUST = '2'"));
            Assert.Contains("Registro inserido com sucesso!", _operador.Avisos);
        }

        [Fact]
        public void AFullSurveyRefusesANewClientAndLetsASurveyedOneGoOn()
        {
            CarregaRota();
            AbreLivroRota("1");
            // The survey takes one client, and client 2 has answered it.
            Executa("UPDATE TMVSPQDES SET QTMAX = 1 WHERE CDPESQ = '1'");
            Executa("INSERT INTO TMVSPESQ (CDCL, CDPESQ, CDGRPE, CDSGPE, CDPERG, VLNUM) VALUES ('2', '1', '1', '1', '2', 3)");
            int itens = 0;
            _operador.AoAbrir = delegate (Form tela)
            {
                if (tela is Fo_PesquisaItem)
                    itens++;
                else
                    Operador.Clica(tela, "btn_iniciar");
                // Every screen is closed straight away, so each Pesquisa call returns.
                tela.Close();
            };

            Class_Fo_LivroRota.Pesquisa();
            Assert.Equal(0, itens);
            Assert.Contains("Quantidade máxima de 1 cliente já esta completa!", _operador.Avisos);

            // Client 2 has answered already, so the full limit does not stop it and one item
            // screen opens.
            SelecionaCliente("2");
            Class_Fo_LivroRota.Pesquisa();
            Assert.Equal(1, itens);
        }
    }
}
