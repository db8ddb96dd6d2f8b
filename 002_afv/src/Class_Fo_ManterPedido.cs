/*
 * Drives the screen that lists one client's orders, keeping all of its state in static fields, so
 * a later IniciaForm call replaces whatever an earlier one built. Form must be assigned before
 * IniciaForm, which logs the module run, rebuilds the toolbar, shows the client's name and fills
 * the order grid. Novo, Editar and Remover rely on the _cliente and _GRIDPED that IniciaForm sets
 * up. They open the header dialog and then the items dialog, and reload the grid when a change
 * succeeds. DestroyCloseForm releases the table, grid and toolbar.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
  public static class Class_Fo_ManterPedido
  {
    private static Fo_ManterPedido _form;

    /// <summary>
    /// Read by IniciaForm and PreencheGridPedidos for its controls (pnl_cabecalho, lbl_cliente,
    /// dtg_pedido and the total labels), so it must not be null when they run.
    /// </summary>
    public static Fo_ManterPedido Form
    {
      get { return _form; }
      set { _form = value; }
    }

    private static Ldx_ToolBar _toolbar;
    private static Cliente _cliente;
    /// <summary>
    /// Rows from _cliente.ListaPedidos(); _GRIDPED binds them to dtg_pedido, and both are disposed
    /// and rebuilt on every refresh.
    /// </summary>
    private static Ldx_DbDataTable _DTPED;
    private static Ldx_DataGrid _GRIDPED;

    public static void IniciaForm(Cliente cliente)
    {
      Ldx_Cursor.Show();

      _cliente = cliente;

      Modulo modulo = new Modulo(Modulo.TPModulos.MATERPEDIDOS);
      Log log = new Log(modulo, GlobalVars.Usuario);
      log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, " CLIENTE[" + _cliente.Codigo + "]");

      // Releases the toolbar from an earlier call before a new one is built on the header panel.
      if (_toolbar != null)
        _toolbar.Dispose();
      _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
      _toolbar.Cliente = _cliente;
      _toolbar.Modulo = modulo;
      _toolbar.AdicionaToolBar();

      Form.lbl_cliente.Text = _cliente.RazaoSocial;

      PreencheGridPedidos();

      Class_Fo_Mensagem.StartMensagemNescessario(Form, modulo, null);
    }

    private static void PreencheGridPedidos()
    {
      // Reloads from the database rather than patching rows, so it is called again after each
      // successful add, edit or remove.
      if (_DTPED != null)
        _DTPED.Dispose();
      _DTPED = _cliente.ListaPedidos();

      if (_GRIDPED != null)
        _GRIDPED.Dispose();
      _GRIDPED = new Ldx_DataGrid(Form.dtg_pedido, _DTPED);
      _GRIDPED.AddCollumn("Pedido", "CDPED", 19, HorizontalAlignment.Right);
      _GRIDPED.AddCollumn("Data", "DTPED", 45, "01/01/1970", "dd/MM/yyyy HH:mm:ss", HorizontalAlignment.Center);
      _GRIDPED.AddCollumn("Valor", "VLPED", 25, "R$0,00", "c2", HorizontalAlignment.Right);
      _GRIDPED.AddCollumn("Tipo", "DSTPVD", 40);
      _GRIDPED.FullRowSelect = true;
      _GRIDPED.InvertSelectColor = true;

      Form.lbl_nroitens.Text = _DTPED.RecordCount.ToString();

      // An empty filter sums VLPED over every row. When the result's text is empty, as with no
      // rows, zero is formatted instead so the label still shows a currency value.
      object valor = _DTPED.Compute("SUM(VLPED)", "");
      Form.lbl_valor.Text = (valor.ToString().Trim().Length > 0) ? new Ldx_Object(valor).DecimalFormatCurrency(2).AsString : new Ldx_Object((object) 0).DecimalFormatCurrency(2).AsString;

      // Runs after all columns and display options are set on the grid.
      _GRIDPED.LinkDataSet();
    }

    internal static void Novo()
    {
      // The order is built for the client shown; ValidaAberturaPedido can refuse it, and then
      // nothing opens.
      Pedido pedido = GlobalVars.Usuario.Equipe.GetPedido(_cliente);
      if (!Class_Fo_LivroRota.ValidaAberturaPedido(pedido, _form))
        return ;

      // Dialog forms are created on first use and reused afterwards.
      if (Class_Fo_PedidoCabecalho.Form == null)
        Class_Fo_PedidoCabecalho.Form = new Fo_PedidoCabecalho();
      Class_Fo_PedidoCabecalho.IniciaForm(pedido, false);

      if (Ldx_Dialogs.ShowDialog(Class_Fo_PedidoCabecalho.Form, _form) != DialogResult.OK)
        return ;

      if (Class_Fo_Pedido.Form == null)
        Class_Fo_Pedido.Form = new Fo_Pedido();
      Class_Fo_Pedido.IniciaForm(pedido);

      // Only an OK from the items dialog reloads the grid, and Locate then moves to the saved
      // order, e.g. "CDPED = 125".
      if (Ldx_Dialogs.ShowDialog(Class_Fo_Pedido.Form, _form) == DialogResult.OK)
      {
        PreencheGridPedidos();
        _GRIDPED.Locate("CDPED = " + pedido.Codigo);
      }
    }

    internal static void Editar()
    {
      if (!_GRIDPED.Selected)
      {
        Ldx_MBox.Alerta("Selecione um pedido para edição!");
        return;
      }

      // Syncs the grid so that CDPED is read from the selected row.
      _GRIDPED.Sync();
      Pedido pedido = GlobalVars.Usuario.Equipe.GetPedido(_GRIDPED.FieldByName("CDPED").AsInteger);
      if (pedido.IsEmpty)
      {
        Ldx_MBox.Alerta("Dados do pedido não pode ser carregado!");
        return ;
      }

      // Orders in the DESCARREGADO state are refused before their status is changed.
      if (pedido.Status == TPSTATUSPED.DESCARREGADO)
      {
        Ldx_MBox.Alerta("Pedido Descarregado aguardando envio para processamento!");
        return;
      }

      // The order is set to Aberto before its dialogs open; cancelling the header dialog sets it
      // back to FECHADO.
      if (!pedido.Atualizar(TPSTATUSPED.Aberto))
      {
        Ldx_MBox.Erro("Erro ao abrir pedido para atualização!");
        return;
      }

      if (Class_Fo_PedidoCabecalho.Form == null)
        Class_Fo_PedidoCabecalho.Form = new Fo_PedidoCabecalho();
      Class_Fo_PedidoCabecalho.IniciaForm(pedido, false);

      if (Ldx_Dialogs.ShowDialog(Class_Fo_PedidoCabecalho.Form, _form) != DialogResult.OK)
      {
        pedido.Atualizar(TPSTATUSPED.FECHADO);
        return;
      }

      if (Class_Fo_Pedido.Form == null)
        Class_Fo_Pedido.Form = new Fo_Pedido();
      Class_Fo_Pedido.IniciaForm(pedido);

      if (Ldx_Dialogs.ShowDialog(Class_Fo_Pedido.Form, _form) == DialogResult.OK)
      {
        PreencheGridPedidos();
        _GRIDPED.Locate("CDPED = " + pedido.Codigo);
      }
    }

    internal static void Remover()
    {
      if (!_GRIDPED.Selected)
      {
        Ldx_MBox.Alerta("Selecione um pedido para edição!");
        return;
      }

      // Uses the same selection, load and DESCARREGADO checks as Editar, then asks for
      // confirmation before removing.
      _GRIDPED.Sync();
      Pedido pedido = GlobalVars.Usuario.Equipe.GetPedido(_GRIDPED.FieldByName("CDPED").AsInteger);
      if (pedido.IsEmpty)
      {
        Ldx_MBox.Alerta("Dados do pedido não pode ser carregado!");
        return;
      }

      if (pedido.Status == TPSTATUSPED.DESCARREGADO)
      {
        Ldx_MBox.Alerta("Pedido Descarregado aguardando envio para processamento!");
        return;
      }

      if (Ldx_MBox.Confirma("Deseja realmente remover pedido '" + pedido.Codigo + "'?"))
      {
        if (!pedido.Remover())
        {
          Ldx_MBox.Erro("Erro ao remover pedido '" + pedido.Codigo + "'!");
          return;
        }
        // No Locate is made here, since the removed row is gone from the reloaded table.
        PreencheGridPedidos();
      }
    }

    public static void DestroyCloseForm()
    {
      // Fields are set to null after disposal so that a later PreencheGridPedidos or
      // DestroyCloseForm skips them instead of disposing them twice; Form itself is kept.
      if (_DTPED != null)
        _DTPED.Dispose();
      _DTPED = null;

      if (_GRIDPED != null)
        _GRIDPED.Dispose();
      _GRIDPED = null;

      if (_toolbar != null)
        _toolbar.Dispose();
      _toolbar = null;
    }
  }
}
