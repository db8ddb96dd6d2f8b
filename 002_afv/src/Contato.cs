/*
 * Represents one contact of a client, stored as a row of TMVOCTT keyed by the client's Codigo plus
 * the contact name DSCTT. The IDIAE column holds a one-letter flag that maps to FTSTATUS. The
 * two-argument constructor loads name, phone and flag, and Editar writes Status back as a letter.
 * The static methods act on every flagged row at once: they test for such rows, export them, and
 * then clear them. Each query is built by string concatenation, with values passed through Aspas.
 */
using System;
using System.Landix;

namespace afv {

	public class Contato {

		#region " Atributos "

		private Cliente		_cliente;
		private string		_nome = "";
		private string      _fone = "";
		/// <summary>
		/// Starts true. Only the two-argument constructor can clear it, and only when Load finds a
		/// matching row. The one-argument constructor leaves name and phone empty.
		/// </summary>
		private bool		_isempty = true;
		private FTSTATUS	_status;

		#endregion

		#region " Propriedades "

		public string Nome {
			get {
				return _nome;
			}
		}

		public string Fone {
			get {
				return _fone;
			}
		}

		public bool IsEmpty {
			get {
				return _isempty;
			}
		}

		public FTSTATUS Status {
			get {
				return _status;
			}
			set {
				_status = value;
			}
		}

		#endregion

		#region " Construtores "
		
		public Contato(Cliente cliente) {
			_cliente = cliente;
		}

		public Contato(Cliente cliente,string nome) {
			_cliente = cliente;
			_nome = nome;
			// On a match, Load replaces _nome with the stored DSCTT and also sets phone and
			// status. With no match, IsEmpty stays true.
			_isempty = !Load();
		}

		#endregion
		
		#region " Metodos "

		/// <summary>
		/// Doubles each single quote so the value fits inside a SQL literal, e.g. O'Neil becomes
		/// O''Neil. A null value becomes an empty string.
		/// </summary>
		private static string Aspas(string valor) {
			return valor == null ? "" : valor.Replace("'", "''");
		}

		private bool Load() {
			bool ret = false;

			string SQL = 
				" SELECT IDIAE," +
				"		 DSCTT," +
				"		 NRTCTT" +
				" FROM TMVOCTT" +
				" WHERE CDCL = '" + Aspas(_cliente.Codigo) + "'" +
				" AND    DSCTT = '" + Aspas(_nome) + "'";

			Ldx_DbDataReader dbReader = GlobalVars.Conexao.SelectReader(SQL);

			if (!dbReader.IsEmpty) {
				_nome =  dbReader.FieldByName("DSCTT").AsString;
				_fone =  dbReader.FieldByName("NRTCTT").AsString;

				string atualiza = dbReader.FieldByName("IDIAE").AsString;
			
				// Trim lets padded values such as "I " match. Any other letter, or a blank, leaves
				// NONE.
				_status = FTSTATUS.NONE;

				if (atualiza.Trim() == "I")
					_status = FTSTATUS.INCLUIDO;
				else if (atualiza.Trim() == "A")
					_status = FTSTATUS.ALTERADO;
				else if (atualiza.Trim() == "E")
					_status = FTSTATUS.EXCLUIDO;

				ret = true;
			}

			// Both branches reach this point, so the reader is closed and disposed whether or not
			// a row was found.
			dbReader.Close();
			dbReader.Dispose();

			return ret;
		}

		/// <summary>
		/// Maps Status to its letter, and NONE becomes a single space. Returns true when at least
		/// one row matched the client and name, and false when none did.
		/// </summary>
		public bool Editar() {
			string SQL = 
				" UPDATE TMVOCTT" +
				" SET IDIAE = '" + (Status == FTSTATUS.INCLUIDO ? "I" : Status == FTSTATUS.ALTERADO ? "A" : Status == FTSTATUS.EXCLUIDO ? "E" : " ") + "'" +
				" WHERE CDCL = '" + Aspas(_cliente.Codigo) + "'" + 
				" AND DSCTT = '" + Aspas(_nome) + "' ";

			return GlobalVars.Conexao.Execute(SQL) > 0;
		}

		public bool Excluir() {
			string SQL = 
				" DELETE FROM TMVOCTT" + 
				" WHERE CDCL = '" + Aspas(_cliente.Codigo) + "'" +
				" AND DSCTT = '" + Aspas(_nome) + "'";

			return GlobalVars.Conexao.Execute(SQL) > 0;
		}

		/// <summary>
		/// Returns the raw IDIAE text, untrimmed, or an empty string when no row matches.
		/// </summary>
		private string GetStatus() {
			string ret = "";
			string SQL =
				" SELECT IDIAE" +
				" FROM TMVOCTT" +
				" WHERE CDCL = '" + Aspas(_cliente.Codigo) + "'" +
				" AND DSCTT = '" + Aspas(_nome) + "'";

			Ldx_DbDataReader dbReader = GlobalVars.Conexao.SelectReader(SQL);

			if (!dbReader.IsEmpty)
				ret = dbReader.FieldByName("IDIAE").AsString;

			dbReader.Close();
			dbReader.Dispose();

			return ret;
		}

		/// <summary>
		/// Tests the name passed in against the same client, not the loaded _nome.
		/// </summary>
		public bool ExisteContato(string codigo) {
			string SQL = 
				" SELECT DSCTT " +
				" FROM TMVOCTT" +
				" WHERE CDCL = '" + Aspas(_cliente.Codigo) + "'" +
				" AND DSCTT = '" + Aspas(codigo) + "' ";

			Ldx_DbDataReader dbReader = GlobalVars.Conexao.SelectReader(SQL);

			bool ret = !dbReader.IsEmpty;

			dbReader.Close();
			dbReader.Dispose();

			return ret;
		}

		public static bool ExisteDescarga() {
			string SQL = " SELECT CDCL " +
						 " FROM TMVOCTT" +
						 " WHERE (IDIAE = 'A' OR IDIAE = 'I' OR IDIAE = 'E')";

			return GlobalVars.Conexao.Select(SQL);
		}

		public static bool Descarregar() {
			Ldx_PckEd pckEd = new Ldx_PckEd(GlobalVars.Conexao);

			// Uses the same flag filter as ExisteDescarga, so both see the same set of rows.
			return pckEd.ExpAnexarTabela("TMVOCTT"," WHERE (IDIAE = 'A' OR IDIAE = 'I' OR IDIAE = 'E')");
		}

		public static bool RemoveALL() {
			string SQL = " DELETE FROM TMVOCTT" +
						 " WHERE (IDIAE = 'I' OR IDIAE = 'E')";

			if (GlobalVars.Conexao.Execute(SQL) >= 0) {

				SQL = " UPDATE TMVOCTT" +
					  " SET IDIAE = ' '" +
					  " WHERE (IDIAE = 'A')";

				return GlobalVars.Conexao.Execute(SQL) >= 0;
			}
			
			return false;
		}

		#endregion

	}
}
