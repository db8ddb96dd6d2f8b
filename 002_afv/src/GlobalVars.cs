/*
 * Holds application-wide state in one static class. This includes folder and file constants, media
 * and image paths derived from the executing assembly's folder, the global parameter, user and
 * SQLite connection objects, and helpers built on them. Paths chain from GetPathAplicacao to
 * PathDados and PathMidia, then to media subfolders, and finally to the image fields. Static field
 * initializers run when the class is first used, which fixes the connection and image paths at
 * that moment. The version and load checks read ParamGlobal and Usuario, so those must be assigned
 * before they are called.
 */
#region Diretivas do Sistema
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Landix;
using lmmcwin;
using ralraro;
#endregion

namespace afv
{
    #region Classe estática de variáveis globais
    public static class GlobalVars
    {
        // Constantes referentes as pastas usadas pelo sistema
        #region Constantes Referentes as pastas
        public const string PathLandix = "\\landix\\";
        public const string PathTemp = "\\Temp\\";
        public const string Versao = "01.01.00";
        public const string Dbname = "pckdb.db3";
        public const string PathDados_DatImp = "\\landix\\datimp\\";
        public const string PathDatEnv = "\\landix\\datenv\\";
        public const string PathDados_DatExp = "\\landix\\datexp\\";
        public const string PathDados_DatExp_Backup = "\\landix\\datexp\\bak\\";

        // Constantes referentes aos arquivos CARGA X HAND
        public const string NameArqUpgrade = "pksalenet.upg";
        public const string NameArqDescarga = "87654321.zfx";
        public const string NameArqSyncCarga = "synccarga.zfx";
        public const string NameArqRetorno = "retorno.zfx";
        #endregion

        #region Imagens
        /// <summary>
        /// Each image path is built once during type initialization from PathMidia_Layout.
        /// </summary>
        public static string img_splash = GlobalVars.PathMidia_Layout + "pksale.bmp";

        public static string img_logon_240X270 = GlobalVars.PathMidia_Layout + "logon_240X270.jpg";
        public static string img_logon_240X296 = GlobalVars.PathMidia_Layout + "logon_240X296.jpg";

        public static string img_fundo_240X270 = GlobalVars.PathMidia_Layout + "fundo_240X270.jpg";
        public static string img_fundo_240X296 = GlobalVars.PathMidia_Layout + "fundo_240X296.jpg";

        public static string img_ldx_toolbar_sair_16X16 = GlobalVars.PathMidia_Layout + "sair_16X16.gif";
        public static string img_ldx_toolbar_help_16X16 = GlobalVars.PathMidia_Layout + "help_16X16.gif";
        public static string img_ldx_toolbar_calc_16X16 = GlobalVars.PathMidia_Layout + "calcular_16X16.gif";
        public static string img_ldx_toolbar_search_16X16 = GlobalVars.PathMidia_Layout + "search_16X16.gif";
        public static string img_ldx_toolbar_mens_16X16 = GlobalVars.PathMidia_Layout + "mensagem_16X16.gif";

        public static string img_clipmsg_16X16 = GlobalVars.PathMidia_Layout + "clip_16X16.gif";
        public static string img_msgread_12X12 = GlobalVars.PathMidia_Layout + "msgread_12X12.gif";
        public static string img_msgnread_12X12 = GlobalVars.PathMidia_Layout + "msgnread_12X12.gif";
        #endregion

        #region Imgens para upload ou download de arquivos
        public static string img_bmp_20X20 = GlobalVars.PathMidia_Layout + "bmp_20X20.gif";
        public static string img_html_20X20 = GlobalVars.PathMidia_Layout + "html_20X20.gif";
        public static string img_gif_20X20 = GlobalVars.PathMidia_Layout + "gif_20X20.gif";
        public static string img_jpg_20X20 = GlobalVars.PathMidia_Layout + "jpg_20X20.gif";
        #endregion

        /// <summary>
        /// Propriedade referente aos dados do arquivo de parametro
        /// </summary>
        #region Propriedades Parametros Globais
        private static ParamentoGlobal _paramglobal;
        public static ParamentoGlobal ParamGlobal
        {
            get { return _paramglobal; }
            set { _paramglobal = value; }
        }
        #endregion

        /// <summary>
        /// Propriedade referente as imagens do tipo de arquivo que pode ser enviado ou baixado
        /// </summary>
        #region ImageListTipoFile
        private static ImageList _imagetipofiles = new ImageList();

        public static ImageList ImageTipoFiles
        {
            get { return _imagetipofiles; }
            set { _imagetipofiles = value; }
        }

        #endregion

