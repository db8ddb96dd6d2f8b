/*
 * Holds the single record of TMVSDESCARGA. The constructor loads it, and Gravar replaces it inside
 * a transaction. Before writing, Gravar removes returns through Retorno and works out the last
 * return date. Static helpers clear the table, export it through Ldx_PckEd, and create or upgrade
 * its schema and index.
 */
using System;
using System.Landix;
using static System.Landix.Ldx_Enum;

namespace afv
{
	public class Descarga
	{
		#region Atributes
		
		private int _codigo = 0;
		private string _sessao = "";
		private Equipe _equipe = null;
		private DateTime _datahora = DateTime.Now;
		private int _quantpedido = 0;
		/// <summary>
		/// Default version written when no stored row overrides it.
		/// </summary>
		private string _versao = "01.01.00";
		private bool _isempty = true;
		/// <summary>
		/// Load never reads DTULRT, so this keeps its default until Gravar recomputes it.
		/// </summary>
		private DateTime _dataultretorno = DateTime.Now;
		
		#endregion

		#region Properties
		
		public int Codigo
		{
			get
			{
				return _codigo;
			}
		}

		public Equipe Equipe
		{
			get
			{
				return _equipe;
			}
			set
			{
				_equipe = value;
			}
		}

		public string Sessao
		{
			get
			{
				return _sessao;
			}
			set
			{
				_sessao = value;
			}
		}

		public DateTime DataHora
		{
			get
			{
				return _datahora;
			}
			set
			{
				_datahora = value;
			}
		}

		public int QuantPedido
		{
			get
			{
				return _quantpedido;
			}
			set
			{
				_quantpedido = value;
			}
		}

		public string Versao
		{
			get
			{
				return _versao;
			}
			set
			{
				_versao = value;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return _isempty;
			}
		}
		
		public DateTime DataUltRetorno
		{
			get
			{
				return _dataultretorno;
			}
			set
			{
				_dataultretorno = value;
			}
		}
		
		#endregion

		public Descarga()
		{
			// IsEmpty is true when the table has no row.
			_isempty = !Load();
		}
		
		private bool Load()
		{
			bool result = false;
			// There is no WHERE clause, so the first row returned is used. Gravar keeps the table
			// at one row by deleting all rows before inserting. DTDSG is converted from its stored
			// Unix form.
			string sql = "" +
			" SELECT CDEQP, " +
			" CDINC, " +
			" DSLMMS, " +
			GlobalVars.Conexao.DateTimeUnixToDateTime("DTDSG")+" AS DTDSG, " +
			" QTPED, " +
			" NUVERS " +
			" FROM TMVSDESCARGA";
			
			Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				_equipe = new Equipe(dr.FieldByName("CDEQP").AsString);
				_datahora = dr.FieldByName("DTDSG").AsDateTime;
				_quantpedido = dr.FieldByName("QTPED").AsInteger;
				_sessao = dr.FieldByName("DSLMMS").AsString;
				_codigo = dr.FieldByName("CDINC").AsInteger;
				_versao = dr.FieldByName("NUVERS").AsString;
				result = true;
			}
			dr.Close();
			dr.Dispose();
			return result;
		}

		/// <summary>
		/// Each call draws a new CDINC from the INC_TMVSDESCARGA generator. _equipe must be set, or
		/// reading _equipe.Codigo throws. Dates are stored as Unix values, and success means at
		/// least one row was inserted.
		/// </summary>
		private bool Incluir()
		{
			string sql = "" +
				" INSERT INTO TMVSDESCARGA(" +
				"CDEQP, " +
				"CDINC, " +
				"DSLMMS, " +
				"DTDSG, " +
				"DTULRT, " +
				"QTPED, " +
				"NUVERS)"+
				" VALUES ('" +
				Generator.EscapaTexto(_equipe.Codigo)+"', " +
				new Generator("INC_TMVSDESCARGA").NextVal()+", " +
				"'"+Generator.EscapaTexto(_sessao) +"', " +
				GlobalVars.Conexao.DateTimeToDateTimeUnix(_datahora) + ", " +
				GlobalVars.Conexao.DateTimeToDateTimeUnix(_dataultretorno) + ", " +
				_quantpedido + ", " +
				"'" + Generator.EscapaTexto(_versao)+"')";
			return GlobalVars.Conexao.Execute(sql)>0;
		}
		
