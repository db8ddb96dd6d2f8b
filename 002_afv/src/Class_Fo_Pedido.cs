/*
 * Runs the order-entry screen through static members that all share one Fo_Pedido form and one
 * Pedido. IniciaForm binds the order, builds the toolbar, input panel and menu rights, then fills
 * the product grid and totals. A grid row change goes through ChangeGridProdutos, which fetches
 * that row's PedidoItem into _item and shows it through SetInformacaoProduto. Edits to quantity,
 * price and discount write back to _item and redisplay the values it derives. Gravar, Excluir and
 * Fechar validate and persist through the order or item, then refresh the grid's QTDVND cell and
 * the totals.
 */
using System;
using System.Landix;
using System.Windows.Forms;
using System.Drawing;

namespace afv
{
	public class Class_Fo_Pedido
	{
		/// <summary>
		/// Form that every method reads and writes controls on; it must be assigned through Form
		/// before IniciaForm runs.
		/// </summary>
		private static Fo_Pedido				_form;
		private static Ldx_ToolBar				_toolbar;
		/// <summary>
		/// Re-entrancy guard: while true, QuantidadeChange, KeyUPVenda, KeyUPDesc and
		/// ChangeGridProdutos return at once. It starts true, so events raised while controls are
		/// filled by code do nothing.
		/// </summary>
		private static bool						_lockchange					= true;
		private static Log						_log;
		private static Ldx_InputPanel			_inp;
		/// <summary>
		/// Grid row index whose item is loaded in _item; setting it to -1 forces the next
		/// ChangeGridProdutos to reload even when CurrentRowIndex has not changed.
		/// </summary>
		private static int						_lastrow					= -1;
		/// <summary>
		/// Its Estados supply the row colors used by Ldx_DataGridDrawRows.
		/// </summary>
		private static Aplicacao				_listaprodutos;
		private static Pedido					_pedido;
		/// <summary>
		/// Product table behind _GRIDPROD; each listing method disposes the old table and grid and
		/// builds both again together.
		/// </summary>
		private static Ldx_DbDataTable			_DTPROD;
		private static Ldx_DataGrid				_GRIDPROD;
		/// <summary>
		/// Item for the selected grid row; every save, delete and field handler works on this
		/// object.
		/// </summary>
		private static PedidoItem				_item;

		public static Fo_Pedido Form
		{
			get { return _form; }
			set { _form = value; }
		}

		public static void IniciaForm(Pedido pedido)
		{
			// Locks change handlers first, so events fired while the screen is rebuilt don't touch
			// a stale _item.
			_lockchange		= true;
			_pedido			= pedido;
			_lastrow		= -1;
			_listaprodutos	= new Aplicacao(TPAPLICACAO.PRODUTOSPEDIDO);
			//Log
			_log			= new Log(new Modulo(Modulo.TPModulos.PEDIDO), GlobalVars.Usuario);
			_log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, "CLIENTE:["+_pedido.Cliente.Codigo+"] ");
			//ToolBar
			if(_toolbar != null)
				_toolbar.Dispose();
			// The previous toolbar is disposed first, so repeated openings replace it rather than
			// add another.
			_toolbar			= new Ldx_ToolBar(_form, _form.pnl_cabecalho);
			_toolbar.CloseVisible	= false;
			_toolbar.Modulo			= _log.Modulo;
			_toolbar.Cliente		= _pedido.Cliente;
			_toolbar.AdicionaToolBar();
			//Panel
			if(_inp != null)
				_inp.Dispose();
			_inp				= new Ldx_InputPanel(_form, _form.inputPanelPedido, true);
			//Labels
			_form.lbl_cliente.Text		= _pedido.Cliente.RazaoSocial;
			//Direitos Menu
			ComponentDireito[] comcoll	=	{
											new ComponentDireito(new Modulo(Modulo.TPModulos.PEDIDOCABECALHO),	_form.mnu_cabped,			Modulo.TPAcao.VISUALIZAR),
											new ComponentDireito(new Modulo(Modulo.TPModulos.RESUMOPEDIDO),		_form.mnu_resumo,			Modulo.TPAcao.VISUALIZAR),
											new ComponentDireito(new Modulo(Modulo.TPModulos.EXCLUIRPEDIDO),	_form.mnu_remover,			Modulo.TPAcao.VISUALIZAR),
											new ComponentDireito(new Modulo(Modulo.TPModulos.HISTORICOVENDACLIENTE),	_form.mnu_histvendas, Modulo.TPAcao.VISUALIZAR),
											new ComponentDireito(new Modulo(Modulo.TPModulos.HISTORICOPRODUTO),	_form.mnu_histprodutos,	Modulo.TPAcao.VISUALIZAR),
											new ComponentDireito(new Modulo(Modulo.TPModulos.DETALHEPRODUTO),	_form.mnu_detalhe,			Modulo.TPAcao.VISUALIZAR)
											};
			Direitos direitos			= new Direitos(GlobalVars.Usuario.Perfil);
			direitos.Controle_Menu(comcoll, _form.mainMenuPedido);
			// Unlocks before the grid is loaded, because ChangeGridProdutos returns early while
			// locked and _item would otherwise stay unset for the first row.
			_lockchange					= false;
			//Busca
			_form.btn_busca.Visible		= _pedido.Operacao.Tipo == "V";
			//Se for Pedido
			if(_pedido.Operacao.Tipo == "V")
				ItensParaAbertura();
			//Copula telas
			AtualizaTotaisPedido();
			//Mensagem
			Class_Fo_Mensagem.StartMensagemNescessario(_form, _log.Modulo, pedido.Cliente);
		}

