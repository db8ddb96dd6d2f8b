/*
 * Runs a session with the mailbox server through the ralraro bindings: it dials the network,
 * connects to the server, logs in, transfers envelopes and then tears down in reverse. Connect
 * chains ConnectRAS, ConnectLMMC and LoginLMMC, and undoes the steps already done when a later one
 * fails. Disconnect runs the quit and disconnect steps whatever their results. Each step reports
 * progress through the optional Processo callback and shows an error box when it fails. Derived
 * classes override Execute to do their transfers between Connect and Disconnect.
 */
using System;
using System.Landix;

namespace afv
{
    public class LmmcBaseAPI
    {
		/// <summary>
		/// Base of the Windows user-defined message range.
		/// </summary>
		public const int	 WM_USER       = 0x0400;
        public const int     WM_ON_XMIT    = 0x052C;
        public delegate void DLPROCESSO(string _msg);
        
        private Conexao      conex;
        /// <summary>
        /// Optional progress callback; every step checks it for null before reporting.
        /// </summary>
        protected DLPROCESSO _processo = null;
        public  DLPROCESSO   Processo
        {
            set { _processo = value;}
        }

		/// <summary>
		/// Bytes already used in the media folder, increased as each file is received.
		/// </summary>
		private decimal      _cotautz = 0.0000m;
		/// <summary>
		/// Media quota in bytes, derived from the megabyte parameter.
		/// </summary>
		private decimal      _cota = 0.0000m;
        
		#region Controle de conexão
		public LmmcBaseAPI(Conexao _conex)
        {
            conex = _conex;
        }

        private bool ConnectRAS()
        {
            if (_processo != null){_processo("Conectando à rede " + conex.Rede + ".");}
            // When conex.LoginOn is set, the network is not dialled and this step succeeds;
            // otherwise a nonzero result from cm_connect_net is a failure.
            if (!conex.LoginOn && ralraro.Ras.cm_connect_net(conex.Rede) != 0)
            {
                if (_processo != null){_processo("Impossível conectar à rede " + conex.Rede + ".");}
                Ldx_MBox.Erro("Impossível conectar à rede " + conex.Rede + ".");
                return false;
            }
            return true;
        }
        
        private bool DisconnectRAS()
	    {
            if (_processo != null) { _processo("Desconectando da rede " + conex.Rede + "."); }
			if (!conex.LoginOn){ralraro.Ras.cm_disconnect_net();}
			return true;
	    }

        private bool ConnectLMMC()
        {
            if (_processo != null){_processo("Conectando ao servidor " + conex.Servidor + " na porta " + conex.Porta + ".");}
            if (!ralraro.MMC.connect(conex.Servidor, conex.Porta, conex.Secret))
            {
                if (_processo != null){_processo("Impossível conectar ao servidor " + conex.Servidor + " na porta " + conex.Porta + ".");}
                Ldx_MBox.Erro("Impossível conectar ao servidor " + conex.Servidor + " na porta " + conex.Porta + ".");
                return false;
            }
            return true;
        }

		private bool LoginLMMC()
        {
            if (_processo != null){_processo("Verificando usuário " + conex.UsuarioLMMC + ".");}
            if (!ralraro.MMC.login(conex.UsuarioLMMC, conex.SenhaLMMC))
            {
                if (_processo != null){_processo("Usuário " + conex.UsuarioLMMC + " negado!");}
                Ldx_MBox.Erro("Usuário " + conex.UsuarioLMMC + " negado!");
                return false;
            }
			if (_processo != null){_processo("Usuário " + conex.UsuarioLMMC + " autorizado.");}
			// After login the device clock is set from the server time, and then the date-time
			// check runs.
			ralraro.Win32.SetSystemTime(ralraro.MMC.getdatetime());
			Ldx_System.VerificaDataHoraAlterada(false,true);
            return true;
        }

		private bool QuitLMMC()
	    {
            if (_processo != null){_processo("Desconectando usuário " + conex.UsuarioLMMC + ".");}
			if (!ralraro.MMC.quit()){return false;}
			return true;
	    }

        private bool DisconnectLMMC()
	    {
            if (_processo != null){_processo("Desconectando do servidor " + conex.Servidor + " na porta " + conex.Porta + ".");}
            ralraro.MMC.disconnect();
		    return true;
	    }

        /// <summary>
        /// If login fails, the server link and the network are both closed; if the server
        /// connection fails, only the network is closed.
        /// </summary>
        protected bool Connect()
        {
            if (this.ConnectRAS())
            {
                if (this.ConnectLMMC())
                {
                    if (this.LoginLMMC())
                    {
                        return true;
                    }
                    this.DisconnectLMMC();
                }
                this.DisconnectRAS();
            }
            return false;
        }

