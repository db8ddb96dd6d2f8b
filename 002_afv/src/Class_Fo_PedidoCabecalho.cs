/*
 * Static controller for the order header form, which holds one order and the form's helpers in
 * shared static fields. IniciaForm needs Form assigned first: it stores the order, builds the
 * toolbar and input panel on the form, and fills the labels, date pickers and two combo boxes from
 * the order's client. Gravar validates the screen, copies the edits into a clone and saves it in
 * one database transaction, recalculating first when the payment or order-type code changed. Only
 * after a commit does it copy the fields back onto the held order. DestroyCloseForm releases the
 * tables and panels.
 */
using System;
using System.Landix;
using System.Windows.Forms;

namespace afv
{
  public class Class_Fo_PedidoCabecalho
  {
    /// <summary>
    /// Set true while IniciaForm fills the controls and false once loading ends.
    /// </summary>
    static bool _lockchange = true;
    static Fo_PedidoCabecalho _form;
    static Ldx_InputPanel _inp;
    static Ldx_ToolBar _toolbar;
    static Log _log;
    static Pedido _pedido;
    /// <summary>
    /// Tables behind the two combo boxes, kept so they can be disposed on reload or on close.
    /// </summary>
    static Ldx_DbDataTable _DTPED;
    static Ldx_DbDataTable _DTPGTO;
    static bool _fechamento;
    
    public static Fo_PedidoCabecalho Form
    {
      get { return _form; }
      set { _form = value; }
    }

    /// <summary>
    /// Form must be set first, since the toolbar and input panel are built on its controls;
    /// fechamento hides the toolbar's close button.
    /// </summary>
    public static void IniciaForm(Pedido pedido, bool fechamento)
    {
      _lockchange = true;
      Ldx_Cursor.Show();
      _pedido = pedido;
      _fechamento = fechamento;
      _log = new Log(new Modulo(Modulo.TPModulos.PEDIDOCABECALHO), GlobalVars.Usuario);
      _log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, "PEDIDO:[" + _pedido.Codigo + "] ");
      // TOOLBAR
      if (_toolbar != null) _toolbar.Dispose();
      _toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
      _toolbar.Modulo = _log.Modulo;
      _toolbar.Cliente = _pedido.Cliente;
      _toolbar.CloseVisible = !fechamento;
      _toolbar.AdicionaToolBar();
      // INPUT
      if (_inp != null) _inp.Dispose();
      _inp = new Ldx_InputPanel(Form, Form.inputPanel, true);

      // EXIBIÇAO
      Form.lbl_cliente.Text = _pedido.Cliente.RazaoSocial;
      Form.lbl_codigo.Text = _pedido.Codigo.ToString();
      Form.lbl_dataped.Text = _pedido.DataCriacao.ToString("dd/MM/yyyy");

      Form.dtp_entrega.Value = _pedido.DataEntrega;
      Form.dtp_faturamento.Value = _pedido.DataFaturamento;
      Form.txt_ordem.Text = _pedido.NumeroCliente;
      Form.txt_obs.Text = _pedido.Observacao;
      Form.txt_obs.Text = _pedido.Observacao;
      
      Form.cbx_tipopedido.Enabled = _pedido.IsEmpty;
      
      Form.cbx_tipopedido.Enabled = true;
      CarregaComboTipoPedido();
      // Set after the list is loaded, so it picks the row whose CDTPVD equals the order's
      // operation code.
      Form.cbx_tipopedido.SelectedValue = _pedido.Operacao.Codigo;

      CarregaComboPagamento();
      Form.cbx_pagamento.SelectedValue = _pedido.Pagamento.Codigo;

      Ldx_Cursor.Hide();
      _lockchange = false;
      // Runs after the cursor is hidden and loading is over, so any message shows on a form that
      // is ready.
      Class_Fo_Mensagem.StartMensagemNescessario(Form, _log.Modulo, pedido.Cliente);
      Form.cbx_tipopedido.Focus();
    }


    static void CarregaComboTipoPedido()
    {
      // The combo is unbound before the old table is disposed, so it no longer points at that
      // table.
      Form.cbx_tipopedido.DataSource = null;
      if (_DTPED != null) _DTPED.Dispose();
      _DTPED = _pedido.Cliente.ListaTipoPedidos();
      Form.cbx_tipopedido.DisplayMember = "DSTPVD";
      Form.cbx_tipopedido.ValueMember = "CDTPVD";
      Form.cbx_tipopedido.DataSource = _DTPED.DataSource; 
    }
    static void CarregaComboPagamento()
    {
      if (_DTPGTO != null) _DTPGTO.Dispose();
      _DTPGTO = _pedido.Cliente.ListaCondicoes();
      Form.cbx_pagamento.DisplayMember = "DSCNPG";
      Form.cbx_pagamento.ValueMember = "CDCNPG";
      Form.cbx_pagamento.DataSource = _DTPGTO.DataSource;

    }