        /// <summary>
        /// Propriedade que recebe os dados (Perfil) do usuário 
        /// </summary>
        #region Usuário
        private static Usuario _usuario;

        public static Usuario Usuario
        {
            get { return _usuario; }
            set { _usuario = value; }
        }
        #endregion

        /// <summary>
        /// Propriedade que recebe a conexão ao banco de dados a ser acessado na aplicação
        /// </summary>
        #region Conexao Banco de Dados
        private static Ldx_DbConnection dbconex = new Ldx_SQLiteConnection("Data Source=" + GlobalVars.PathDados + "pckdb.db3", GlobalVars.PathDados + "pckdb.db3");

        public static Ldx_DbConnection Conexao
        {
            get { return dbconex; }
        }

        public static string PathDados
        {
            // Resolves to the application folder plus "dados\". For example, an assembly in
            // "\Program Files\afv" gives "\Program Files\afv\dados\".
            get { return GlobalVars.GetPathAplicacao + "dados\\"; }
        }
        #endregion

        /// <summary>
        /// Propriedade referente as pastas do tipo de arquivos
        /// </summary>
        #region PathTipoFiles
        public static string PathMidia
        {
            get { return GlobalVars.GetPathAplicacao + "midia\\"; }
        }
        public static string PathMidia_Html
        {
            get { return GlobalVars.PathMidia + "html\\"; }
        }
        public static string PathMidia_Layout
        {
            get { return GlobalVars.PathMidia + "layout\\"; }
        }
        public static string PathMidia_Regra
        {
            get { return GlobalVars.PathMidia + "regra\\"; }
        }
        public static string PathMidia_Temp
        {
            get { return GlobalVars.PathMidia + "temp\\"; }
        }
        public static string PathMidia_Mensagem
        {
            get { return GlobalVars.PathMidia + "msg\\"; }
        }
        public static string PathMidia_AudioVideo
        {
            get { return GlobalVars.PathMidia + "audiovideo\\"; }
        }
        #endregion

        /// <summary>
        /// Propriedades referentes a pasta e ao nome do executável da aplicação
        /// </summary>
        #region PathAplicacao
        public static string GetPathAplicacao
        {
            // Location gives the assembly's full file path; the directory part plus a trailing
            // backslash is the base for every other path in this class.
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\"; }
        }

        public static string GetExecNameAplicacao
        {
            // Returns only the file name and extension of the executing assembly, without its
            // folder.
            get { return Path.GetFileName(Assembly.GetExecutingAssembly().Location); }
        }
        #endregion

        #region Rotinas de controle

        /// <summary>
        /// Property Get/Set do caminho de backup da base de dados
        /// </summary>
        internal static string PathBackupBD
        {
            // Returns an empty string when pathbackup.dat is missing, otherwise the file's first
            // line.
            get
            {
                string depath = GlobalVars.GetPathAplicacao + "pathbackup.dat";
                if (!Ldx_File.Existe(depath))
                {
                    return "";
                }
                else
                {
                    IntPtr p = TextFile.reset(depath,1024);
                    string txt = TextFile.readln(p);
                    TextFile.close(p);
                    return txt;
                }
            }
            set
            {
                // The setter rewrites the file with the single given line, replacing any earlier
                // path.
                string depath = GlobalVars.GetPathAplicacao + "pathbackup.dat";
                IntPtr p = TextFile.rewrite(depath, 1024);
                TextFile.writeln(p, value);
                TextFile.close(p);
            }
        }

        /// <summary>
        /// Property Get/Set da tabela de data do ultimo backup
        /// </summary>
        internal static string DataUltimoBackup
        {
            get
            {
                // Returns a fixed default string when databackup.dat is missing, otherwise the
                // file's first line. The setter overwrites the file the same way as PathBackupBD.
                string depath = GlobalVars.GetPathAplicacao + "databackup.dat";
                if (!Ldx_File.Existe(depath))
                {
                    return "19000101";
                }
                else
                {
                    IntPtr p = TextFile.reset(depath, 1024);
                    string txt = TextFile.readln(p);
                    TextFile.close(p);
                    return txt;
                }
            }
            set
            {
                string depath = GlobalVars.GetPathAplicacao + "databackup.dat";
                IntPtr p = TextFile.rewrite(depath, 1024);
                TextFile.writeln(p, value);
                TextFile.close(p);
            }
        }

        #endregion

        #region Métodos com Global do SeldeZo

        /// <summary>
        /// Metodo usado para a interpretação de envelopes usados em CIP
        /// </summary>
        /// <param name="_env"></param>
        internal static void EnvelopeToFiles(Envelope _env)
        {
            Ldx_Cursor.Show();
            // Objects are extracted into the rule media folder, and then the envelope's own file
            // is deleted.
            _env.ExtractObjetos(PathMidia_Regra);
            Ldx_File.Deleta(_env.FileName);
            Ldx_Cursor.Hide();
        }

