/*
 * Prepares the device environment at startup. InicializaVendas fills the shared file-type image
 * list with four 20x20 icons and creates the working directories. It then registers a SQLite
 * helper function, opens GlobalVars.Conexao, creates the fixed tables and processes the data
 * dictionary for a set of named tables. Each stage returns false to stop the sequence, so a
 * failure leaves the later stages unrun. The directory and table steps show an error naming what
 * failed, while a failed Open or dictionary run returns false with no message from this code.
 */
using System.Landix;
using System.Drawing;
using System.Windows.Forms;

namespace afv
{
    public static class InitSistema
    {
        #region Cria_Diretorios_Vendas
        /// <summary>
        /// Tries each directory in turn through an else-if chain. The first one that cannot be
        /// created gets an error naming it, and the method returns false without attempting the
        /// rest; b becomes true only when every call succeeded. Parents come before their children,
        /// for example \landix\ before \landix\datimp\, and \landix\datexp\ before
        /// \landix\datexp\bak\.
        /// </summary>
        public static bool Cria_Diretorios_Vendas()
        {
            bool b = false;
            if (!Ldx_Diretorio.Cria_Se_Nao_Existe(@"\landix\"))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '\landix\'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(@"\landix\datimp\"))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '\landix\datimp\'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(@"\landix\datenv\"))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '\landix\datenv\'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(@"\landix\datexp\"))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '\landix\datexp\'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(@"\landix\datexp\bak\"))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '\landix\datexp\bak\'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathDados))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathDados + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(@"\Temp\"))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '\Temp\'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia_Layout))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia_Layout + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia_Html))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia_Html + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia_Mensagem))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia_Mensagem + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia_AudioVideo))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia_AudioVideo + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia_Temp))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia_Temp + @"'!");
            }
            else if (!Ldx_Diretorio.Cria_Se_Nao_Existe(GlobalVars.PathMidia_Regra))
            {
                Ldx_MBox.Erro(@"Não foi possivel criar diretorio '" + GlobalVars.PathMidia_Regra + @"'!");
            }
            else
            {
                b = true;
            }
            return b;
        }
        #endregion //Cria_Diretorios_Vendas

        #region InicializaVendas
        /// <summary>
        /// The stages run in a fixed order, and each later one is reached only when the previous
        /// one returned true: icons, directories, SQLite function registration and Open, fixed
        /// tables, then the dictionary. The local b is returned unchanged as true when all stages
        /// pass.
        /// </summary>
        public static bool InicializaVendas()
        {
            bool b = true;
            

            // Icons are added in the order bmp, jpg, gif, html. When a file is missing, a blank
            // 20x20 bitmap is added in its place, so the list grows by four either way and each
            // type keeps its relative position in it.
            GlobalVars.ImageTipoFiles.ImageSize = new Size(20, 20);
            if (Ldx_File.Existe(GlobalVars.img_bmp_20X20))
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(GlobalVars.img_bmp_20X20));
            }
            else
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(20, 20));
            }

            if (Ldx_File.Existe(GlobalVars.img_jpg_20X20))
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(GlobalVars.img_jpg_20X20));
            }
            else
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(20, 20));
            }

            if (Ldx_File.Existe(GlobalVars.img_gif_20X20))
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(GlobalVars.img_gif_20X20));
            }
            else
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(20, 20));
            }

            if (Ldx_File.Existe(GlobalVars.img_html_20X20))
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(GlobalVars.img_html_20X20));
            }
            else
            {
                GlobalVars.ImageTipoFiles.Images.Add(new Bitmap(20, 20));
            }
            

            // Directory creation comes after the image loading, so a failure here returns false
            // after the icons have already been added to the shared list.
            if (!Cria_Diretorios_Vendas())
            {
                return false;
            }

            // Registration comes before Open, so the function is in place when the connection
            // opens and later SQL runs against it.
            GlobalVars.Conexao.RegistraSQLiteFunction(typeof(FunctionsSQLite.GROUP_CONCAT_SEP));
            if (!GlobalVars.Conexao.Open())
            {
                return false;
            }
            if (!Cria_Tables_Fixas())
            {
                return false;
            }
            if (!CarregaTabelaDescarga())
            {
                return false;
            }
            return b;
        }
        #endregion //InicializaVendas

        #region CarregaTabelaDescarga
        /// <summary>
        /// Builds a list of tables for Ldx_PckEd and returns the result of ProcessaDicionario.
        /// Every table except TMVSEQP has a fixed TPDIC mode. TMVSEQP uses SoDLL while
        /// GlobalVars.SistemaCarregado() is false and Completo once it returns true.
        /// </summary>
        private static bool CarregaTabelaDescarga()
        {
            Ldx_PckEd Ed = new Ldx_PckEd(GlobalVars.Conexao);
            if (!GlobalVars.SistemaCarregado())
            {
                Ed.AddTable("TMVSEQP", TPDIC.SoDLL);
            }
            else
            {
                Ed.AddTable("TMVSEQP", TPDIC.Completo);
            }
            Ed.AddTable("TMVSDESCARGA", TPDIC.SoDLL);
            Ed.AddTable("TMVSLOG", TPDIC.Completo);
            Ed.AddTable("TMVSCAB", TPDIC.SoDLL);
            Ed.AddTable("TMVSITE", TPDIC.SoDLL); 
            Ed.AddTable("TMVOCLI", TPDIC.Completo);
            Ed.AddTable("TMVSPESQ", TPDIC.Completo);
            Ed.AddTable("TMVOCTT", TPDIC.Completo);
            Ed.AddTable("TMVSMNVCL", TPDIC.Completo);
            Ed.AddTable("TMVSNPESQ", TPDIC.Completo);
            Ed.AddTable("TMVOVDCL", TPDIC.Completo);
            bool b = Ed.ProcessaDicionario();
            return b;
        }
        #endregion //CarregaTabelaDescarga

        #region Cria_Tables_Fixas
        /// <summary>
        /// Creates the tables in a fixed sequence through each class's own creation method. The
        /// first failure shows an error naming that table and returns false, leaving the later
        /// tables uncreated. InicializaVendas calls it only after Conexao.Open succeeded. The
        /// sequence includes the Equipe, Perfil, Parametro, Usuario, Modulo, Direitos, ModuloBotoes
        /// and ExibeBotoes tables that Class_Fo_Usuario.Gravar inserts into.
        /// </summary>
        public static bool Cria_Tables_Fixas()
        {
            bool b = true;
            Ldx_PckOD lod = new Ldx_PckOD(GlobalVars.Conexao);
            if (!ParamentoGlobal.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de PARAMENTROS GLOBAIS!");
                return false;
            }
            if (!Usuario.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de USUÁRIOS!");
                return false;
            }
            if (!Perfil.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de PERFIL!");
                return false;
            }
            if (!Modulo.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MODULOS!");
                return false;
            }
            if (!ModuloBotoes.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MODULOS BOTÕES!");
                return false;
            }
            if (!ExibeBotoes.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de EXIBE BOTÕES!");
                return false;
            }
            if (!Equipe.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de EQUIPE!");
                return false;
            }
            if (!Direitos.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de DIREITOS!");
                return false;
            }
            if (!Mensagem.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MENSAGEM!");
                return false;
            }
            if (!MensagemFile.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MENSAGEM FILE!");
                return false;
            }
            if (!MensagemModulo.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MENSAGEM MODULO!");
                return false;
            }
            if (!MensagemCliente.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MENSAGEM CLIENTE!");
                return false;
            }
            if (!MensagemUsuario.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MENSAGEM USUÁRIO!");
                return false;
            }
            if (!Log.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de LOG!");
                return false;
            }
            if (!Generator.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de GENERATOR!");
                return false;
            }
            if (!Parametro.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de PARAMETROS!");
                return false;
            }
            // Conexao uses CreateTables instead of CreateTable. Retorno needs three separate
            // calls, for the status, header and item tables, and each call is checked on its own.
            if (!Conexao.CreateTables())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de CONEXÃO!");
                return false;
            }
            if (!Pedido.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de CABECALHO DE PEDIDO!");
                return false;
            }
            if (!PedidoItem.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de ITENS DE PEDIDO!");
                return false;
            }
            if (!Descarga.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de Descarga!");
                return false;
            }
            if (!Retorno.CreateTableStsRetorno())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de Status do Retorno!");
                return false;
            }
            if (!Retorno.CreateTableCabRetorno())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de Cabeçalho de Retorno!");
                return false;
            }
            if (!Retorno.CreateTableIteRetorno())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de Itens do Retorno!");
                return false;
            }
            if (!MotivoNVenda.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de MOTIVO DE NÃO VENDA!");
                return false;
            }
            if (!PesquisaNVenda.CreateTable())
            {
                Ldx_MBox.Erro("Impossivel criar tabela de JUSTIFICATIVA DE PESQUISA!");
                return false;
            }
            // b is never changed after its initial true, so reaching this line means every table
            // step succeeded.
            return b;
        }
        #endregion //Cria_Tables_Fixas
    }
}
