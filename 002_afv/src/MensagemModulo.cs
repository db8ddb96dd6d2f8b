/*
 * Records which modules a message is linked to, one row per pair in TMVSASSMSGMOD, using
 * GlobalVars.Conexao. The two-argument constructor checks at once whether the pair is stored, and
 * IsEmpty is true when it is not. Incluir inserts the pair. CreateTable defines the table or
 * upgrades it, with both columns as strings.
 */
using System;
using System.Landix;

namespace afv
{
	public class MensagemModulo
	{
		#region "Fields"
        private Mensagem       _mensagem;
        private Modulo         _modulo;
        //
        public Mensagem Mensagem  
		{
            get { return _mensagem; }
			set { _mensagem = value;}
		}

        public Modulo Modulo
		{
            get { return _modulo; }
			set { _modulo = value;}
		}
		// IsEmpty:
        public bool IsEmpty
        {
            get { return _isempty; } 
            set { _isempty = value;} 
        }
        #endregion "Fields"
		
        // isempty:
        private bool _isempty=true;

		public MensagemModulo()
		{
        }

        public MensagemModulo(Mensagem mensagem,Modulo modulo )
		{
            this._mensagem = mensagem;
            this._modulo   = modulo; 
			// Both references must be set before Load, because the query reads _mensagem.Codigo
			// and _modulo.TPModulo.
			this._isempty  = !Load( );
		}

        // Duplica aspas simples para uso em literais SQL:
        private static string Aspas(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }
        
		private bool Load()
		{
			bool ret = false;

			string SqlText =
				" SELECT CDMODL " + 
				" FROM   TMVSASSMSGMOD " + 
				" WHERE  CDMSG   = '" + Aspas(_mensagem.Codigo) + "' AND " + 
				"        CDMODL = '" + (int) _modulo.TPModulo + "'";
            Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader( SqlText );
            if (!dr.IsEmpty)
                 ret = true;
            
			dr.Close();
			dr.Dispose();
			return ret;

		}

		public bool Incluir()
		{
			string SqlText =
			             /*00*/  " INSERT INTO TMVSASSMSGMOD (CDMODL, " +
                                "                            CDMSG)  VALUES ('"+
			             /*01*/  (int)_modulo.TPModulo + "', " +
			             /*02*/  "'" + Aspas(_mensagem.Codigo) + "')";
            // Returns true when the insert reports at least one affected row.
            return GlobalVars.Conexao.Execute( SqlText ) > 0;

		}
        public static bool CreateTable() 
		{
			// Both columns are strings of length 25. The table object is disposed on the failure
			// path as well as on success.
			Ldx_EngineTable tb = new Ldx_EngineTable( GlobalVars.Conexao, "TMVSASSMSGMOD");
			tb.AddField( new Ldx_Field( "CDMSG",    Ldx_Enum.DataTypes.String, 25, 0, false, "", true, false ) );
			tb.AddField( new Ldx_Field( "CDMODL",   Ldx_Enum.DataTypes.String, 25, 0, false, "", true, false ) );
			if( !tb.OpenUpgradeTable( ) )
			{
				tb.Dispose( );
				return false;
			}
			tb.Dispose( );
			return true;
		}


	}
}
