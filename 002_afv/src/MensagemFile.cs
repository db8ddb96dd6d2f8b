/*
 * Represents the link between a message and a file, stored as a pair of codes in TMVSASSMSGARQ.
 * The two-argument constructor looks the pair up and sets IsEmpty when no row exists. Incluir
 * saves the file first and then the link, and CreateTable creates or upgrades the table.
 */
using System;
using System.Landix;

namespace afv
{
    public class MensagemFile
    {
        #region Atributos e Propriedades
        private Mensagem _mensagem;
        private File _file;
        
        public Mensagem Mensagem
        {
            get { return _mensagem; }
            set { _mensagem = value; }
        }

        public File File
        {
            get { return _file; }
            set { _file = value; }
        }

        private bool _isempty = true;

        public bool IsEmpty
        {
            get { return _isempty; }
            set { _isempty = value; }
        }
        #endregion


        #region Construtores

        public MensagemFile() { }

        public MensagemFile(Mensagem mensagem, File file)
        {
            _mensagem = mensagem;
            _file = file;
            // IsEmpty is true when the pair was not found. The parameterless constructor leaves it
            // true with no message or file set.
            _isempty = !Load();
        }
        #endregion


        #region Métodos Privados 
        /// <summary>
        /// Verifica se a associação entre mensagem e arquivo existe no banco de dados
        /// </summary>
        private bool Load()
        {
            bool retorno = false;

            // Null codes become empty strings, and single quotes are doubled so the values stay
            // inside the SQL literals.
            string sql = " SELECT CDFILE " +
                " FROM  TMVSASSMSGARQ " +
                " WHERE CDMSG = '" + (_mensagem.Codigo ?? "").Replace("'", "''") + "'" +
                " AND   CDFILE = '" + (_file.Codigo ?? "").Replace("'", "''") + "'";
            Ldx_DbDataReader DR = GlobalVars.Conexao.SelectReader(sql);
            // Any returned row counts as found; no column value is read.
            if (!DR.IsEmpty)
            {
                retorno = true;
            }

            DR.Close();
            DR.Dispose();

            return retorno;
        }
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Grava o arquivo e sua associação com a mensagem no banco de dados
        /// </summary>
        public bool Incluir()
        {
            // The file must be inserted first. If that fails, an error is shown and the link row
            // is not written.
            if (!_file.Incluir())
            {
                Ldx_MBox.Erro("Erro ao executar insert de file no banco de dados!");
                return false;
            }
            
            string sql = " INSERT INTO TMVSASSMSGARQ" +
                " (CDMSG, " +
                " CDFILE) " +
                " VALUES ('" + (_mensagem.Codigo ?? "").Replace("'", "''") + "', " +
                "         '" + (_file.Codigo ?? "").Replace("'", "''") + "')";
            // Success means the insert affected at least one row.
            return (GlobalVars.Conexao.Execute(sql) > 0);
        }

        /// <summary>
        /// Cria tabela TMVSASSMSGARQ no banco de dados  
        /// </summary>
        public static bool CreateTable()
        {
            Ldx_EngineTable et = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSASSMSGARQ");

            et.AddField(new Ldx_Field("CDMSG",
                        Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));
            et.AddField(new Ldx_Field("CDFILE",
                        Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));

            // The engine table is disposed on both paths before returning.
            if (!et.OpenUpgradeTable())
            {
                et.Dispose();
                return false;
            }
            et.Dispose();
            return true;
        }
        #endregion
    }
}