		/// <summary>
		/// Shows the order total. When the profile enables debit/credit calculation, it also shows
		/// the team balance in green, or in red when negative (for example -12,50). Otherwise it
		/// shows a green placeholder.
		/// </summary>
		private static void AtualizaTotaisPedido()
		{
			_form.lbl_total.Text		= new Ldx_Object(_pedido.Total).DecimalFormatCurrency(2).AsString;
			//Debito Credito
			if(!GlobalVars.Usuario.Perfil.Parametro.CalculaDebitoCredito)
			{
				_form.lbl_debcred.ForeColor = System.Drawing.Color.Green;
				_form.lbl_debcred.Text		= "--,--";
			}
			else
			{
				decimal saldo						= _pedido.Equipe.SaldoDebitoCreditoCalculado();
				_form.lbl_debcred.Text				= new Ldx_Object(saldo).DecimalFormatCurrency(2).AsString;
				_form.lbl_debcred.ForeColor			= System.Drawing.Color.Green;
				if(saldo < 0)
					_form.lbl_debcred.ForeColor		= System.Drawing.Color.Red;
			}
		}

		#region Eventos GRID equipe

		/// <summary>
		/// Paint callback for each grid cell. It moves _DTPROD to the row being drawn so
		/// FieldByName reads that row. For rows whose IDGRAD is "1", it takes the colors of the
		/// first PRODUTO_COMGRADE state. Every other row keeps the brushes passed in by reference.
		/// </summary>
		private static void Ldx_DataGridDrawRows(string _colname, int _row, ref Brush BackColorCell, ref Brush ForeColorCell, ref Font _font)
		{
			_DTPROD.Position = _row;
			//Pinta com grade
			bool semgrade  = _DTPROD.FieldByName("IDGRAD").AsString == "1";
			if(semgrade)
			{
				bool ct		= false;
				//Procura estado do produto
				foreach(AplicacaoEstado est in _listaprodutos.Estados)
				{
					if(est.Estado == TPAPLICACAOESTADO.PRODUTO_COMGRADE)
					{
						if(semgrade)
						{
							BackColorCell	= new SolidBrush(est.BackCor);
							ForeColorCell	= new SolidBrush(est.ForeCor);
							ct				= true;
						}
					}
					if(ct)
						break;
				}
			}
			
		}

		#endregion

