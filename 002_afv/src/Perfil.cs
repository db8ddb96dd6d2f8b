/*
 * Profile record stored in table TMVSPERFIL, keyed by CDPRFL with a description in DSPRFL. The
 * code constructor and Incluir both call Load, which fills the fields and a Parametro from the
 * database row, and IsEmpty records whether that row was found. The static methods list profiles
 * joined to TMVSPARAM for a system type and create or upgrade the table. Every query is built by
 * string concatenation, and text values pass through EscapaSql.
 */
using System;
using vcl;
namespace afv {
	public class Perfil {
		private string _codigo = "";
		private string _descricao = "";
		private Parametro _parametro;
		/// <summary>
		/// Set only by the constructors and Incluir, never by the property setters, so changing
		/// Codigo does not reload or change IsEmpty.
		/// </summary>
		private bool _isempty = true;

		// -------------------------------------------------------------------------------
		public string Codigo {
			get {
				return _codigo;
			}
			set {
				_codigo = value;
			}
		}
        public string Descricao
        {
            get
            {
                return _descricao;
            }
            set
            {
                _descricao = value;
            }
        }
        public Parametro Parametro
        {
            get
            {
                return _parametro;
            }
            set
            {
                _parametro = value;
            }
        }
		// -------------------------------------------------------------------------------
		public bool IsEmpty {
			get {
				return _isempty;
			}
		}

        //-------------------------------------------------------------------------------
        public Perfil()
        {
            // Leaves the code and description empty and Parametro null.
            _isempty = true;
        }

        // -------------------------------------------------------------------------------
        public Perfil(string codigo)
        {
            _codigo = codigo;

            // If no row matches the code, IsEmpty is true, Parametro stays null and the
            // description stays empty.
            _isempty = !Load();
        }

        // -------------------------------------------------------------------------------
        private static string EscapaSql(string valor)
        {
            // Doubles single quotes so a value stays inside its SQL literal: O'Neil becomes
            // O''Neil, and null becomes an empty literal.
            if (valor == null)
                return "";
            return valor.Replace("'", "''");
        }

        // -------------------------------------------------------------------------------
        public bool Incluir()
        {
            string sql;

            sql = " INSERT INTO TMVSPERFIL(CDPRFL, "
                + "                        DSPRFL) "
                + "  VALUES ('" + EscapaSql(_codigo) + "', "
                + "          '" + EscapaSql(_descricao) + "')";

            // Any non-negative result counts as success; the insert is then confirmed by reading
            // the row back.
            if (GlobalVars.Conexao.Execute(sql) >= 0)
            {
                // Returns true only if the reload finds the row just inserted.
                _isempty = !Load();
                return !_isempty;
            }
            return false;
        }
		// -------------------------------------------------------------------------------
		private bool Load() {
			bool ret = false;

			string sql = " SELECT CDPRFL, "
				+ "         DSPRFL "
				+ "  FROM TMVSPERFIL "
				+ "  WHERE CDPRFL = '" + EscapaSql(_codigo) + "'";

			System.Landix.Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);

			if ( !dr.IsEmpty ) {
				_codigo = dr.FieldByName("CDPRFL").AsString;
				_descricao = dr.FieldByName("DSPRFL").AsString;

				// The flag passed to Parametro is the negation of GlobalVars.SistemaCarregado() at
				// the time of loading.
				_parametro = new Parametro(this, !GlobalVars.SistemaCarregado() );
				ret = true;
			}

			// The reader is closed and disposed whether or not a row was found.
			dr.Close();
			dr.Dispose();

			return ret;
		}
		// -------------------------------------------------------------------------------
		public static System.Landix.Ldx_DbDataTable SelecionaPerfil(TPSYSTEM _tpsystem) {
			// The enum is compared by its integer value written as a quoted literal, and only
			// profiles with a matching TMVSPARAM row are returned, sorted by description.
			string sql = " SELECT PF.CDPRFL, "
				+ "           DSPRFL "
				+ "  FROM TMVSPERFIL PF "
				+ "    INNER JOIN TMVSPARAM PR "
				+ "      ON ( PF.CDPRFL = PR.CDPRFL) "
				+ "  WHERE PR.IDPERF = '" + ((int)_tpsystem).ToString() + "' "
				+ "  ORDER BY DSPRFL";

			return GlobalVars.Conexao.SelectTable(sql, "TMVSPERFIL");
		}
		// -------------------------------------------------------------------------------
		public System.Landix.Ldx_DbDataTable SelecionaUsuarios() {
			string sql = " SELECT CDEQP, "
				+ "          CDPRFL, "
				+ "          CDUSU, "
				+ "          DSEML, "
				+ "          DSLOGN, "
				+ "          DSNOME, "
				+ "          DSSENH "
				+ "  FROM TMVSUSU "
				+ "  WHERE CDPRFL = '" + EscapaSql(_codigo) + "' "
				+ "  ORDER BY DSNOME ";

			return GlobalVars.Conexao.SelectTable(sql, "TMVSPERFIL");
		}

		// -------------------------------------------------------------------------------
		public static bool CreateTable() {
			System.Landix.Ldx_EngineTable t;
			t = new System.Landix.Ldx_EngineTable(GlobalVars.Conexao, "TMVSPERFIL");

			// CDPRFL is a 25-character field and DSPRFL a 50-character field.
			t.AddField(new System.Landix.Ldx_Field("CDPRFL", System.Landix.Ldx_Enum.DataTypes.adChar, 25, 0, false, "", true, false));
			t.AddField(new System.Landix.Ldx_Field("DSPRFL", System.Landix.Ldx_Enum.DataTypes.adChar, 50, 0, false, "", false, false));

			// The engine table is disposed on both outcomes; false means OpenUpgradeTable did not
			// succeed.
			if ( !t.OpenUpgradeTable() ) {
				t.Dispose();
				return false;
			}
			t.Dispose();
			return true;
		}

	}
}