    /// <summary>
    /// Checks run in order, and the first failure shows its message, focuses the offending control
    /// and returns false. Dates compare by day only: an order created in the afternoon with
    /// delivery that morning passes. A billing day after the delivery day fails the third check.
    /// </summary>
    static bool ValidaGrava()
    {
      DateTime DT = Form.dtp_entrega.Value;
      if (DT.Date < _pedido.DataCriacao.Date)
      {
        Ldx_MBox.CampoEmBranco("Data de entrega não pode ser menor que a data do pedido!");
        Form.dtp_entrega.Focus();
        return false;
      }
      DT = Form.dtp_faturamento.Value;
      if (DT.Date < _pedido.DataCriacao.Date)
      {
        Ldx_MBox.CampoEmBranco("Data de faturamento não pode ser menor que a data do pedido!");
        Form.dtp_faturamento.Focus();
        return false;
      }
      DT = Form.dtp_faturamento.Value;
      if (DT.Date > Form.dtp_entrega.Value.Date)
      {
        Ldx_MBox.CampoEmBranco("Data de faturamento não pode ser maior que a data de entrega!");
        Form.dtp_faturamento.Focus();
        return false;
      }

      // An index below zero means nothing is selected, as when the client's list came back empty.
      if (Form.cbx_tipopedido.SelectedIndex < 0)
      {
        Ldx_MBox.CampoEmBranco("Tipo de Pedido");
        Form.cbx_tipopedido.Focus();
        return false;
      }

      if (Form.cbx_pagamento.SelectedIndex < 0)
      {
        Ldx_MBox.CampoEmBranco("Condição de Pagamento");
        Form.cbx_pagamento.Focus();
        return false;
      }

      return true;
    }

    public static bool Gravar()
    {
      if (!ValidaGrava())
      {
        return false;
      }    
      Ldx_Cursor.Show();
      // The edits go into a clone so that the held order stays unchanged if the save fails.
      Pedido pedido = (Pedido)_pedido.Clone();
      pedido.Pagamento = new CondicaoPagamento(Form.cbx_pagamento.SelectedValue.ToString());
      pedido.Operacao = new Operacao(Form.cbx_tipopedido.SelectedValue.ToString());
      pedido.Observacao = new Ldx_Object(Form.txt_obs.Text.Trim()).DelSql().AsString;
      pedido.NumeroCliente = new Ldx_Object(Form.txt_ordem.Text.Trim()).DelSql().AsString;
      pedido.DataEntrega = Form.dtp_entrega.Value;
      pedido.DataFaturamento = Form.dtp_faturamento.Value;
      // The transaction opens before the recalculation, so the recalculation and the save commit
      // or roll back together.
      GlobalVars.Conexao.StartInicaTransaction();
      Ldx_Cursor.Hide();
      // Codes are trimmed before comparing, so "01 " against "01" counts as unchanged and skips
      // the recalculation.
      if (pedido.Pagamento.Codigo.Trim() != _pedido.Pagamento.Codigo.Trim() || pedido.Operacao.Codigo.Trim() != _pedido.Operacao.Codigo.Trim())
      {
        if (!pedido.Recalcular())
        {
          GlobalVars.Conexao.Rollback();
          Ldx_MBox.Erro("Erro ao realizar recalculo de produtos");
          return false;
        }
      }
      bool res = false;
      // A new order (IsEmpty) is created; an existing one is updated.
      if (pedido.IsEmpty)
      {
        res = pedido.Criar();
      }
      else
      {
        res = pedido.Gravar();
      }
      if (res)
      {
        GlobalVars.Conexao.Commit();
        // Setting IsEmpty false after the copy makes the next Gravar take the update path.
        _pedido.Pagamento = pedido.Pagamento;
        _pedido.Operacao = pedido.Operacao;
        _pedido.Observacao = pedido.Observacao;
        _pedido.NumeroCliente = pedido.NumeroCliente;
        _pedido.DataEntrega = pedido.DataEntrega;
        _pedido.DataFaturamento = pedido.DataFaturamento;
        _pedido.IsEmpty = false;
        return true;
      }
      GlobalVars.Conexao.Rollback();
      Ldx_MBox.Erro("Erro ao realizar gravação de dados de cabeçalho!");
      return false;
    }

    /// <summary>
    /// Fields are nulled after disposal so that the null checks in IniciaForm and here skip them
    /// next time.
    /// </summary>
    public static void DestroyCloseForm()
    {
      if (_DTPED != null) _DTPED.Dispose();
      _DTPED = null;
      if (_DTPGTO != null) _DTPGTO.Dispose();
      _DTPGTO = null;
      if (_toolbar != null) _toolbar.Dispose();
      _toolbar = null;
      if (_inp != null) _inp.Dispose();
      _inp = null;
    }
  }
}
