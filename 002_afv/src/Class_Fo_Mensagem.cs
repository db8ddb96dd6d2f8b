/*
 * Runs the message screen through one static holder that keeps the form, toolbar, message table,
 * grid, row images, rights and log shared by every method. StartMensagem and
 * StartMensagemNescessario create the form if needed, call IniciaForm and show it as a dialog.
 * IniciaForm loads the images, purges expired messages, builds the mailbox tree and fills the grid
 * with the inbox. Tree selection, viewing and inclusion then reload the grid through
 * ListaMensagens, and the grid's draw callbacks read each row from the shared table to pick fonts
 * and icons. DestroyCloseForm releases the shared resources, and SincronizarMensagem runs a
 * message transmission on its own.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Landix;

namespace afv
{
    public static class Class_Fo_Mensagem 
	{
		/// <summary>
		/// Form instance shared by every method; the Start methods create it only when null and
		/// then reuse it, so it must be set before IniciaForm or RefreshMensagem runs.
		/// </summary>
		private static Fo_Mensagem _form;
		public static Fo_Mensagem Form 
		{
			get { return _form; }
			set { _form = value; }
		}


		/* VARIAVEIS PARA CONTROLE DA TELA */
		private static Ldx_ToolBar				_toolbar;
		private static Ldx_DbDataTable			_DTMSG;
		private static Ldx_DataGrid				_GRIDMSG;
		private static Usuario					_usuario;
		private static Modulo					_modulo;
		private static Cliente					_cliente;
		private static Image					_imgread;
		private static Image					_imgnread;
		private static Image					_imganexo;
		private static Log						_log;
		private static Direitos					_direito;

		/// <summary>
		/// While true, ChangeCaixaTreeView returns at once, so code can move the tree selection
		/// without a reload; it starts true so nothing reloads before IniciaForm has loaded the
		/// grid.
		/// </summary>
		private static bool						_lockchange = true;
		
		#region //Métodos da Tela de Visualização de Mensagens.
		/// <summary>
		/// Builds a root labelled with the user's description (Tag -1) holding Entrada (Tag 0) then
		/// Caixa de Saída (Tag 1); other methods reach these by position, Nodes[0].Nodes[0] and
		/// Nodes[0].Nodes[1], and ChangeCaixaTreeView by the tag "1", so order and tags must stay
		/// as they are.
		/// </summary>
		private static void CriaListViewMensagens() 
		{
			Form.tvw_mensagem.BeginUpdate();
			Form.tvw_mensagem.Nodes.Clear();

			TreeNode Entrada_Pai	= new TreeNode(_usuario.Descricao);
			Entrada_Pai.Tag			= -1;
			Form.tvw_mensagem.Nodes.Add(Entrada_Pai);

			TreeNode Entrada		= new TreeNode("Entrada");
			Entrada.Tag				= 0;
			Form.tvw_mensagem.Nodes[0].Nodes.Add(Entrada);

			TreeNode CaixadaSaida	= new TreeNode("Caixa de Saída");
			CaixadaSaida.Tag		= 1;
			Form.tvw_mensagem.Nodes[0].Nodes.Add(CaixadaSaida);

			Form.tvw_mensagem.ExpandAll();
			Form.tvw_mensagem.EndUpdate();
		}
		private static void AtualizaListViewMensagens() 
		{
			// Counts rows of the currently loaded table whose LIDA is '0'; for example 3 such rows
			// give the label "Entrada (3)", while a null or empty result keeps the plain label.
			object _brcount = _DTMSG.Compute("COUNT(LIDA)","LIDA = '0'");
			if ((_brcount != null) && (_brcount.ToString() != "")) 
			{
				Form.tvw_mensagem.Nodes[0].Nodes[0].Text = "Entrada ("+_brcount.ToString()+")";
            }
            else 
            {
				Form.tvw_mensagem.Nodes[0].Nodes[0].Text = "Entrada";
            }
		}
		/// <summary>
		/// Rights and log always use GlobalVars.Usuario, while the grid query and tree root use the
		/// usuario argument; _usuario must be assigned before CriaListViewMensagens, which reads
		/// its description.
		/// </summary>
		public static void IniciaForm( Usuario usuario, Modulo modulo, Cliente cliente ) 
		{
            Ldx_Cursor.Show();

			_direito = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.MENSAGEM));
			_log     = new Log(new Modulo(Modulo.TPModulos.MENSAGEM), GlobalVars.Usuario);
			_log.GravaLog(Modulo.TPAcao.EXECUTAR);

			if (_toolbar != null)
				_toolbar.Dispose();

			_toolbar = new Ldx_ToolBar(Form, Form.pnl_cabecalho);
			_toolbar.MensagemVisible = false;
			_toolbar.AdicionaToolBar();

			// Each missing image file falls back to a blank 12x12 bitmap, so the grid's image
			// columns always receive an Image.
			if (Ldx_File.Existe(GlobalVars.img_msgread_12X12))
				_imgread = new Bitmap(GlobalVars.img_msgread_12X12);
			else
				_imgread = new Bitmap(12,12); /* imagem transparente por default */

			if (Ldx_File.Existe(GlobalVars.img_msgnread_12X12))
				_imgnread = new Bitmap(GlobalVars.img_msgnread_12X12);
			else
				_imgnread = new Bitmap(12,12); /* imagem transparente por default */

			if (Ldx_File.Existe(GlobalVars.img_clipmsg_16X16))
				_imganexo = new Bitmap(GlobalVars.img_clipmsg_16X16);
			else
				_imganexo = new Bitmap(12,12); /* imagem transparente por default */
			
			// CHECA MENSAGENS EXPIRADAS E REMOVE OS REGISTROS DO BANCO DE DADOS...
			Mensagem.RemoveMensagensExpiradas();
			
			/* PARAMETROS RECEBIDOS */
			_usuario = usuario;
			_modulo  = modulo;
			_cliente = cliente;

			/* CONSTROI O LIST VIEW CATEGORIA DE CAIXA */
			_lockchange = true;
			CriaListViewMensagens();
			// The inbox is selected while the lock is on, and ListaMensagens then loads it
			// explicitly.
			Form.tvw_mensagem.SelectedNode = Form.tvw_mensagem.Nodes[0].Nodes[0];
			Form.tvw_mensagem.SelectedNode.EnsureVisible();
			Form.tvw_mensagem.ExpandAll();

			/* CONSTROI O DATAGRID COM AS MENSAGENS E INICIA DA POSSIÇÃO DA ENTRADA */
			ListaMensagens(FTCAIXA.ENTRADA); 
			_lockchange = false;

			/* REFRESH DOS CONTADORES */
			AtualizaListViewMensagens(); 

			/* LOCALIZA MENSAGEM PARA O CLIENTE INFORMADO */
			if (_cliente != null) 
			{
				// With a client given, moves the grid to the first of that client's messages that
				// Locate finds in the loaded rows; messages not in the grid are skipped.
				MensagemCliente _msgcli = new MensagemCliente();
				List<Mensagem> _mensagens = _msgcli.MensagensCliente(_cliente);
				foreach (Mensagem _mensagem in _mensagens) 
				{
					if (_GRIDMSG.Locate("CDMSG = '" + _mensagem.Codigo + "'"))
						break;
				}
			}
			Ldx_Cursor.Hide();
		}
		/// <summary>
		/// Reloads only the inbox and counter, reusing the tree and images built by IniciaForm,
		/// which must have run first.
		/// </summary>
		internal static void RefreshMensagem()
		{
            Ldx_Cursor.Show();

			/* CONSTROI O LIST VIEW CATEGORIA DE CAIXA */
			_lockchange = true;
			Form.tvw_mensagem.SelectedNode = Form.tvw_mensagem.Nodes[0].Nodes[0];
			Form.tvw_mensagem.SelectedNode.EnsureVisible();

			/* CONSTROI O DATAGRID COM AS MENSAGENS E INICIA DA POSSIÇÃO DA ENTRADA */
			ListaMensagens(FTCAIXA.ENTRADA); 
			_lockchange = false;

			/* REFRESH DOS CONTADORES */
			AtualizaListViewMensagens();

			Ldx_Cursor.Hide();
		}
		/// <summary>
		/// Only the node tagged "1" selects the outbox; the root (-1) and inbox (0) both load the
		/// inbox.
		/// </summary>
		public static void ChangeCaixaTreeView()
		{
			FTCAIXA _tpcaixa = FTCAIXA.ENTRADA;
			if (_lockchange) 
				return;
			
			if (Form.tvw_mensagem.SelectedNode == null)
				return;

			if (Form.tvw_mensagem.SelectedNode.Tag.ToString() == "1")
				_tpcaixa = FTCAIXA.SAIDA;

			ListaMensagens(_tpcaixa);
		}
		/// <summary>
		/// Each call disposes and replaces both the table and the grid, so any reference to the
		/// previous grid or table is no longer valid afterwards.
		/// </summary>
		private static void ListaMensagens( FTCAIXA _ftcaixa )
		{
			/* BUSCA AS MENSAGENS DE ACORDO COM OS PARAMETROS RECEBIDOS */
			if (_DTMSG != null)
				_DTMSG.Dispose();
			_DTMSG = _usuario.SelecionaMensagens(_modulo, _cliente, _ftcaixa);

			if (_GRIDMSG != null)
				_GRIDMSG.Dispose();
			_GRIDMSG = new Ldx_DataGrid(Form.dtg_mensagem, _DTMSG);
			// Column order is read, attachment, sender or recipient, date, subject; the third
			// column follows the box being listed.
			_GRIDMSG.AddCollumnImage("", "LIDA",  8, HorizontalAlignment.Center, _imgnread);
			_GRIDMSG.AddCollumnImage("", "ANEXO", 8, HorizontalAlignment.Center, _imganexo);
			if (_ftcaixa == FTCAIXA.ENTRADA)
				_GRIDMSG.AddCollumn("De", "DE", 50);
			else
				_GRIDMSG.AddCollumn("Para", "PARA", 50);
			_GRIDMSG.AddCollumn("Data", "DTMSG",  30, "01/01/1970", Ldx_System.DateFormat, HorizontalAlignment.Center);
			_GRIDMSG.AddCollumn("Assunto", "DSASST", 150);

			_GRIDMSG.FullRowSelect = true;
			_GRIDMSG.InvertSelectColor = true;
			// Both draw callbacks are attached before LinkDataSet so the first paint already uses
			// them.
			_GRIDMSG.LdxDrawProcedureImagem = new Ldx_DataGrid.Ldx_DataGridDrawRowsImage(Ldx_DataGridDrawRowsImage);
            _GRIDMSG.LdxDrawProcedure = new Ldx_DataGrid.Ldx_DataGridDrawRows(Ldx_DataGridDrawRows);
			_GRIDMSG.LinkDataSet();
		}
		public static void Ldx_DataGridDrawRows(string _colname, int _row, ref Brush BackColorCell, ref Brush ForeColorCell, ref Font _font)
		{
			// Moves the shared table's cursor to the painted row; this relies on table row indexes
			// matching grid rows.
			_DTMSG.Position = _row;

			/* MENSAGEM NÃO LIDA... */
			if (_DTMSG.FieldByName("LIDA").AsString == "0")
				_font = new Font(_font.Name, _font.Size, _font.Style | FontStyle.Bold);
		}

		/// <summary>
		/// LIDA '0' shows the unread icon, any other value the read icon; ANEXO other than '0'
		/// shows the clip, else a new blank bitmap; other columns keep the image passed in.
		/// </summary>
		public static void Ldx_DataGridDrawRowsImage
			(
			 string _colname, int _row, ref Brush BackColorCell, ref Brush ForeColorCell, ref Font _font, ref Image _image
			)
		{
			_DTMSG.Position = _row;
			if (_colname == "LIDA") 
			{
				if (_DTMSG.FieldByName(_colname).AsString != "0")
					_image = _imgread;
                else
					_image = _imgnread;
				return;
			}
			if (_colname == "ANEXO") 
			{
				if (_DTMSG.FieldByName(_colname).AsString != "0")
					_image = _imganexo;
                else
					_image = new Bitmap(12,12);
				return;
			}
		}

		#endregion //FIM MÉTODOS DA TELA DE VIZUALIZAÇÃO.

		
		#region //Métodos Comunicação.

		/// <summary>
		/// Opens the screen only when the user may view messages and has unread ones for this
		/// module and client; it returns true on every path and also replaces the shared _direito.
		/// </summary>
		public static bool StartMensagemNescessario(Form _form, Modulo modulo, Cliente cliente)
		{
            Ldx_Cursor.Show();
            _direito = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.MENSAGEM));

            /* VERIFICA SE A MENSAGEM DEVE SER EXIBIDAS SE NÃO EXISTE MENSAGENS PARA O MODULO NÃO CHAMA A TELA  */
            if (_direito.View && GlobalVars.Usuario.ExisteMensagemNLidas(modulo, cliente))
            {
                if (Form == null)
                    Form = new Fo_Mensagem();
				IniciaForm(GlobalVars.Usuario, modulo, cliente);
                // The busy cursor is hidden before the modal dialog blocks, and hidden again after
                // it closes or when nothing is shown.
                Ldx_Cursor.Hide();
                Ldx_Dialogs.ShowDialog(Form, _form);
			}
			Ldx_Cursor.Hide();
			return true;
		}


		/// <summary>
		/// Unlike StartMensagemNescessario, opens whenever the view right exists, with or without
		/// unread messages, and returns true on every path.
		/// </summary>
		public static bool StartMensagem(Form _form, Modulo modulo, Cliente cliente)
		{
			Direitos _direitoacesso = new Direitos(GlobalVars.Usuario.Perfil, new Modulo(Modulo.TPModulos.MENSAGEM));
			if (_direitoacesso.View)
			{
                if (Form == null)
                    Form = new Fo_Mensagem();
				IniciaForm(GlobalVars.Usuario, modulo, cliente);
                Ldx_Dialogs.ShowDialog(Form, _form);
			}
			return true;
        }

		public static void VisualizarMensagem() 
		{
			if (_GRIDMSG == null)
				return;
			if (!_GRIDMSG.Selected) 
			{
				Ldx_MBox.Alerta("Selecione uma mensagem para visualização!");
				return;
			}

			// Sync aligns the table with the grid selection so CDMSG is read from the highlighted
			// row.
			_GRIDMSG.Sync();
			Mensagem _mensagem = new Mensagem(_GRIDMSG.FieldByName("CDMSG").AsString);
			if (_mensagem.IsEmpty) 
			{
				Ldx_MBox.Erro("Não foi possivel recuperar dados da mensagem selecionada!");
				return;
			}

			if (Class_Fo_MensagemVisualizar.Form == null)
				Class_Fo_MensagemVisualizar.Form = new Fo_MensagemVisualizar();

			Class_Fo_MensagemVisualizar.IniciaForm(_mensagem);
			DialogResult _result = Ldx_Dialogs.ShowDialog(Class_Fo_MensagemVisualizar.Form, _form);
			// Only an OK result marks the row read, posts it, refreshes the inbox counter and logs
			// the code; any other result leaves the row unchanged.
			if (_result == DialogResult.OK) 
			{
				_GRIDMSG.Edit();
				_GRIDMSG.FieldByName("LIDA").AsString = "1";
				_GRIDMSG.Post();
				AtualizaListViewMensagens();
				_log.GravaLogComplementar(Modulo.TPAcao.EXECUTAR, "[VISUALIZAÇÃO DE MENSAGEM CODIGO: " + _mensagem.Codigo + "] ");
			}
		}

		/// <summary>
		/// Relies on _direito set by IniciaForm or a Start method; without the INCLUIR right it
		/// returns after ValidaAcaoModulo has shown its alert.
		/// </summary>
		public static void IncluirMensagem() 
		{
			if (!_direito.ValidaAcaoModulo(Modulo.TPAcao.INCLUIR)) 
				return;

			Mensagem _mensagem = new Mensagem();
			// The code is taken from the generator before the dialog opens, so the include form
			// already receives it.
			_mensagem.Codigo  = new Generator("INC_TMVSMSG").NextVal().ToString();
			_mensagem.Usuario = _usuario;

			if (Class_Fo_MensagemIncluir.Form == null)
				Class_Fo_MensagemIncluir.Form = new Fo_MensagemIncluir();
			Class_Fo_MensagemIncluir.IniciaForm(_mensagem);
			DialogResult _result = Ldx_Dialogs.ShowDialog(Class_Fo_MensagemIncluir.Form, _form);
			// After an OK, the outbox node is selected under the lock and the outbox is reloaded
			// so the new message is listed.
			if (_result == DialogResult.OK) 
			{
				FTCAIXA _ftcaixa = FTCAIXA.SAIDA;

				/* CONSTROI O LIST VIEW CATEGORIA DE CAIXA */
				_lockchange = true;
				Form.tvw_mensagem.SelectedNode = Form.tvw_mensagem.Nodes[0].Nodes[1];
				Form.tvw_mensagem.SelectedNode.EnsureVisible();
				_lockchange = false;

				ListaMensagens(_ftcaixa);
				_log.GravaLogComplementar(Modulo.TPAcao.INCLUIR, "[INCLUSÃO DE MENSAGEM CODIGO: " + _mensagem.Codigo + "] ");
			}
		}

		/// <summary>
		/// Returns false without transmitting when the system load check fails or
		/// VerificaDataHoraAlterada reports a change.
		/// </summary>
		internal static bool SincronizarMensagem(Form _parent, TPSYNCMSG syncmsg )
		{
			if (!GlobalVars.ValidaCargaSistema())
				return false;

			if (Ldx_System.VerificaDataHoraAlterada(false, false))
				return false;

			Conexao _conexao = new Conexao();
			if (!_conexao.Configurada()) 
			{
				Ldx_MBox.Alerta("Configuração da trasmissão não foi realizada.");
				if (!Class_Fo_Home.ConfigurarConexao(_parent))
					return false;
				// Recreated so the connection settings saved by ConfigurarConexao are read.
				_conexao = new Conexao();
			}

			LmmcMensagem _mensagem = new LmmcMensagem(_conexao, syncmsg);

			// A new gauge form is built for every run and is closed and disposed after Execute
			// returns.
			Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();
			Class_Fo_GaugeTransmissao.IniciaForm(_mensagem, "Mensagem");
			Class_Fo_GaugeTransmissao.Form.Show();

			bool _result = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario);
			
            Class_Fo_GaugeTransmissao.Form.Close();
            Class_Fo_GaugeTransmissao.Form.Dispose();

			/* CARGA DOS PACOTES DE DADOS - SE FOR OK */
			if (_result) 
			{
				// Only a successful transmission loads the received envelope headers into the
				// database.
				Envelope _envelope = new Envelope();
                _envelope.HeaderToDataBase("\\landix\\datenv\\");
            }
			return _result;
		}

		#endregion

		public static void DestroyCloseForm() 
		{
			if (_toolbar != null)
				_toolbar.Dispose();
			// Fields are set to null after disposal so a later IniciaForm or ListaMensagens does
			// not dispose them again; Form, _log and _direito are kept.
			_toolbar = null;

			if (_DTMSG != null)
				_DTMSG.Dispose();
			_DTMSG = null;

			if (_GRIDMSG != null)
				_GRIDMSG.Dispose();
			_GRIDMSG = null;

			if (_imgread != null)
				_imgread.Dispose();
			_imgread = null;

			if (_imgnread != null)
				_imgnread.Dispose();
			_imgnread = null;

			if (_imganexo != null)
				_imganexo.Dispose();
			_imganexo = null;
		}
	}
}