		/// <summary>
		/// The result of each teardown step is ignored and true is returned, so the later steps run
		/// even when quit fails.
		/// </summary>
		protected bool Disconnect()
	    {
            this.QuitLMMC();
		    this.DisconnectLMMC();
            this.DisconnectRAS();
            return true;
	    }
	    #endregion

        #region Execute
        /// <summary>
        /// The base behaviour only opens and closes the session, and returns false if connecting
        /// fails.
        /// </summary>
        public virtual bool Execute(Usuario _usuario, IntPtr _handle)
        {
            if (!this.Connect())
            {
                return false;
            }
            return Disconnect();
        }

        public virtual bool Execute(Usuario _usuario, IntPtr _handle, int flag, string fileret)
        {
            if (!this.Connect())
            {
                return false;
            }
            return Disconnect();
        }
		#endregion

		#region Com o servidor mailbox
		#region Receber
		public virtual bool  ReceiveEnvelopesPOBOX()
		{
			bool bOK = true;
            //Apaga Imagens
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Html);
            Ldx_Diretorio.DeletaFiles(GlobalVars.PathMidia_Temp);

			_cotautz = Convert.ToDecimal(GlobalVars.CalculaSizePath(GlobalVars.PathMidia));
			// CotaMidia is multiplied by 1024 squared, so a value of 5 gives a quota of 5,242,880
			// bytes.
			_cota    = GlobalVars.ParamGlobal.CotaMidia * Convert.ToDecimal(Math.Pow(1024.0, 2.0));

			// findfirst and findnext return 0 while a file matching the pattern is found in area
			// 6.
			int intOk  = ralraro.MMC.findfirst(6,"*.lme");
			if (intOk == 0)
			{
				while (intOk  == 0)
				{
					string   fileName = ralraro.MMC.findfilename();
					decimal  sizefile = Convert.ToDecimal(ralraro.MMC.findfilesizew());
					// Downloading stops at the first file that would exceed the quota and leaves
					// it and any later files on the server. With 5,000,000 bytes used, a
					// 300,000-byte file gives 5,300,000, which is over 5,242,880, so the loop ends
					// and true is returned.
					if (_cota < (_cotautz + sizefile)){break;}

					// Each file is removed from the server only after it has been downloaded. On
					// either failure the search is closed before returning.
					bOK = ralraro.MMC.getfile(6, fileName, @"\landix\datenv\" + fileName);
					if (!bOK)
					{
						ralraro.MMC.findclose();
						return false;
					}
					bOK = ralraro.MMC.filedelete(6, fileName);
					if (!bOK)
					{
						ralraro.MMC.findclose();
						return false;
					}
					_cotautz += sizefile;
					intOk = ralraro.MMC.findnext();
				}
				ralraro.MMC.findclose();
			}
			return bOK;
		}
		#endregion 
		#region Enviar
		/// <summary>
		/// Returns false when any envelope fails to send; a message with an unsent envelope is not
		/// deleted.
		/// </summary>
		public virtual bool SendEnvelopesPOBOX()
		{	
			bool bOK = true;
			System.Collections.Generic.List<string> mens = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> falhas = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string>Envelopes = Mensagem.EnvelopesHaEnviar();
			if (Envelopes.Count > 0)
			{
				foreach (string envelope in Envelopes)
				{
					if (ralraro.MMC.sendfile(envelope,4,"87654321.zfx"))
					{
						string envelopename;
						Ldx_File.Deleta(envelope);
						envelopename = System.IO.Path.GetFileName(envelope);
						// The first nine characters of an envelope file name identify its message;
						// a name shorter than nine characters throws ArgumentOutOfRangeException.
						if (!mens.Contains(envelopename.Substring(0, 9))) {mens.Add(envelopename.Substring(0,9));}
					}
					else
					{
						bOK = false;
						falhas.Add(System.IO.Path.GetFileName(envelope).Substring(0, 9));
					}

				}
				foreach (string _mens in mens)
				{
					// A message is deleted only when none of its envelopes failed, even if some of
					// its envelopes were sent.
					if (falhas.Contains(_mens)) {continue;}
					// Converting through int drops leading zeros, so 000001234 becomes 1234; a
					// prefix that is not numeric throws FormatException.
					Mensagem _mensagem = new Mensagem(System.Convert.ToInt32(_mens).ToString());
					_mensagem.Excluir();
				}
			}
            return bOK;
		}
		#endregion
		#endregion
    }
}