        /// <summary>
        /// Metodo usado para verificar se a aplicação já pode ser carregada
        /// </summary>
        /// <returns></returns>
        public static bool SistemaCarregado()
        {
            // Verificar se tem tabela gerada na base de dados, se sim, retorna true se não false
            return Conexao.ExistTable("TMVOCLI");
        }

        public static bool ValidaVersaoSistema()
        {
            return ValidaVersaoSistema(GlobalVars.Versao, true);
        }
        /// <summary>
        /// Compares versions as strings, so only fixed-width values such as "01.01.00" and
        /// "01.02.00" order correctly. A lower local version means the system itself is out of
        /// date, and a higher one means the load is out of date. Only an equal version passes.
        /// </summary>
        public static bool ValidaVersaoSistema(string _versao, bool _showbox)
        {
            if (_versao.CompareTo(GlobalVars.ParamGlobal.Versao) < 0)
            {
                if (_showbox)
                {
                    Ldx_MBox.Alerta("Versão do sistema desatualizada!\nBusque uma nova versão através\n da opção 'Atualizar Sistema'.");
                }
                return false;
            }
            else
                if (_versao.CompareTo(GlobalVars.ParamGlobal.Versao) > 0)
                {
                    if (_showbox)
                    {
                        Ldx_MBox.Alerta("Carga do sistema desatualizada.\nBusque uma nova carga!");
                    }
                    return false;
                }
                else
                {
                    return true;
                }
        }

        public static bool ValidaCargaSistema()
        {
            return ValidaCargaSistema(true);
        }

        public static bool ValidaCargaSistema(bool _showbox)
        {
            // With TipoValidaCarga set, the load expires once DataVencimento is earlier than the
            // current date and time. Otherwise it stays valid for ValidadeCarga days counted from
            // DataCarga inclusive. For example, a load on day 1 with ValidadeCarga 3 is valid
            // through day 3 and fails on day 4.
            if (GlobalVars.ParamGlobal.TipoValidaCarga)
            {
                if (GlobalVars.ParamGlobal.DataVencimento < DateTime.Now)
                {
                    if (_showbox)
                    {
                        Ldx_MBox.Alerta("Carga do sistema desatualizada.\nBusque uma nova carga!");
                    }
                    return false;
                }
            }
            else
            {
                DateTime validade = GlobalVars.ParamGlobal.DataCarga.AddDays(GlobalVars.Usuario.Perfil.Parametro.ValidadeCarga - 1);
                if (validade < DateTime.Today)
                {
                    if (_showbox)
                    {
                        Ldx_MBox.Alerta("Carga do sistema desatualizada.\nBusque uma nova carga!");
                    }
                    return false;
                }
            }
            return true;
        }

        #region Rotinas de retirada de arquivos Midia

        internal static void RemoveMidiasNaoUtilizadas()
        {
            // This File is the afv type, which takes precedence over System.IO.File inside this
            // namespace. That is why the System.IO calls elsewhere in this class are fully
            // qualified. The rest of the method matches RemoveMidiasNaoUtilizadasCarga.
            File.RemoveFileRegraNegociacao();
            Mensagem.RemoveMensagensExpiradas();
            Ldx_Diretorio.DeletaFiles(PathMidia_Html);
            Ldx_Diretorio.DeletaFiles(PathMidia_Temp);
            RemoveFilesPastaAudioVideo();
        }

        internal static void RemoveMidiasNaoUtilizadasCarga()
        {
            Mensagem.RemoveMensagensExpiradas();
            Ldx_Diretorio.DeletaFiles(PathMidia_Html);
            Ldx_Diretorio.DeletaFiles(PathMidia_Temp);
            RemoveFilesPastaAudioVideo();
        }

        /// <summary>
        /// Deletes each file in the audio/video folder whose creation time is more than 7 days old.
        /// It returns true in every case.
        /// </summary>
        public static bool RemoveFilesPastaAudioVideo()
        {
            string[] Dir;
            DateTime datafile;

            Dir = Ldx_Diretorio.GetFiles(PathMidia_AudioVideo, "*.*");
            foreach (String _Dir in Dir)
            {
                // Pega a data de criação do arquivo
                datafile = System.IO.File.GetCreationTime(_Dir);
                if (datafile.AddDays(7) < DateTime.Now)
                {
                    Ldx_File.Deleta(_Dir);
                }
            }

            return true;
        }

        #endregion

        #region Calcula Size Path

