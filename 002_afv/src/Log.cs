/*
 * Records audit entries in table TMVSLOG. A Log is built for a module and a user, and each
 * GravaLog call sets the action and text, takes a new code from generator INC_TMVSLOG, stamps the
 * current time and inserts one row. When the module is null or its GeraLog is off, nothing is
 * written but true is still returned. Static helpers query the rows, delete them all, append the
 * table to an export package, and create or upgrade the table layout.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ralraro;
using System.Landix;


namespace afv
{
public class Log
	{		
	#region "CONSTANTES"
	public const string GEN_LOG = "INC_TMVSLOG";
	#endregion
	#region "VARIAVEIS"
	private Modulo _modulo;
	private Usuario _usuario;
	private Modulo.TPAcao _acao;
	private string _descricao;
	private DateTime _datahora;
	private string _codigo="";
	#endregion
	#region "PROPRIEDADES"
	public string Codigo
		{
		get{return _codigo;}
		set{_codigo = value;}
		}
	public Modulo Modulo
		{
		get{return _modulo;}
		set{_modulo = value;}
		}
	public Usuario Usuario
		{
		get{return _usuario;}
		set{_usuario = value;}
		}
	public Modulo.TPAcao Acao
		{
		get{return _acao;}
		set{_acao = value;}
		}
	public string Descricao
		{
		get{return _descricao;}
		set{_descricao = value;}
		}
	public DateTime DataHora
		{
		get{return _datahora;}
		set{_datahora = value;}
		}
	/// <summary>
	/// True only when a module is set and its own GeraLog flag is on, so a null module turns
	/// logging off instead of failing.
	/// </summary>
	private bool GeraLog
		{
		get
			{
			if (_modulo==null)
				{
				return false;
				}
			return _modulo.GeraLog;
			}
		}
	#endregion
	#region "MÉTODOS"
	public Log(Modulo modulo, Usuario usuario)
		{
		_modulo = modulo;
		_usuario = usuario;
		}
	public bool GravaLog(Modulo.TPAcao acao, string mensagemlog)
		{
		if (!GeraLog) return true;
		_acao = acao;
		_descricao = mensagemlog;
		_codigo = new Generator(GEN_LOG).NextVal().ToString();
		_datahora = DateTime.Now;
		return Incluir();
		}
	public bool GravaLog(Modulo.TPAcao acao)
		{
		if (!GeraLog) return true;
		_acao = acao;
		// Builds the standard date, time and login text; a null _usuario would throw here.
		_descricao = "DATA:["+DateTime.Now.Date.ToString(Ldx_System.DateFormat)+"], "+
					"HORA:["+DateTime.Now.ToString(Ldx_System.TimeFormat)+"], "+
					"USUARIO:["+_usuario.Login+"] ";
		_codigo = new Generator(GEN_LOG).NextVal().ToString();
		_datahora = DateTime.Now;
		return Incluir();
		}
	public bool GravaLogComplementar(Modulo.TPAcao acao, string complemento)
		{
		if (!GeraLog) return true;
		_acao = acao;
		// Same standard text as GravaLog(acao), with the caller's complement added after the
		// login.
		_descricao = "DATA:["+DateTime.Now.Date.ToString(Ldx_System.DateFormat)+"], "+
					"HORA:["+DateTime.Now.ToString(Ldx_System.TimeFormat)+"], "+
					"USUARIO:["+_usuario.Login+"] "+complemento;
		_codigo = new Generator(GEN_LOG).NextVal().ToString();
		_datahora = DateTime.Now;
		return Incluir();
		}
	/// <summary>
	/// Doubles single quotes so a value cannot close the SQL string literal early, e.g. d'agua
	/// becomes d''agua.
	/// </summary>
	private static string Escapar(string valor)
		{
		if (valor == null) return null;
		return valor.Replace("'", "''");
		}
	private bool Incluir()
		{
		string acao = "INSERT";
		// Any action other than EDITAR, EXCLUIR or EXECUTAR is stored as INSERT.
		if (_acao == Modulo.TPAcao.EDITAR) acao = "UPDATE";
		else if (_acao == Modulo.TPAcao.EXCLUIR) acao = "DELETE";
		else if (_acao == Modulo.TPAcao.EXECUTAR) acao = "EXECUTE";
		// The module type is stored as its integer value, and the timestamp is written unquoted as
		// the number from DateTimeToDateTimeUnix.
		string sql = 	" INSERT INTO TMVSLOG " +
						" (CDMODL, " +
						"  CDRGLG, " +
						"  CDUSU, " +
						"  DSACAO, " +
						"  DSMSLG, " +
						"  DTHRLG) " +
						" VALUES ('"+ ((int)_modulo.TPModulo).ToString() +"', " +
						"         '"+Escapar(_codigo)+"', " +
						"         '"+Escapar(_usuario.Codigo)+"', " +
						"         '"+acao+"', " +
						"         '"+Escapar(_descricao)+"', " +
						"          "+GlobalVars.Conexao.DateTimeToDateTimeUnix(_datahora)+")";
		// Succeeds only if at least one row was inserted.
		return (GlobalVars.Conexao.Execute(sql) > 0);		
		}
	public static bool ExisteDescarga()
		{
		string sql = 	" SELECT CDMODL " +
						" FROM TMVSLOG";
		return (GlobalVars.Conexao.Select(sql));
		}
	public static bool RemoveALL()
		{
		string sql = 	" DELETE FROM TMVSLOG" ;
		// Deleting zero rows still counts as success; only a negative result from Execute is
		// failure.
		return (GlobalVars.Conexao.Execute(sql) >= 0);
		}
	public static bool Descarregar()
		{
		Ldx_PckEd pck = new Ldx_PckEd(GlobalVars.Conexao);
		return pck.ExpAnexarTabela("TMVSLOG");
		}
	public static bool CreateTable()
		{
		Ldx_EngineTable table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSLOG");
		table.AddField(new Ldx_Field("CDRGLG", Ldx_Enum.DataTypes.TEXT, 25, 0, false, "", true, false));
		table.AddField(new Ldx_Field("CDMODL", Ldx_Enum.DataTypes.TEXT, 25, 0, false, "", false, false));
		table.AddField(new Ldx_Field("CDUSU", Ldx_Enum.DataTypes.TEXT, 25, 0, false, "", false, false));
		table.AddField(new Ldx_Field("DSACAO", Ldx_Enum.DataTypes.TEXT, 50, 0, false, "", false, false));
		table.AddField(new Ldx_Field("DSMSLG", Ldx_Enum.DataTypes.TEXT, 200, 0, false, "", false, false));
		// Defaults to "0", matching the unquoted number that Incluir writes.
		table.AddField(new Ldx_Field("DTHRLG", Ldx_Enum.DataTypes.DATETIME_UNIX, 10, 0, false, "0", false, false));
		// The table is disposed on both paths; the result reflects only OpenUpgradeTable.
		if (!table.OpenUpgradeTable())
			{				 
			table.Dispose();
			return false;
			}
		table.Dispose();
		return true;
		}
	#endregion
	}
}
