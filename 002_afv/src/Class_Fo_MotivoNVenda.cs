/*
 * Keeps the state of the no-sale reason form and saves what the user picks. It works in one of two
 * modes: one client, where a single reason record is inserted, edited or deleted, or a whole team,
 * where the chosen reason is inserted for every listed client that has neither a reason nor
 * orders. Form must be assigned before either IniciaForm overload, because both build the toolbar
 * on it. All state lives in static fields that the last IniciaForm call sets. DestroyCloseForm
 * frees the reason table and the toolbar when the form closes.
 */
namespace afv
{
using System.Landix;

public static class Class_Fo_MotivoNVenda
{
    
    /// <summary>
    /// Team whose reasons fill the combo; in team mode it is also given to each new per-client
    /// record.
    /// </summary>
    private static Equipe _equipe;

    private static Fo_MotivoNVenda _form;
    public static Fo_MotivoNVenda Form
    {
        get { return _form; }
        set { _form = value; }
    }
    private static MotivoNVenda _motivonvenda;
    private static Ldx_DbDataTable _DTJUST;
    private static Ldx_ToolBar _toolbar;
    private static Log _log;
    /// <summary>
    /// False after the client overload and true after the team overload; Gravar uses it to choose
    /// between saving the one record and the batch over all clients.
    /// </summary>
    private static bool _geral;


    /// <summary>
    /// Client mode: the delete button is shown only when motvend already holds a stored reason
    /// (IsEmpty is false).
    /// </summary>
    public static void IniciaForm(MotivoNVenda motvend)
    {
        _log = new Log(new Modulo(Modulo.TPModulos.MOTIVONVENDA), GlobalVars.Usuario);
        _log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, "CLIENTE:[" + motvend.Cliente.Codigo + "] ");

        // Any toolbar from an earlier opening is disposed before the new one is built on the
        // header panel.
        if (_toolbar != null) _toolbar.Dispose();
        _toolbar = new Ldx_ToolBar(_form, _form.pnl_cabecalho);
        _toolbar.Modulo = _log.Modulo;
        _toolbar.Cliente = motvend.Cliente;        
        _toolbar.AdicionaToolBar();
        _geral = false;

        _form.btn_excluir.Visible = !motvend.IsEmpty;
        _form.lbl_cliente.Text = motvend.Cliente.RazaoSocial;

        _motivonvenda = motvend;
        
        _equipe = _motivonvenda.Equipe;

        // The combo can only be loaded after _equipe is set, since CarregaComboJustificativas
        // reads it; the stored reason code is selected after loading so it can match a row.
        CarregaComboJustificativas();
        
