/*
 * Lets the user link clients to a message. The message's clients are loaded into a table with an
 * extra 0/1 CKECK column. Rows for clients already linked to the message are marked, and the table
 * is shown in a grid with a checkbox column. Gravar rebuilds the message's client list in memory
 * from the checked rows. IniciaForm(mensagem) needs Form set, and DestroyCloseForm releases the
 * toolbar, table and grid.
 */
using System.Landix;

namespace afv
{
	public static class Class_Fo_MensagemSobre
	{
		#region Attributes
		
		private static Fo_MensagemSobre _form = null;
		private static Ldx_ToolBar _toolbar = null;
		private static Mensagem _mensagem = null;
		private static Ldx_DbDataTable _DTCLI = null;
		private static Ldx_DataGrid _GRIDCLI = null;
		
		#endregion

		#region Form Control
		
		public static Fo_MensagemSobre Form
		{
			get
			{
				return _form;
			}
			set
			{
				_form = value;
			}
		}

		public static void IniciaForm(Mensagem mensagem)
		{
			if(_toolbar!=null)
			{
				_toolbar.Dispose();
			}
			_toolbar = new Ldx_ToolBar(Form,Form.pnl_cabecalho);
			_toolbar.MensagemVisible = false;
			_toolbar.AdicionaToolBar();
			
			_mensagem = mensagem;
			
			CarregaDataSetClientes();
		}
		
		private static void CarregaDataSetClientes()
		{
			if(_DTCLI!=null)
				_DTCLI.Dispose();
			_DTCLI = _mensagem.SelecionaClientes();
			
			// The CKECK column must exist before CheckClientesMensagem writes to it and before the
			// grid binds its checkbox column to it.
			_DTCLI.AddCollumn("CKECK",(Ldx_Enum.DataTypes)2,0);
			
			//Check dos associados a essa mensagem
			CheckClientesMensagem();
			
			// Cria o datagrid com o dataset
			if(_GRIDCLI!=null)
				_GRIDCLI.Dispose();
			// The grid is created only after the flags are set, so it shows the prechecked rows.
			_GRIDCLI = new Ldx_DataGrid(Form.dtg_cliente, _DTCLI);
			
			_GRIDCLI.AddCollumnBool("", "CKECK", 10,false,(Ldx_Enum.DataTypes)2,0,1);
			_GRIDCLI.AddCollumn("Razão","DSRAZ",100);
			
			_GRIDCLI.FullRowSelect = true;
			_GRIDCLI.InvertSelectColor = true;
			_GRIDCLI.LinkDataSet();
			
		}

		private static void CheckClientesMensagem()
		{
			foreach(MensagemCliente mencli in _mensagem.MensagemClientes)
			{
				// Looks up each linked client by CDCL with its quotes escaped. A client missing
				// from the table is skipped without notice.
				if(_DTCLI.Locate("CDCL  = '"+ Generator.EscapaTexto(mencli.Cliente.Codigo) +"'"))
				{
					_DTCLI.Edit();
					_DTCLI.FieldByName("CKECK").AsInteger = 1;
					_DTCLI.Post();
				}
			}
		}
		
		public static void LocateClienteRazao()
		{
			// Prefix match on the typed text, for example "Ab" gives DSRAZ LIKE 'Ab%'.
			_GRIDCLI.Locate("DSRAZ LIKE '"+Generator.EscapaTexto(Form.txt_busca.Text)+"%'");
		}
		
		public static bool Gravar()
		{
			// Clearing the list first means rows left unchecked drop out. Only the in-memory list
			// is changed, and the method always returns true.
			_mensagem.MensagemClientes.Clear();
			
			_DTCLI.First();
			// First goes to the first row and IsEmpty guards the do/while, so an empty table adds
			// nothing. Next returns false past the last row.
			if(!_DTCLI.IsEmpty)
			{
				do 
				{
					
					if(_DTCLI.FieldByName("CKECK").AsInteger==1)
					{
						MensagemCliente mencli = new MensagemCliente();
						mencli.Cliente = new Cliente(_DTCLI.FieldByName("CDCL").AsString);
						mencli.Mensagem = _mensagem;
						
						_mensagem.MensagemClientes.Add(mencli);
					}
				}while(_DTCLI.Next());
			}
			
			return true;
		}
		
		public static void DestroyCloseForm()
		{
			if(_toolbar!= null)
				_toolbar.Dispose();
			_toolbar= null;

			if(_DTCLI!= null)
				_DTCLI.Dispose();
			_DTCLI= null;

			if(_GRIDCLI!= null)
				_GRIDCLI.Dispose();
			_GRIDCLI= null;
		}

		#endregion
		
	}
}