        /// <summary>
        /// Sums file lengths recursively through all subfolders. A missing directory contributes 0.
        /// </summary>
        public static long CalculaSizePath(string _path)
        {
            long returnval = 0;

            // Retira a barra final, exceto quando for a raiz
            if (_path != "\\")
                if (_path[_path.Length - 1] == Path.DirectorySeparatorChar)
                    _path = _path.Substring(0, _path.Length - 1);

            // Primeiro, verifica se existe esse diretório. Caso contrário, retorna 0
            if (Directory.Exists(_path))
            {
                // Sub-diretórios
                foreach (string Dir in Directory.GetDirectories(_path))
                    returnval += CalculaSizePath(Dir);

                // Arquivos no diretório
                foreach (string FileName in Directory.GetFiles(_path))
                {
                    FileInfo fi = new FileInfo(FileName);
                    returnval += fi.Length;
                }
            }

            return returnval;
        }
        #endregion

        #region Backup Banco de Dados
        /// <summary>
        /// Rotates numbered copies under &lt;path&gt;\dbback\ according to NroBackupDataBase, then
        /// copies the database into bk1. With 1, bk3 and bk2 are deleted. With 2, bk3 is deleted
        /// and bk1 moves to bk2. With 3, bk2 moves to bk3 and then bk1 moves to bk2. With any other
        /// value, only bk1 is replaced.
        /// </summary>
        public static bool RealizaBackupBancoDados(string _path)
        {
            Ldx_Cursor.Show();
            Fo_Aguarde f = new Fo_Aguarde();
            f.SendMesssage("Aguarde .....\nRealizando Backup da base de dados do PDA!.");
            f.Show();
            f.Refresh();
            f.BringToFront();
            string TiBcFn = _path + "\\dbback\\";
            Ldx_Diretorio.Cria_Se_Nao_Existe(TiBcFn);
            if (GlobalVars.ParamGlobal.NroBackupDataBase == 2 ||
                GlobalVars.ParamGlobal.NroBackupDataBase == 1)
            {
                if (Ldx_File.Existe(TiBcFn + "pckdb.bk3"))
                {
                    Ldx_File.Deleta(TiBcFn + "pckdb.bk3");
                }
                if (GlobalVars.ParamGlobal.NroBackupDataBase == 1
                    && Ldx_File.Existe(TiBcFn + "pckdb.bk2"))
                {
                    Ldx_File.Deleta(TiBcFn + "pckdb.bk2");
                }
            }
            if (GlobalVars.ParamGlobal.NroBackupDataBase == 3)
            {
                if (Ldx_File.Existe(TiBcFn + "pckdb.bk3"))
                {
                    Ldx_File.Deleta(TiBcFn + "pckdb.bk3");
                }
                if (Ldx_File.Existe(TiBcFn + "pckdb.bk2"))
                {
                    System.IO.File.Move(TiBcFn + "pckdb.bk2", TiBcFn + "pckdb.bk3");
                }
            }
            if (GlobalVars.ParamGlobal.NroBackupDataBase == 3 ||
                GlobalVars.ParamGlobal.NroBackupDataBase == 2)
            {
                if (Ldx_File.Existe(TiBcFn + "pckdb.bk2"))
                {
                    Ldx_File.Deleta(TiBcFn + "pckdb.bk2");
                }
                if (Ldx_File.Existe(TiBcFn + "pckdb.bk1"))
                {
                    System.IO.File.Move(TiBcFn + "pckdb.bk1", TiBcFn + "pckdb.bk2");
                }
            }
            if (Ldx_File.Existe(TiBcFn + "pckdb.bk1"))
            {
                Ldx_File.Deleta(TiBcFn + "pckdb.bk1");
            }
            if (Conexao.IsOpen)
            {
                // The connection is closed before the copy so the database file is not in use
                // during it.
                Conexao.Close();
            }
            if (!Ldx_File.Copia(GlobalVars.PathDados + GlobalVars.Dbname, TiBcFn + "pckdb.bk1", true))
            {
                Ldx_Cursor.Hide();
                Ldx_MBox.Erro("Erro ao realiza backup do banco de dados!");
                f.SendToBack();
                f.Close();
                f.Dispose();
                return false;
            }
            else
            {
                Ldx_Cursor.Hide();
                if (!Conexao.IsOpen)
                {
                    f.SendToBack();
                    f.Close();
                    f.Dispose();
                    // On a successful copy, the result reflects whether the connection could be
                    // reopened. The waiting form is closed and disposed on every return path.
                    return Conexao.Open();
                }
                else
                {
                    f.SendToBack();
                    f.Close();
                    f.Dispose();
                    return false;
                }
            }
             
        }
        #endregion

        #endregion

    }
    #endregion

}