        _form.cbx_motivo.SelectedValue = _motivonvenda.Motivo.Codigo;
        
        Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, motvend.Cliente);
    }
  
    /// <summary>
    /// Team mode: it starts from an empty MotivoNVenda whose Motivo is filled from the combo in
    /// Gravar and then copied to each client's record.
    /// </summary>
    public static void IniciaForm(Equipe equipe)
    {
        _equipe = equipe;
       
        _log = new Log(new Modulo(Modulo.TPModulos.MOTIVONVENDA), GlobalVars.Usuario);
        _log.GravaLog(Modulo.TPAcao.EXECUTAR);
        
        if (_toolbar != null) _toolbar.Dispose();
        _toolbar = new Ldx_ToolBar(_form, _form.pnl_cabecalho);
        _toolbar.Modulo = _log.Modulo;
        _toolbar.AdicionaToolBar();
        _geral = true;
        
        _form.btn_excluir.Visible = false;
        _form.lbl_cliente.Text = "TODOS CLIENTES";
        _motivonvenda = new MotivoNVenda();
        CarregaComboJustificativas();
        _form.cbx_motivo.SelectedValue = "0";
        Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, null);
    }

    /// <summary>
    /// The combo is unbound before the old table is disposed, and ValueMember and DisplayMember are
    /// set before the new DataSource, so the combo is never bound to a released table.
    /// </summary>
    private static void CarregaComboJustificativas()
    {
        _form.cbx_motivo.DataSource = null;
        if (_DTJUST != null) _DTJUST.Dispose();
        _DTJUST = _equipe.SelecionaMotivoNVenda();
        _form.cbx_motivo.ValueMember = "CDMOT";
        _form.cbx_motivo.DisplayMember = "DSMOT";
        _form.cbx_motivo.DataSource = _DTJUST.DataSource;
    }

    private static bool ValidaGrava()
    {
        // SelectedIndex is -1 when nothing is chosen, for example when the team has no reasons.
        if (_form.cbx_motivo.SelectedIndex < 0)
        {
            Ldx_MBox.CampoEmBranco("Motivo de Não Venda");
            _form.cbx_motivo.Focus();
            return false;
        }
        return true;
    }

    public static bool Gravar()
    {
        if (!ValidaGrava()) return false;

        _motivonvenda.Motivo = new Motivo(_form.cbx_motivo.SelectedValue.ToString());

        // Client mode inserts when the record is new (IsEmpty) and edits it otherwise; the action
        // is logged with the client code only when it succeeds.
        if (!_geral)
        {
            if (_motivonvenda.IsEmpty)
            {
                if (_motivonvenda.Incluir())
                {
                   _log.GravaLogComplementar(Modulo.TPAcao.INCLUIR, "CLIENTE:[" + _motivonvenda.Cliente.Codigo + "] ");
                   return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (_motivonvenda.Editar())
                {
                    _log.GravaLogComplementar(Modulo.TPAcao.EDITAR, "CLIENTE:[" + _motivonvenda.Cliente.Codigo + "] ");
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            // Team mode walks the client list cursor-style: the do/while handles the current row
            // before Next, and the IsEmpty check keeps an empty list out of the loop. Clients that
            // already have a reason or orders are skipped.
            Ldx_DbDataTable DTCLI = Class_Fo_LivroRota.ListaDataDataSetClientes();
            if (!DTCLI.IsEmpty)
            {
                GlobalVars.Conexao.StartInicaTransaction();
                Ldx_Cursor.Show();
                do
                {
                    Cliente cli = new Cliente(DTCLI.FieldByName("CDCL").AsString);
                    if (!cli.PossuiMotivoNaoVenda() && !cli.PossuiPedidos())
                    {
                        MotivoNVenda motnvend = new MotivoNVenda(cli, _equipe);
                        motnvend.Motivo = _motivonvenda.Motivo;
                        // Every insert shares one transaction, so a failure rolls back the whole
                        // batch and stops with an error naming the client.
                        if (!motnvend.Incluir())
                        {
                            Ldx_Cursor.Hide();
                            GlobalVars.Conexao.Rollback();
                            Ldx_MBox.Erro("Erro ao inserir motivo de não venda para o cliente " + cli.RazaoSocial + ".");
                            return false;
                        }
                    }
                }
                while (DTCLI.Next());
                GlobalVars.Conexao.Commit();
                Ldx_Cursor.Hide();
            }
        }
     
        // Also reached when the client list is empty; nothing is written and the result is still
        // true.
        return true;
    }
    
    /// <summary>
    /// Deleting needs a stored record and the user's confirmation; after a delete, the route book's
    /// reason flag is cleared.
    /// </summary>
    public static bool Excluir()
    {
        if (_motivonvenda.IsEmpty)
        {
            Ldx_MBox.Alerta("Não existe motivos para ser removido!");
            return false;
        }
        if (Ldx_MBox.Confirma("Deseja remover motivo de não venda?"))
        {
            if (_motivonvenda.Excluir())
            {
                Class_Fo_LivroRota.AtualizaStatusFlagMotivo(false);
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// The fields are set to null so the null checks in the next IniciaForm skip the disposal.
    /// </summary>
    public static void DestroyCloseForm()
    {       
        if (_DTJUST != null) _DTJUST.Dispose();
        _DTJUST = null;
        if (_toolbar != null) _toolbar.Dispose();
        _toolbar = null;
    }
}

}