		/// <summary>
		/// Enables the three inputs, then fills the detail panel. When nothing is selected,
		/// Produto.IsEmpty is true and dashes are shown. For grade products it shows zeros and
		/// disables the inputs, because their quantities are entered in the Fo_PedidoItemGrade
		/// dialog that VerificaGrava opens.
		/// </summary>
		private static void SetInformacaoProduto(PedidoItem _item)
		{
			_form.nud_qtd.Enabled		= true;
			_form.txt_venda.Enabled		= true;
			_form.txt_desc.Enabled		= true;
			_form.lbl_cod.Text			= _item.Grade.Produto.IsEmpty ? "----"									: _item.Grade.Produto.Codigo;
			_form.lbl_validade.Text		= _item.Grade.Produto.IsEmpty ? "----"									: _item.Grade.Produto.Validade.ToString("dd/MM/yyyy");
			//Grade
			if(_item.Grade.Produto.IsGrade)
			{
				//Preenche
				_form.lbl_vltab.Text		= _item.Grade.Produto.IsEmpty ? "--,--"								: new Ldx_Object(new decimal(0)).DecimalFormat(2).AsString;
				_form.nud_qtd.Value			= _item.Grade.Produto.IsEmpty ? 0															: 0;
				_form.txt_venda.Text		= new Ldx_Object(new decimal(0)).DecimalFormat(2).AsString;
				_form.txt_desc.Text			= new Ldx_Object(new decimal(0)).DecimalFormat(2).AsString;
				_form.lbl_sub.Text			= _item.Grade.Produto.IsEmpty ? "--,--"								: new Ldx_Object(new decimal(0)).DecimalFormatCurrency(2).AsString;
				_form.lbl_estoque.Text		= _item.Grade.Produto.IsEmpty ? "----"								: new Ldx_Object(0).DecimalFormat(0).AsString;
				//Trava
				_form.nud_qtd.Enabled		= false;
				_form.txt_venda.Enabled		= false;
				_form.txt_desc.Enabled		= false;
			}
			else
			{
				//Preenche
				_form.lbl_vltab.Text		= _item.Grade.Produto.IsEmpty ? "--,--"								: new Ldx_Object(_item.ValorTabela).DecimalFormat(2).AsString;
				_form.nud_qtd.Value			= _item.Grade.Produto.IsEmpty ? 0															: _item.Quantidade;
				_form.txt_venda.Text		= new Ldx_Object(_item.ValorVenda).DecimalFormat(2).AsString;
				_form.txt_desc.Text			= new Ldx_Object(_item.Desconto).DecimalFormat(2).AsString;
				_form.lbl_sub.Text			= _item.Grade.Produto.IsEmpty ? "--,--"								: new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
				_form.lbl_estoque.Text		= _item.Grade.Produto.IsEmpty ? "----"								: new Ldx_Object(_item.Grade.Produto.Estoque).DecimalFormat(0).AsString;
				//Truque
				_form.txt_venda.ReadOnly	= !_item.AplicaDesconto;
				_form.txt_desc.ReadOnly		= !_item.AplicaDesconto;
			}
		}

		#region Eventos ToolBar