		/// <summary>
		/// Prefers DTPROC of the row with the highest CDPED in TMVSCBPEDRETORNOFIX. If that table
		/// is empty, it falls back to the latest DTULRT in TMVSDESCARGA. If both are empty, it
		/// returns today at midnight.
		/// </summary>
		private DateTime GetDataUltRetorno()
		{
			DateTime data = DateTime.Now.Date;
			string sql = "" +
			" SELECT "+GlobalVars.Conexao.DateTimeUnixToDateTime("DTPROC")+" AS DTPROC "+
			" FROM TMVSCBPEDRETORNOFIX "+
			" ORDER BY CDPED DESC LIMIT 1"
			;
			Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);
			if(!dr.IsEmpty)
			{
				data = dr.FieldByName("DTPROC").AsDateTime;
				
			}else{
				// The first reader is closed before the second query reuses the variable; the
				// Close below then closes whichever reader is current.
				dr.Close();
				dr.Dispose();
				sql = "" +
				" SELECT "+GlobalVars.Conexao.DateTimeUnixToDateTime("DTULRT")+" AS DTULRT "+
				" FROM TMVSDESCARGA "+
				" ORDER BY DTULRT DESC LIMIT 1"
				;
			
				dr = GlobalVars.Conexao.SelectReader(sql);
				if(!dr.IsEmpty)
				{
					data = dr.FieldByName("DTULRT").AsDateTime;
				}
			}
			dr.Close();
			dr.Dispose();
			
			return data;
		}


		
		#region Métodos estáticos
		
		public bool Gravar()
		{
			// Opens a transaction only if none is active, and commits or rolls back only one it
			// opened itself, leaving an outer transaction to the caller.
			bool intrans = GlobalVars.Conexao.InTransaction;
			if(!intrans)
			{
				GlobalVars.Conexao.StartInicaTransaction();
			}
				   
			Retorno.RemoverRetornos();
			// Must run before RemoveALL, because its fallback reads DTULRT from the rows RemoveALL
			// deletes.
			_dataultretorno = GetDataUltRetorno();
			// Because && short-circuits, no insert is tried when the delete fails.
			if(RemoveALL() && Incluir())
			{
				if(!intrans)
				{
					GlobalVars.Conexao.Commit();
				}		
					   
				return true;
			}
			else{
				if(!intrans)
				{
					GlobalVars.Conexao.Rollback();
				}		
					   
				return false;
			}
		}
		
		public static bool RemoveALL()
		{
			string sql = " DELETE FROM TMVSDESCARGA";
			// The check uses >= 0, so deleting from an empty table (0 rows) still counts as
			// success.
			return GlobalVars.Conexao.Execute(sql)>=0;
		}

		public static bool Descarregar()
		{
			Ldx_PckEd pckedata = new Ldx_PckEd(GlobalVars.Conexao);
			return pckedata.ExpAnexarTabela("TMVSDESCARGA");
		}

		
		public static bool CreateTable()
		{
			Ldx_EngineTable ldx_a = new Ldx_EngineTable(GlobalVars.Conexao,"TMVSDESCARGA");
			ldx_a.AddField(new Ldx_Field("CDINC",(DataTypes)2,10,0,true,"0",true,false));
			ldx_a.AddField(new Ldx_Field("CDEQP",(DataTypes)0,25,0,false,"0",false,false));
			ldx_a.AddField(new Ldx_Field("DSLMMS",(DataTypes)0,16,0,false,"0",false,false));
			ldx_a.AddField(new Ldx_Field("DTDSG",(DataTypes)3,10,0,false,"0",false,false));
			ldx_a.AddField(new Ldx_Field("QTPED",(DataTypes)2,10,0,true,"0",true,false));
			ldx_a.AddField(new Ldx_Field("NUVERS",(DataTypes)0,25,0,false,"0",false,false));
			ldx_a.AddField(new Ldx_Field("DTULRT",(DataTypes)3,10,0,false,"0",false,false));
			// If OpenUpgradeTable fails, the method returns false before any index work.
			if(!ldx_a.OpenUpgradeTable())
			{
				ldx_a.Dispose();
				return false;
			}
			ldx_a.Dispose();
			
			string sql = "CREATE INDEX TMVSDESCARGACDEQP ON TMVSDESCARGA (CDEQP)";
			// The index is created only when ExistIndex reports it absent, so repeated calls do
			// not try to create it again.
			if(!GlobalVars.Conexao.ExistIndex("TMVSDESCARGACDEQP"))
			{
				GlobalVars.Conexao.Execute(sql);
			}
			
			return true;
		}
		
		#endregion
	}
}
