/*
 * Fetches the user's update load file from the mailbox server, runs the carga process on it and
 * then receives pending envelopes, all within one server session.
 */
using System;

namespace afv
{
    public class LmmcCargaAtualiza : LmmcBaseAPI
    {
        public LmmcCargaAtualiza(Conexao _conex)
            :base(_conex)
        {
        }

        public override bool Execute(Usuario _usuario, IntPtr _handle)
        {
            // This work file is deleted on every path, including a failed connection.
            string file = @"\landix\datexp\synccarga.zfx";

            if (!this.Connect())
            {
                System.Landix.Ldx_File.Deleta(file);
                return false;
            }

            bool bOK = false;
            // Apaga outros arquivos de carga de atualização
            string CargaAtualiza = ArquivoCarga(_usuario);

            System.Landix.Ldx_Diretorio.DeletaFiles(@"\landix\datimp\");

            // Transfer progress messages go to the given window until the target is reset to zero
            // below.
            ralraro.MMC.setmessage(_handle, LmmcBaseAPI.WM_ON_XMIT);
            if (ralraro.MMC.fileexists(3, CargaAtualiza))
            {
                bOK = ralraro.MMC.getfile(3, CargaAtualiza, @"\landix\datimp\" + CargaAtualiza);
                // The server copy is deleted only after a successful download.
                if (bOK)
                    ralraro.MMC.filedelete(3, CargaAtualiza);
            }

            // The carga step and the envelope download run only when the load file was downloaded.
            if (bOK)
            {
                int idfork = 1;
                ralraro.MMC.exec(idfork, "carga", file, file);
            }
            
            System.Landix.Ldx_File.Deleta(file);

            if (bOK)
            {
                bOK = base.ReceiveEnvelopesPOBOX();
            }
            ralraro.MMC.setmessage(IntPtr.Zero, 0);

            Disconnect();
            return bOK;
        }

        /// <summary>
        /// Virtual so a subclass can pick a different file name for the user.
        /// </summary>
        protected virtual string ArquivoCarga(Usuario _usuario)
        {
            return _usuario.FileCargaAtualiza;
        }

    }
}
