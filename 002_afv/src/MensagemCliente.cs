/*
 * Stores and queries links between messages and clients as (CDMSG, CDCL) pairs in TMVSASSMSGCLI
 * through GlobalVars.Conexao. The two-argument constructor looks up its pair at once and sets
 * IsEmpty from the result. Incluir inserts the pair, MensagensCliente lists the message codes
 * linked to a client, and CreateTable defines the table. Codes go into the SQL text only after
 * Aspas.
 */
using System;
using System.Landix;
using System.Collections.Generic;

namespace afv
{
  public class MensagemCliente
  {
    private Boolean _isempty = true;

    private Mensagem _mensagem;
    public Mensagem Mensagem { get { return _mensagem; } set { _mensagem = value; } }

    private Cliente _cliente;
    public Cliente Cliente { get { return _cliente; } set { _cliente = value; } }

    public Boolean IsEmpty { get { return _isempty; } set { _isempty = value; } }

    //constructors
    public MensagemCliente()
    {
    }
    public MensagemCliente(Mensagem mensagem, Cliente cliente)
    {
      _mensagem = mensagem;
      _cliente = cliente;
      // IsEmpty ends up true when no row matches both codes; the parameterless constructor also
      // leaves it true.
      _isempty = Load() == false ? true : false;
    }

    //methods public
    public List<Mensagem> MensagensCliente(Cliente cliente)
    {
      List<Mensagem> l_mensagens = new List<Mensagem>();

      String sql = " SELECT CDMSG " +
                   " FROM TMVSASSMSGCLI " +
                   " WHERE CDCL = '" + Aspas(cliente.Codigo) + "'";

      Ldx_DbDataReader reader = GlobalVars.Conexao.SelectReader(sql);
      if (reader.IsEmpty == false)
      {
        // A do-while is used because a non-empty reader already sits on its first row; a client
        // with no rows yields an empty list.
        do
        {
          l_mensagens.Add(new Mensagem(reader.FieldByName("CDMSG").AsString));
        } while (reader.Next());
      }
      reader.Close(); reader.Dispose();

      return l_mensagens;
    }

    //methods private
    private Boolean Load()
    {
      Boolean retorno = false;

      String sql = " SELECT CDCL " +
                   " FROM TMVSASSMSGCLI " +
                   " WHERE CDMSG = '" + Aspas(_mensagem.Codigo) + "' " +
                   " AND        CDCL = '" + Aspas(_cliente.Codigo) + "'";

      Ldx_DbDataReader reader = GlobalVars.Conexao.SelectReader(sql);
      if (reader.IsEmpty == false)
        retorno = true;
      reader.Close(); reader.Dispose();

      return retorno;
    }

    private static String Aspas(String valor)
    {
      // Doubles single quotes so they stay inside the SQL literal, e.g. a'b becomes a''b; null
      // becomes an empty string.
      return valor == null ? "" : valor.Replace("'", "''");
    }

    public Boolean Incluir()
    {
      String sql = " INSERT INTO TMVSASSMSGCLI (" +
                                          "CDCL, " +
                                          "CDMSG)" +
                                          " VALUES ('" + Aspas(_cliente.Codigo) + "', " +
                                          "'" + Aspas(_mensagem.Codigo) + "')";

      // True when at least one row was inserted; an existing pair is not checked for first.
      return GlobalVars.Conexao.Execute(sql) > 0;
    }

    public static Boolean CreateTable()
    {
      Ldx_EngineTable Table = new Ldx_EngineTable(GlobalVars.Conexao, "TMVSASSMSGCLI");

      Table.AddField(new Ldx_Field("CDMSG", Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));
      Table.AddField(new Ldx_Field("CDCL",  Ldx_Enum.DataTypes.STRING, 25, 0, false, "", true, false));

      // The table object is disposed on both paths, and false is returned when OpenUpgradeTable
      // fails.
      if (Table.OpenUpgradeTable() == false)
      {
        Table.Dispose();
        return false;
      }
      Table.Dispose();
      return true;
    }
  }
}
