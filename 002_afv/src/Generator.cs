/*
 * Keeps named counters in TMVSGENERATOR, one row per NMGEN. NextVal and PriorVal change the
 * counter, create its row on first use and read the value back. Both work inside a transaction
 * they open only when none is active. EscapaTexto doubles single quotes so values can go inside
 * SQL string literals, as the other classes do.
 */
using System;
using System.Windows.Forms;
using System.Landix;
using static System.Landix.Ldx_Enum;

namespace afv
{
	public class Generator
	{
		private string _generator;
		
		public Generator(string generator)
		{
			_generator = generator;
		}

		internal static string EscapaTexto(string valor)
		{
			// A null value becomes "", and "it's" becomes "it''s".
			if(valor == null)
				return "";
			return valor.Replace("'", "''");
		}

		public int NextVal()
		{
			bool intrans = GlobalVars.Conexao.InTransaction;
			if(!intrans)
			{
				GlobalVars.Conexao.StartInicaTransaction();
			}
				   
			string sql = "" +
			" UPDATE TMVSGENERATOR SET NUINC = "+
			" (NUINC + 1 ) "+
			" WHERE NMGEN = '"+EscapaTexto(_generator)+"'";
			int linhaafetada = GlobalVars.Conexao.Execute(sql);
			// When no row was updated, the generator does not exist yet and is seeded with 1, so
			// the first NextVal returns 1.
			if(linhaafetada <= 0)
			{
				sql = "" +						 
				" INSERT INTO TMVSGENERATOR ("+
				" NMGEN,                            NUINC)  VALUES ('"+
				EscapaTexto(_generator)+"',               1              )";
					
				// Inside a caller's transaction, a failed insert neither rolls back nor returns
				// -1; the method goes on to the SELECT.
				if((GlobalVars.Conexao.Execute(sql) <= 0) && !intrans)
				{
					GlobalVars.Conexao.Rollback();
					Ldx_MBox.Erro("Não foi possível gerar novo código incremental do generator '"+_generator+"'!");
					return -1;
				}
					
			}			
			
			sql = "" +
			" SELECT NUINC "+
			" FROM TMVSGENERATOR "+
			" WHERE NMGEN = '"+EscapaTexto(_generator)+"'";
			Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);
			// Stays 0 if no row is found.
			int codinc = 0;
			if(!dr.IsEmpty)
				codinc = dr.FieldByName("NUINC").AsInteger;
			dr.Close();
			dr.Dispose();
			if(!intrans)
			{
				GlobalVars.Conexao.Commit();
			}
			return codinc;
		}

		//PriorVal - Retorna valor decremental gerado
		public int PriorVal()
		{
			bool intrans = GlobalVars.Conexao.InTransaction;
			if(!intrans)
			{
				GlobalVars.Conexao.StartInicaTransaction();
			}
				   
			string sql = "" +
				" UPDATE TMVSGENERATOR SET NUINC = "+
				" (NUINC - 1 ) "+
				" WHERE NMGEN = '"+EscapaTexto(_generator)+"'";
			int linhaafetada = GlobalVars.Conexao.Execute(sql);
			if(linhaafetada <= 0)
			{
				// PriorVal seeds 9999999, returns it on first use, then 9999998 on the next call,
				// counting down.
				sql = "" +						 
					" INSERT INTO TMVSGENERATOR ("+
					" NMGEN,                            NUINC)  VALUES ('"+
					EscapaTexto(_generator)+"',               9999999            )";
					
				if((GlobalVars.Conexao.Execute(sql) <= 0) && !intrans)
				{
					GlobalVars.Conexao.Rollback();
					Ldx_MBox.Erro("Não foi possível gerar novo código incremental do generator '"+_generator+"'!");
					return -1;
				}
					
			}			
			
			sql = "" +
				" SELECT NUINC "+
				" FROM TMVSGENERATOR "+
				" WHERE NMGEN = '"+EscapaTexto(_generator)+"'";
			Ldx_DbDataReader dr = GlobalVars.Conexao.SelectReader(sql);
			int codinc = 0;
			if(!dr.IsEmpty)
				codinc = dr.FieldByName("NUINC").AsInteger;
			dr.Close();
			dr.Dispose();
			if(!intrans)
			{
				GlobalVars.Conexao.Commit();
			}
			return codinc;
		}


		public static bool CreateTable()
		{
			Ldx_EngineTable ldx_a = new Ldx_EngineTable(GlobalVars.Conexao,"TMVSGENERATOR");
			// NMGEN is the counter's name, and each generator has one row keyed by it.
			ldx_a.AddField(new Ldx_Field("NMGEN",(DataTypes)0,25,0,false,"",true,false));
			ldx_a.AddField(new Ldx_Field("NUINC",(DataTypes)2,10,0,false,"0",false,false));
			if(!ldx_a.OpenUpgradeTable())
			{
				ldx_a.Dispose();
				return false;
			}
			ldx_a.Dispose();
			return true;
		}
	}
}
