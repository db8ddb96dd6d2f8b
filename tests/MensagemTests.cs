using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Messages on the loaded route: composing one to the supervisor, reading one the server
	/// delivered and its pop-up. The screens' dialogs are answered by Operador as the user would,
	/// what the user reads on them noted with its message boxes.
	/// </summary>
	[Collection("GlobalVars")]
	public class MensagemTests : RotaCarregada
	{
		private readonly Operador _operador = new Operador();

		public MensagemTests()
		{
			_operador.AoAbrir = f =>
			{
				if (f is Fo_MensagemPara)
				{
					foreach (TreeNode perfil in Class_Fo_MensagemPara.Form.tvw_usuarios.Nodes)
						foreach (TreeNode usuario in perfil.Nodes)
							usuario.Checked = usuario.Text == "MARIA SUPERVISORA";
					Operador.Clica(f, "btn_ok");
				}
				else if (f is Fo_ManterAudioVideo)
					Operador.Clica(f, "btn_anexar");
				else if (f is Fo_MensagemVisualizar)
				{
					_operador.Avisos.Add(Apontado(Class_Fo_MensagemVisualizar.Form.lvw_anexo));
					f.Close();
				}
				else if (f is Fo_Mensagem)
				{
					_operador.Avisos.Add(Class_Fo_Mensagem.Form.tvw_mensagem.Nodes[0].Nodes[0].Text);
					f.Close();
				}
			};
		}

		public override void Dispose()
		{
			using (_operador) base.Dispose();
		}

		/// <summary>The attachment under the user's finger on the list's first row.</summary>
		private static string Apontado(ListView lista)
		{
			ListViewItem item = lista.Items.Count > 0 ? lista.GetItemAt(lista.Width / 2, lista.Items[0].Bounds.Top + 2) : null;
			return item == null ? "" : item.Text;
		}

		/// <summary>What the back office leaves in vendedor's POBOX: a message from the supervisor with a picture.</summary>
		private void EnvelopeDoSupervisor(DateTime vigencia)
		{
			string pobox = Path.Combine(_raiz, "users/vendedor/POBOX");
			Directory.CreateDirectory(pobox);
			string cartaz = Path.Combine(_raiz, "cartaz.jpg");
			System.IO.File.WriteAllBytes(cartaz, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
			string corpo = Path.Combine(_raiz, "$2$corpo.txt");
			System.IO.File.WriteAllText(corpo, "Veja o cartaz.\nNo balcão.\n");
			Envelope envelope = new Envelope(Path.Combine(pobox, "20260101000000000-1.lme"), false);
			envelope.TYPE = TPENVELOP.MENSAGEM;
			envelope.Assunto = "Nova campanha";
			envelope.Vencimento = vigencia;
			envelope.From = "supervisor";
			envelope.To = "vendedor";
			envelope.Slots.Add(new EnvelopeSlot("TO", "1001"));
			envelope.Slots.Add(new EnvelopeSlot("FROM", "1000"));
			envelope.Objs.Add(new EnvelopeObj(corpo, "txt/plain"));
			envelope.Objs.Add(new EnvelopeObj(cartaz, "image/jpeg"));
			Assert.True(envelope.SaveToFile());
			// Fo_Mensagem > Sincronizar > Receber Mensagens.
			Assert.True(new LmmcMensagem(new Conexao(), TPSYNCMSG.RECEBER).Execute(GlobalVars.Usuario, IntPtr.Zero));
			Assert.True(new Envelope().HeaderToDataBase(GlobalVars.PathDatEnv));
		}

		[Fact]
		public void MessageWithAnAttachmentToTheSupervisorStaysUntilSentAndReachesHisPobox()
		{
			CarregaRota();
			// A picture taken with Fo_Midia, in the media folder the attachment screen lists.
			string foto = GlobalVars.PathMidia_AudioVideo + "foto1.jpg";
			System.IO.File.WriteAllBytes(foto, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
			// Fo_Mensagem > Nova Msg., as Class_Fo_Mensagem.IncluirMensagem opens the screen.
			Mensagem mensagem = new Mensagem();
			mensagem.Codigo = new Generator("INC_TMVSMSG").NextVal().ToString();
			mensagem.Usuario = GlobalVars.Usuario;
			// About the route book: the module goes with the message.
			mensagem.MensagemModulos.Add(new MensagemModulo(mensagem, new Modulo(Modulo.TPModulos.LIVRO_ROTA)));
			Class_Fo_MensagemIncluir.Form = new Fo_MensagemIncluir();
			Fo_MensagemIncluir tela = Class_Fo_MensagemIncluir.Form;
			try
			{
				Class_Fo_MensagemIncluir.IniciaForm(mensagem);
				Operador.Clica(tela, "btn_para");
				Assert.Equal("MARIA SUPERVISORA", tela.txt_para.Text.Trim());
				// Menu > Anexar Arquivo > Incluir.
				tela.Menu.MenuItems[0].MenuItems[0].MenuItems[0].PerformClick();
				Assert.Equal("foto1.jpg", Apontado(tela.lvw_anexo));
				tela.txt_assunto.Text = "Pedido urgente";
				tela.txt_mensagem.Text = "Segue a foto.";
				tela.Menu.MenuItems[1].PerformClick();
				Assert.Equal(DialogResult.OK, tela.DialogResult);
				// Only the confirmation asked; no alert.
				Assert.Equal(new string[] { "Deseja realmente gravar Mensagem?" }, _operador.Avisos);
			}
			finally
			{
				tela.Dispose();
				System.IO.File.Delete(foto);
			}

			// Opening the mailbox again a moment later, before the sync, keeps the message written today.
			System.Threading.Thread.Sleep(1000);
			Class_Fo_Mensagem.Form = new Fo_Mensagem();
			Class_Fo_Mensagem.IniciaForm(GlobalVars.Usuario, null, null);
			Class_Fo_Mensagem.Form.Dispose();
			Assert.Equal(1, Conta("TMVSMSG WHERE IDENV = '0' AND DSASST = 'Pedido urgente'"));
			Assert.Equal(1, Conta("TMVSASSMSGARQ WHERE CDFILE = 'foto1.jpg'"));

			Assert.True(new LmmcMensagem(new Conexao(), TPSYNCMSG.ENVIAR).Execute(GlobalVars.Usuario, IntPtr.Zero));
			string[] pobox = Directory.GetFiles(Path.Combine(_raiz, "users/supervisor/POBOX"));
			Assert.Single(pobox);
			// Sent, the message leaves the device.
			Assert.Equal(0, Conta("TMVSMSG"));
			Envelope envelope = new Envelope(pobox[0], true);
			Assert.Equal("Pedido urgente", envelope.Assunto);
			Assert.Equal("foto1.jpg", envelope.Objs[1].FileName);
			// The slots the supervisor's device imports the recipient, the sender and the module from.
			Assert.Equal("TO=1000 FROM=1001 MODL=1001", string.Join(" ", envelope.Slots.ConvertAll(s => s.Chave + "=" + s.Value)));
		}

		[Fact]
		public void ReceivedMessageIsReadAndItsAttachmentListedToBeOpened()
		{
			CarregaRota();
			EnvelopeDoSupervisor(DateTime.Now.AddDays(2));
			Class_Fo_Mensagem.Form = new Fo_Mensagem();
			try
			{
				Class_Fo_Mensagem.IniciaForm(GlobalVars.Usuario, null, null);
				Assert.Equal("Entrada (1)", Class_Fo_Mensagem.Form.tvw_mensagem.Nodes[0].Nodes[0].Text);
				Class_Fo_Mensagem.VisualizarMensagem();
				Assert.Equal(new string[] { "cartaz.jpg" }, _operador.Avisos);
				// Ver Anexo opens it from there.
				Assert.True(System.IO.File.Exists(GlobalVars.PathMidia_Temp + "cartaz.jpg"));
				Assert.Equal("Entrada (0)", Class_Fo_Mensagem.Form.tvw_mensagem.Nodes[0].Nodes[0].Text);
				Assert.Equal(1, Conta("TMVSASSMSGUSU WHERE CDUSU = '1001' AND DTPLMS > 0"));
				Assert.Equal(1, Conta("TMVSMSG WHERE CDUSU = '1000' AND DSASST = 'Nova campanha' AND DSMSG = ?", "Veja o cartaz.\r\nNo balcão."));
			}
			finally
			{
				Class_Fo_Mensagem.Form.Dispose();
			}
		}

		[Fact]
		public void MessageReceivedValidTodayPopsUpWhenTheRouteBookOpens()
		{
			CarregaRota();
			EnvelopeDoSupervisor(DateTime.Today);
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			try
			{
				Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
				Assert.Equal(new string[] { "Entrada (1)" }, _operador.Avisos);
			}
			finally
			{
				Class_Fo_LivroRota.Form.Dispose();
				Class_Fo_Mensagem.Form?.Dispose();
			}
		}
	}
}