		/// <summary>
		/// Returns true only for a non-grade item that passes every check. A grade product always
		/// returns false after its grade dialog closes and the grid cell is set to the product's
		/// total grade quantity, so Gravar stops there. Checks run in order: table price above
		/// zero, price not blank, discount not blank, quantity above zero. The lower-quantity and
		/// no-stock messages only warn and don't block.
		/// </summary>
		internal static bool VerificaGrava()
		{
			//Selecionado
			if(!_GRIDPROD.Selected)
			{
				Ldx_MBox.Alerta("Selecione um Produto!");
				return false;
			}
			//Gravar
			if(_item.Grade.Produto.IsGrade)
			{
				if(Class_Fo_PedidoItemGrade.Form == null)
					Class_Fo_PedidoItemGrade.Form = new Fo_PedidoItemGrade();
				Class_Fo_PedidoItemGrade.IniciaForm(_pedido, _item.Grade.Produto);
				// Modal; the grid refresh below runs after the dialog closes.
				Ldx_Dialogs.ShowDialog(Class_Fo_PedidoItemGrade.Form, _form);
				//Atualiza Grid
				int quant		= _pedido.QuantidadeTotalProdutoGrade(_item.Grade.Produto);
				AtualizaGrid(quant);
				AtualizaTotaisPedido();
				return false;
			}
			else
			{
				//Valor Tabela
				if(_item.ValorTabela <= 0)
				{
					Ldx_MBox.CampoEmBranco("Produto sem valor de venda!");
					// Selects the field's text so the user can type over it.
					_form.txt_venda.SelectAll();
					return false;
				}
				//Valor Venda
				if(_form.txt_venda.Text.Trim().Length <= 0)
				{
					Ldx_MBox.CampoEmBranco("Valor de Venda");
					_form.txt_venda.SelectAll();
					return false;
				}
				//Desconto
				if(_form.txt_desc.Text.Trim().Length <= 0)
				{
					Ldx_MBox.CampoEmBranco("Desconto do Produto");
					_form.txt_desc.SelectAll();
					return false;
				}
				//Quantidade
				if(_form.nud_qtd.Value <= 0)
				{
					Ldx_MBox.CampoEmBranco("Quantidade deve ser maior que zero!");
					_form.nud_qtd.Focus();
					return false;
				}
				//Quantidade menor
				if(_item.QuantidadeAlteradaMenor())
					Ldx_MBox.Alerta("Quantidade de venda foi alterada para menor!");
				//Verifica se tem estoque
				if(_item.Grade.Produto.Estoque <= 0)
					Ldx_MBox.Alerta("Produto com estoque insuficiente no momento da carga!");
				//Desconto Maximo - Acrescimo Maximo
				int quant				= Convert.ToInt32(_form.nud_qtd.Value);
				decimal desconto		= Convert.ToDecimal(_form.txt_desc.Text.Trim());
				if(desconto != 0)
				{
					// A positive discount above DescontoMaximo blocks the sale unless the
					// profile's EstourarDescontoMaximo allows it, and then it only warns.
					if(desconto > _item.Grade.Produto.DescontoMaximo)
					{
						if(!GlobalVars.Usuario.Perfil.Parametro.EstourarDescontoMaximo)
						{
							Ldx_MBox.Alerta("Desconto maior que o máximo permitido de ["+new Ldx_Object(_item.Grade.Produto.DescontoMaximo).DecimalFormat(2).AsString+"%]. Venda não permitida!");
							return false;
						}
						else
							Ldx_MBox.Alerta("Desconto maior que o máximo permitido de ["+new Ldx_Object(_item.Grade.Produto.DescontoMaximo).DecimalFormat(2).AsString+"%]. Venda permitida!");
					}
					// A negative discount is a surcharge. For example, desconto -7 with
					// AcrescimoMaximo 5 gives 7 > 5, so the sale is blocked. The check above
					// passes that value because -7 is below DescontoMaximo.
					if(desconto < 0 && (desconto * -1) > _item.Grade.Produto.AcrescimoMaximo)
					{
						Ldx_MBox.Alerta("Acréscimo maior que o máximo permitido de ["+new Ldx_Object(_item.Grade.Produto.AcrescimoMaximo * -1).DecimalFormat(2).AsString+"%]. Venda não permitida!");
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Writes the quantity into the selected row's QTDVND cell; zero or less shows as blank, so
		/// AtualizaGrid(0) clears it after a delete.
		/// </summary>
		private static void AtualizaGrid(int quant)
		{
			if(_GRIDPROD.Selected)
			{
				_GRIDPROD.Edit();
				_GRIDPROD.FieldByName("QTDVND").AsString	= (quant > 0) ? quant.ToString() : "";
				_GRIDPROD.Post();
			}

		}

		/// <summary>
		/// Copies the field values into _item only after validation passes. Grid and totals are
		/// refreshed only when _item.Gravar reports success.
		/// </summary>
		internal static void Gravar()
		{
			if(!VerificaGrava())
				return;
			//Preenche PedidoItem
			_item.ValorVenda		= Convert.ToDecimal(_form.txt_venda.Text.Trim());
			_item.Desconto			= Convert.ToDecimal(_form.txt_desc.Text.Trim());
			_item.Quantidade		= Convert.ToInt32(_form.nud_qtd.Value);
			if(_item.Gravar())
			{
				AtualizaGrid(_item.Quantidade);
				AtualizaTotaisPedido();
			}
		}

		/// <summary>
		/// For a grade product, this acts only when the order holds any entry of that grade.
		/// Answering yes removes the whole grade; answering no opens the grade dialog to edit
		/// single entries. For a non-grade product, it acts only when the item is non-empty and the
		/// user confirms. Each path that changes the order reloads _item from the selected row,
		/// because the previous object was removed or changed.
		/// </summary>
		internal static void Excluir()
		{
			//Selecionado
			if(!_GRIDPROD.Selected)
			{
				Ldx_MBox.Alerta("Selecione um Produto!");
				return;
			}
			if(_item.Grade.Produto.IsGrade)
			{
				if(_pedido.ExisteProdutoGrade(_item.Grade.Produto))
				{
					if(Ldx_MBox.Confirma("Deseja remover toda a grade do Produto selecionado?"))
					{
						if(_pedido.ExcluirGrade(_item.Grade.Produto))
						{
							AtualizaGrid(0);
							AtualizaTotaisPedido();
							// Fetches the row's item again so the panel shows the state after
							// removal.
							_item				= _pedido.GetItem(new Grade(_GRIDPROD.FieldByName("CDGRAD").AsString, new Produto(_GRIDPROD.FieldByName("CDPROD").AsString)));
							SetInformacaoProduto(_item);
						}
					}
					else
					{
						if(Class_Fo_PedidoItemGrade.Form == null)
							Class_Fo_PedidoItemGrade.Form = new Fo_PedidoItemGrade();
						Class_Fo_PedidoItemGrade.IniciaForm(_pedido, _item.Grade.Produto);
						Ldx_Dialogs.ShowDialog(Class_Fo_PedidoItemGrade.Form, _form);
						int quant			= _pedido.QuantidadeTotalProdutoGrade(_item.Grade.Produto);
						AtualizaGrid(quant);
						AtualizaTotaisPedido();
						_item				= _pedido.GetItem(new Grade(_GRIDPROD.FieldByName("CDGRAD").AsString, new Produto(_GRIDPROD.FieldByName("CDPROD").AsString)));
						SetInformacaoProduto(_item);
					}
				}
			}
			else if(!_item.IsEmpty)
			{
				//Confirma
				if(!Ldx_MBox.Confirma("Tem certeza que deseja excluir este item do pedido?"))
					return;
				if(_item.Excluir())
				{
					AtualizaGrid(0);
					AtualizaTotaisPedido();
					_item					= _pedido.GetItem(new Grade(_GRIDPROD.FieldByName("CDGRAD").AsString, new Produto(_GRIDPROD.FieldByName("CDPROD").AsString)));
					SetInformacaoProduto(_item);
				}
			}
		}

		/// <summary>
		/// Blocks closing when any item lacks a price, and replaces the grid with those products. A
		/// negative credit balance means the limit is exceeded. It blocks unless
		/// VendasLimiteCredito is set, and then it asks the user to confirm.
		/// </summary>
		internal static bool ValidaFechamento()
		{
			//Itens Sem Preco
			if(_pedido.ExisteProdutosSemPreco())
			{
				Ldx_MBox.Alerta("Existem produtos sem preço de venda!");
				ListaProdutosSemPreco();
				return false;
			}
			//Saldo Credito
			decimal saldo		= _pedido.Cliente.ValorLimiteCreditoCalculado();
			if(saldo < 0)
			{
				if(!GlobalVars.Usuario.Perfil.Parametro.VendasLimiteCredito)
				{
					Ldx_MBox.Alerta("Cliente com limite de crédito excedido em " + new Ldx_Object(saldo).DecimalFormatCurrency(2).AsString + " reais. Venda não permitida!");
					return false;
				}
				else if(!Ldx_MBox.Confirma("Cliente com limite de crédito excedido em " + new Ldx_Object(saldo).DecimalFormatCurrency(2).AsString + " reais. Deseja realmente fechar o pedido?"))
					return false;
			}
			return true;
		}

		/// <summary>
		/// The return value tells whether the screen may close. With no sold items, it offers to
		/// delete the order and returns true only if that was confirmed and Remover succeeded.
		/// Otherwise it validates, shows the summary, confirms and closes the order. Once
		/// _pedido.Fechar succeeds it returns true, even if transmission is skipped or fails.
		/// </summary>
		internal static bool Fechar()
		{
			//Sem itens 
			if(!_pedido.ExisteItensVendidos())
			{
				if(Ldx_MBox.Confirma("Não existe item no pedido!\n\nDeseja Excluir o Pedido?") && _pedido.Remover())
					return true;
				return false;
			}
			else
			{
				//Valida
				if(!ValidaFechamento())
					return false;
				//Resumo
				Resumo();
				//Grava
				if(!Ldx_MBox.Confirma("Deseja realmente fechar o pedido?"))
					return false;
				if(_pedido.Fechar())
				{
					//Retransmissao
					if(GlobalVars.Usuario.Perfil.Parametro.TrasmissaoPedidoAPedido)
					{
						bool ok		= true;
						Descarga d	= new Descarga();
						// With per-order transmission on, an existing pending descarga file with a
						// non-empty Descarga must be sent first. If the user declines or sending
						// fails, ok is false and the method returns without sending, but the order
						// stays closed.
						if(Ldx_File.Existe(@"\landix\datexp\87654321.zfx") && !d.IsEmpty)
						{
							if(Ldx_MBox.Confirma("Existe arquivo de descarga para ser enviado e processado.\n\nEste pedido somente poderá ser enviado para processamento se não haver pendência de envio de descarga.\n\nDeseja enviar arquivo agora?"))
								ok = Class_Fo_Home.EnviaDescargaDiaria(_form);
							else
								ok = false;
						}
						if(!ok)
							return true;
						if(Ldx_MBox.Confirma("Deseja enviar pedido para processamento agora?"))
						{
							//Descarrega
							if(!_pedido.DescarregarPedido())
								Ldx_MBox.Erro("Erro ao gerar arquivo de descarga de pedido!");
							//Envia
							else
								Class_Fo_Home.EnviaDescargaDiaria(_form);
						}
					}
					//Bye
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns true only when the user confirms and the order is removed.
		/// </summary>
		internal static bool Remover()
		{
			if(Ldx_MBox.Confirma("Deseja remover pedido '" + _pedido.Codigo + "' para o cliente '" + _pedido.Cliente.RazaoSocial + "'?"))
			{
				if(_pedido.Remover())
					return true;
			}
			return false;
		}

		#endregion

		#region Eventos

		/// <summary>
		/// Sets the quantity, then redisplays the price and subtotal that the item derives from it.
		/// The lock stops handlers from firing again while these fields are rewritten.
		/// </summary>
		internal static void QuantidadeChange()
		{
			if(_lockchange)
				return;
			_lockchange			= true;
			_item.Quantidade	= Convert.ToInt32(_form.nud_qtd.Value);
			_form.txt_venda.Text		= new Ldx_Object(_item.ValorVenda).DecimalFormat(2).AsString;
			_form.lbl_sub.Text			= new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
			_lockchange			= false;
		}

		/// <summary>
		/// Blank text counts as 0. Setting ValorVenda makes the item derive Desconto and SubTotal,
		/// which are shown back. The finally block releases the lock even if Convert.ToDecimal
		/// throws on bad text, so later events aren't ignored for good.
		/// </summary>
		internal static void KeyUPVenda()
		{
			if(_lockchange)
				return;
			_lockchange					= true;
			try
			{
				decimal venda				= _form.txt_venda.Text.Trim().Length <= 0 ? 0 : Convert.ToDecimal(_form.txt_venda.Text.Trim());
				_item.ValorVenda			= venda;
				_form.txt_desc.Text			= new Ldx_Object(_item.Desconto).DecimalFormat(2).AsString;
				_form.lbl_sub.Text			= new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
			}
			finally
			{
				_lockchange					= false;
			}
		}

		/// <summary>
		/// Mirror of KeyUPVenda: the typed discount drives the displayed price and subtotal.
		/// </summary>
		internal static void KeyUPDesc()
		{
			if(_lockchange)
				return;
			_lockchange						= true;
			try
			{
				decimal desc					= _form.txt_desc.Text.Trim().Length <= 0 ? 0 : Convert.ToDecimal(_form.txt_desc.Text.Trim());
				_item.Desconto					= desc;
				_form.txt_venda.Text			= new Ldx_Object(_item.ValorVenda).DecimalFormat(2).AsString;
				_form.lbl_sub.Text				= new Ldx_Object(_item.SubTotal).DecimalFormatCurrency(2).AsString;
			}
			finally
			{
				_lockchange						= false;
			}
		}

		/// <summary>
		/// Reuses one dialog instance but initialises it again each time with the order's client.
		/// </summary>
		internal static void HistoricoVendas()
		{
			//Form
			if(Class_Fo_ConsultaCliente.Form == null)
				Class_Fo_ConsultaCliente.Form		= new Fo_ConsultaCliente();
			Class_Fo_ConsultaCliente.IniciaForm(_pedido.Cliente, TPCONSMOD.HISTORICO);
			Ldx_Dialogs.ShowDialog(Class_Fo_ConsultaCliente.Form, _form);
		}

		/// <summary>
		/// Refuses with a warning when the order has no sold items. Unlike the other dialogs, it
		/// builds a new summary form on every call, with the wait cursor shown during construction.
		/// Fechar calls it just before its final confirmation.
		/// </summary>
		internal static void Resumo()
		{
			//Conta Itens
			if(!_pedido.ExisteItensVendidos())
			{
				Ldx_MBox.Alerta("Negociação sem itens inseridos!");
				return;
			}
			//Exibe Form
			Ldx_Cursor.Show();
			Class_Fo_PedidoResumo.Form						= new Fo_PedidoResumo();
			Ldx_Cursor.Hide();
			Class_Fo_PedidoResumo.IniciaForm(_pedido);
			Ldx_Dialogs.ShowDialog(Class_Fo_PedidoResumo.Form, _form);
		}

		/// <summary>
		/// Returns true when the header dialog ends with OK. Then _lastrow is reset, so the current
		/// row's item is fetched again from the order and redisplayed, and the totals are
		/// refreshed.
		/// </summary>
		internal static bool CabecalhoPedido(bool _fechamento)
		{
			//Dialogo
			if(Class_Fo_PedidoCabecalho.Form == null)
				Class_Fo_PedidoCabecalho.Form		= new Fo_PedidoCabecalho();
			Class_Fo_PedidoCabecalho.IniciaForm(_pedido, _fechamento);
			if(Ldx_Dialogs.ShowDialog(Class_Fo_PedidoCabecalho.Form, _form) == System.Windows.Forms.DialogResult.OK)
			{
				_lastrow						= -1;
				ChangeGridProdutos();
				AtualizaTotaisPedido();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Needs a selected row and a loaded item before it opens the detail dialog.
		/// </summary>
		internal static void Detalhe()
		{
			//Conta
			if(!_GRIDPROD.Selected || _item == null)
			{
				Ldx_MBox.Alerta("Selecione um Produto!");
				return;
			}
			//Dialogo
			if(Class_Fo_ProdutoDetalhe.Form == null)
				Class_Fo_ProdutoDetalhe.Form						= new Fo_ProdutoDetalhe();
			Class_Fo_ProdutoDetalhe.IniciaForm(_item);
			Ldx_Dialogs.ShowDialog(Class_Fo_ProdutoDetalhe.Form, _form);
		}

		/// <summary>
		/// Tells the user and stops when the client has no earlier sales of the product; otherwise
		/// it opens the earlier-sales dialog.
		/// </summary>
		internal static void HistoricoVendasProduto()
		{
			//Conta
			if(!_GRIDPROD.Selected || _item == null)
			{
				Ldx_MBox.Alerta("Selecione um Produto!");
				return;
			}
			//Existe vendas anteriores
			if(!_pedido.Cliente.ExisteVendaProdutosAnteriores(_item.Grade.Produto))
			{
				Ldx_MBox.Informa("Não existe vendas anteriores do Produto '" + _item.Grade.Produto.Descricao + "'!");
				return;
			}
			//Dialogo
			if(Class_Fo_VendasAnteriores.Form == null)
				Class_Fo_VendasAnteriores.Form						= new Fo_VendaAnteriores();
			Class_Fo_VendasAnteriores.IniciaForm(_item.Grade.Produto, _pedido.Cliente);
			Ldx_Dialogs.ShowDialog(Class_Fo_VendasAnteriores.Form, _form);
		}

		#region Busca

		/// <summary>
		/// Fills the grid with only the products that lack a price, using the same columns and
		/// settings as ItensParaAbertura and BuscaProdutos. _lastrow is reset first, so the first
		/// row's item loads even if its index matches the old one.
		/// </summary>
		internal static void ListaProdutosSemPreco()
		{
			_lastrow												= -1;
			//Cria Produtos
			if(_DTPROD != null)
				_DTPROD.Dispose();
			_DTPROD													= _pedido.SelecionaProdutos(BuscasProdutos.SEMPRECO, "", "");
			//Prepara Grid
			if(_GRIDPROD != null)
				_GRIDPROD.Dispose();
			_GRIDPROD												= new Ldx_DataGrid(_form.dtg_produtos, _DTPROD);
			_GRIDPROD.AddCollumn("Qtde.",		"QTDVND",	15, HorizontalAlignment.Right);
			_GRIDPROD.AddCollumn("Produto",	"DSITEM",	120);
			_GRIDPROD.PaintGrid										= true;
			_GRIDPROD.FullRowSelect									= true;
			_GRIDPROD.InvertSelectColor								= true;
			// Hooks up the row-coloring callback before the data is linked.
			_GRIDPROD.LdxDrawProcedure								= new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
			_GRIDPROD.LinkDataSet();
			//Copula controles
			ChangeGridProdutos();
		}

		/// <summary>
		/// Loads the ABERTURA product list; IniciaForm calls it only for orders whose operation
		/// type is "V".
		/// </summary>
		internal static void ItensParaAbertura()
		{
			_lastrow												= -1;
			//Cria Produtos
			if(_DTPROD != null)
				_DTPROD.Dispose();
			_DTPROD												= _pedido.SelecionaProdutos(BuscasProdutos.ABERTURA, "", "");
			//Prepara Grid
			if(_GRIDPROD != null)
				_GRIDPROD.Dispose();
			_GRIDPROD											= new Ldx_DataGrid(_form.dtg_produtos, _DTPROD);
			_GRIDPROD.AddCollumn("Qtde.",	"QTDVND",	15, HorizontalAlignment.Right);
			_GRIDPROD.AddCollumn("Produto",	"DSITEM",	120);
			_GRIDPROD.PaintGrid										= true;
			_GRIDPROD.FullRowSelect									= true;
			_GRIDPROD.InvertSelectColor								= true;
			_GRIDPROD.LdxDrawProcedure								= new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
			_GRIDPROD.LinkDataSet();
			//Copula controles
			ChangeGridProdutos();
		}

		/// <summary>
		/// The grid is replaced only when the search dialog returns OK. DefaultView.ToTable copies
		/// just the rows visible in the result's view into a new table, so the grid doesn't share
		/// the dialog's data. _lastrow is reset even on cancel.
		/// </summary>
		internal static void BuscaProdutos()
		{
			_lastrow												= -1;
			//Dialogo
			if(Class_Fo_BuscaProduto.Form == null)
				Class_Fo_BuscaProduto.Form							= new Fo_BuscaProdutos();
			Class_Fo_BuscaProduto.IniciaForm(_pedido);
			if(Ldx_Dialogs.ShowDialog(Class_Fo_BuscaProduto.Form, _form) == DialogResult.OK)
			{
				//Cria Produtos
				if(_DTPROD != null)
					_DTPROD.Dispose();
				_DTPROD											= new Ldx_DbDataTable(Class_Fo_BuscaProduto.DataSetRetorno.DataSource.DefaultView.ToTable());
				//Prepara Grid
				if(_GRIDPROD != null)
					_GRIDPROD.Dispose();
				_GRIDPROD										= new Ldx_DataGrid(_form.dtg_produtos, _DTPROD);
				_GRIDPROD.AddCollumn("Qtde.",	"QTDVND",	15, HorizontalAlignment.Right);
				_GRIDPROD.AddCollumn("Produto",	"DSITEM",	120);
				_GRIDPROD.PaintGrid								= true;
				_GRIDPROD.FullRowSelect							= true;
				_GRIDPROD.InvertSelectColor						= true;
				_GRIDPROD.LdxDrawProcedure						= new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
				_GRIDPROD.LinkDataSet();
				//Copula controles
				ChangeGridProdutos();
			}
		}

		#endregion

		/// <summary>
		/// Reloads only when the row index differs from _lastrow. It syncs the grid before reading
		/// CDGRAD and CDPROD. With no selection, it loads the item for an empty Grade, which
		/// SetInformacaoProduto shows as dashes.
		/// </summary>
		internal static void ChangeGridProdutos()
		{
			if(_lockchange)
				return;
			//Se linha alterada
			if(_lastrow	!= _GRIDPROD.CurrentRowIndex)
			{
				//Pedido Item
				if(_GRIDPROD.Selected)
				{
					_GRIDPROD.Sync();
					_item						= _pedido.GetItem(new Grade(_GRIDPROD.FieldByName("CDGRAD").AsString, new Produto(_GRIDPROD.FieldByName("CDPROD").AsString)));
				}
				else
					_item						= _pedido.GetItem(new Grade());
				//Copula
				SetInformacaoProduto(_item);
				_lastrow						= _GRIDPROD.CurrentRowIndex;
			}
		}

		#endregion

		/// <summary>
		/// Locks handlers while the toolbar, table and grid are disposed, and drops the order.
		/// _form, _item, _inp and _log are kept, so IniciaForm must run again before any other
		/// member is used.
		/// </summary>
		public static void DestroyCloseForm()
		{
			_lockchange			= true;
			if(_pedido != null)
				_pedido			= null;
			if(_toolbar != null)
				_toolbar.Dispose();
			_toolbar			= null;
			if(_DTPROD != null)
				_DTPROD.Dispose();
			_DTPROD				= null;
			if(_GRIDPROD != null)
				_GRIDPROD.Dispose();
			_GRIDPROD			= null;
			_lockchange			= false;
		}
		
	}
}
