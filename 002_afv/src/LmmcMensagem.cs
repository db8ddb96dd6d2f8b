/*
 * Runs one message synchronisation session between Connect and Disconnect, sending, receiving or
 * both as the TPSYNCMSG flags ask.
 */
using System;

namespace afv
{
    /// <summary>
    /// Message synchronisation in one session: sends the pending envelopes, receives the POBOX
    /// ones, or both, as TPSYNCMSG asks.
    /// </summary>
    public class LmmcMensagem : LmmcBaseAPI
    {
        private TPSYNCMSG _syncmsg;

        public LmmcMensagem(Conexao _conex, TPSYNCMSG _sync)
            :base(_conex)
        {
            _syncmsg = _sync;
        }

        public override bool Execute(Usuario _usuario, IntPtr _handle)
        {
            if (!this.Connect())
            {
                return false;
            }

            bool bOK = true;
            // WM_ON_XMIT goes to the given window only while envelopes move. Receiving runs only
            // when sending was not asked or succeeded, so a failed send returns false with nothing
            // received.
            ralraro.MMC.setmessage(_handle, LmmcBaseAPI.WM_ON_XMIT);
            if ((_syncmsg & TPSYNCMSG.ENVIAR) == TPSYNCMSG.ENVIAR)
            {
                bOK = base.SendEnvelopesPOBOX();
            }
            if (bOK && (_syncmsg & TPSYNCMSG.RECEBER) == TPSYNCMSG.RECEBER)
            {
                bOK = base.ReceiveEnvelopesPOBOX();
            }
            ralraro.MMC.setmessage(IntPtr.Zero, 0);

            Disconnect();
            return bOK;
        }
    }
}
