using System;
using System.Landix;

namespace afv
{
	/// <summary>
	/// No-sale reason of a client (TMVSMNVCL), one row a client: CDCL, the team that recorded it
	/// (CDEQP), the reason (CDMOT of TMVOMOTNVENDA) and the date. The route book marks the client
	/// 'M' while the row exists; the day closing exports the table and clears it.
	/// </summary>
	public class MotivoNVenda
	{
		private Cliente _cliente;
		private Equipe _equipe;
		private Motivo _motivo		=	new Motivo();
		private bool _isempty		=	true;

		public Cliente Cliente
		{
			get
			{
				return _cliente;
			}
		}

		public Equipe Equipe
		{
			get
			{
				return _equipe;
			}
		}

		internal Motivo Motivo
		{
			get
			{
				return _motivo;
			}
			set
			{
				_motivo	=	value;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return _isempty;
			}
		}

		public MotivoNVenda()
		{
		}

		/// <summary>
		/// Reads the client's reason, whatever team recorded it; the team may be null when only
		/// the presence of a reason is asked.
		/// </summary>
		public MotivoNVenda(Cliente cliente, Equipe equipe)
		{
			_cliente	=	cliente;
			_equipe		=	equipe;
			_isempty	=	!Load();
		}

		private string CodigoEquipe
		{
			get
			{
				return _equipe == null ? "" : _equipe.Codigo;
			}
		}

		private bool Load()
		{
			bool ret_val	=	false;
			string SQL	=
				" SELECT "+
				"        CDMOT "+
				"FROM TMVSMNVCL "+
				"WHERE CDCL = ?";
			Ldx_DbDataReader er	=	GlobalVars.Conexao.SelectReader(SQL, _cliente.Codigo);
			if(!er.IsEmpty)
			{
				_motivo		=	new Motivo(er.FieldByName("CDMOT").AsString);
				ret_val		=	true;
			}
			er.Close();
			er.Dispose();

			return ret_val;
		}

		public bool Incluir()
		{
			string SQL	=
				" INSERT INTO TMVSMNVCL (CDCL, CDEQP, CDMOT, DTMNV) "+
				" VALUES (?, ?, ?, ?)";
			if(GlobalVars.Conexao.Execute(SQL, _cliente.Codigo, CodigoEquipe, _motivo.Codigo, GlobalVars.Conexao.DateTimeToDateTimeUnix(DateTime.Now)) > 0)
			{
				_isempty	=	false;
				return true;
			}
			return false;
		}

		public bool Editar()
		{
			string SQL	=
				" UPDATE TMVSMNVCL SET CDEQP = ?, CDMOT = ?, DTMNV = ?"+
				" WHERE CDCL = ?";
			return GlobalVars.Conexao.Execute(SQL, CodigoEquipe, _motivo.Codigo, GlobalVars.Conexao.DateTimeToDateTimeUnix(DateTime.Now), _cliente.Codigo) > 0;
		}

		public bool Excluir()
		{
			if(GlobalVars.Conexao.Execute(" DELETE FROM TMVSMNVCL WHERE CDCL = ?", _cliente.Codigo) >= 0)
			{
				_isempty	=	true;
				return true;
			}
			return false;
		}

		public static bool ExisteDescarga()
		{
			return GlobalVars.Conexao.Select(" SELECT CDCL FROM TMVSMNVCL");
		}

		public static bool Descarregar()
		{
			Ldx_PckEd pck	=	new Ldx_PckEd(GlobalVars.Conexao);
			return pck.ExpAnexarTabela("TMVSMNVCL");
		}

		public static bool RemoveALL()
		{
			return GlobalVars.Conexao.Execute(" DELETE FROM TMVSMNVCL") >= 0;
		}

		public static bool CreateTable()
		{
			Ldx_EngineTable Table	=	new Ldx_EngineTable(GlobalVars.Conexao, "TMVSMNVCL");

			Table.AddField(new Ldx_Field("CDCL",  Ldx_Enum.DataTypes.STRING, 25, 0, true,  "",  true,  false));
			Table.AddField(new Ldx_Field("CDEQP", Ldx_Enum.DataTypes.STRING, 25, 0, false, "",  false, false));
			Table.AddField(new Ldx_Field("CDMOT", Ldx_Enum.DataTypes.STRING, 25, 0, false, "",  false, false));
			Table.AddField(new Ldx_Field("DTMNV", Ldx_Enum.DataTypes.UNIXTIME, 10, 0, false, "0", false, false));

			bool ret_val	=	Table.OpenUpgradeTable();
			Table.Dispose();
			return ret_val;
		}
	}
}
