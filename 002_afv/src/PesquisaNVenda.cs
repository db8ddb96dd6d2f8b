/*
 * Holds one client's justification for not answering one survey, read from TMVSNPESQ when
 * constructed. Gravar inserts or updates depending on whether a row was found or already written,
 * and Excluir clears that flag so that a later Gravar inserts again. The static members serve the
 * day closing: they check for rows, export the table, delete all rows, and create or upgrade the
 * table.
 */
using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// Justification for a survey the client did not answer (TMVSNPESQ): CDCL, CDPESQ, the
	/// justification (CDJUST of TMVSJUST, type NAOPESQUISA) and the date. The day closing exports
	/// the table and clears it.
	/// </summary>
	public class PesquisaNVenda
	{
		private Cliente _cliente;
		private Pesquisa _pesquisa;
		private Justificativa _justificativa	=	new Justificativa();
		private bool _isempty			=	true;

		public Justificativa Justificativa
		{
			get
			{
				return _justificativa;
			}
			set
			{
				_justificativa	=	value;
			}
		}

		public PesquisaNVenda(Cliente cliente, Pesquisa pesquisa)
		{
			_cliente	=	cliente;
			_pesquisa	=	pesquisa;
			// True when no row exists for this client and survey; the justification then stays the
			// blank one from the field initializer.
			_isempty	=	!Load();
		}

		private bool Load()
		{
			bool ret_val	=	false;
			string SQL	=
				" SELECT "+
				"        CDJUST "+
				"FROM TMVSNPESQ "+
				"WHERE CDCL = ? AND CDPESQ = ?";
			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL, _cliente.Codigo, _pesquisa.Codigo);
			if(!er.IsEmpty)
			{
				_justificativa	=	new Justificativa(er.FieldByName("CDJUST").AsString);
				ret_val		=	true;
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}

		private bool Incluir()
		{
			string SQL	=
				" INSERT INTO TMVSNPESQ (CDCL, CDPESQ, CDJUST, DTNPESQ) "+
				" VALUES (?, ?, ?, ?)";
			// The flag turns false only when the insert touched at least one row, so after a
			// failed insert Gravar tries to insert again.
			_isempty	=	GlobalVars.Conexao.Execute(SQL, _cliente.Codigo, _pesquisa.Codigo, _justificativa.Codigo, GlobalVars.Conexao.DateTimeToDateTimeUnix(DateTime.Now)) <= 0;
			return !_isempty;
		}

		private bool Editar()
		{
			string SQL	=
				" UPDATE TMVSNPESQ SET CDJUST = ?, DTNPESQ = ?"+
				" WHERE CDCL = ? AND CDPESQ = ?";
			// Leaves the flag as it is and returns false when no row matches the client and
			// survey.
			return GlobalVars.Conexao.Execute(SQL, _justificativa.Codigo, GlobalVars.Conexao.DateTimeToDateTimeUnix(DateTime.Now), _cliente.Codigo, _pesquisa.Codigo) > 0;
		}

		public bool Gravar()
		{
			if(_isempty)
			{
				return Incluir();
			}
			return Editar();
		}

		public bool Excluir()
		{
			// Counts zero deleted rows as success, so deleting a justification that was never
			// written still returns true and resets the flag.
			if(GlobalVars.Conexao.Execute(" DELETE FROM TMVSNPESQ WHERE CDCL = ? AND CDPESQ = ?", _cliente.Codigo, _pesquisa.Codigo) >= 0)
			{
				_isempty	=	true;
				return true;
			}
			return false;
		}

		public static bool ExisteDescarga()
		{
			return GlobalVars.Conexao.Select(" SELECT CDCL FROM TMVSNPESQ");
		}

		public static bool Descarregar()
		{
			Ldx_PckEd pck	=	new Ldx_PckEd(GlobalVars.Conexao);
			return pck.ExpAnexarTabela("TMVSNPESQ");
		}

		public static bool RemoveALL()
		{
			return GlobalVars.Conexao.Execute(" DELETE FROM TMVSNPESQ") >= 0;
		}

		public static bool CreateTable()
		{
			Ldx_EngineTable Table	=	new Ldx_EngineTable(GlobalVars.Conexao, "TMVSNPESQ");

			Table.AddField(new Ldx_Field("CDCL",    Ldx_Enum.DataTypes.STRING, 25, 0, true,  "",  true,  false));
			Table.AddField(new Ldx_Field("CDPESQ",  Ldx_Enum.DataTypes.STRING, 25, 0, true,  "",  true,  false));
			Table.AddField(new Ldx_Field("CDJUST",  Ldx_Enum.DataTypes.STRING, 25, 0, false, "",  false, false));
			Table.AddField(new Ldx_Field("DTNPESQ", Ldx_Enum.DataTypes.UNIXTIME, 10, 0, false, "0", false, false));

			bool ret_val	=	Table.OpenUpgradeTable();
			Table.Dispose();
			return ret_val;
		}
	}
}
