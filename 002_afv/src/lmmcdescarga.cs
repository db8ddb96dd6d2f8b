/*
 * Sends a discharge over the connection from LmmcBaseAPI. It connects, routes WM_ON_XMIT progress
 * messages to the caller's window, sends the POBOX envelopes, then runs the "descarga" exchange.
 * Whatever the result, it unregisters the window and disconnects.
 */
using System;
namespace afv {
	public class LmmcDescarga : LmmcBaseAPI
	{
		public LmmcDescarga(Conexao _conex) : base (_conex) {
		}

		// ------------------------------------------------------------------------------------------
		public override bool Execute(Usuario _usuario, IntPtr _handle )	{
			int flag = 17;
			// The short overload uses flag 17 and the default return file path.
			return Execute(_usuario, _handle, flag, @"\landix\datimp\retorno.zfx");
		}

		// ------------------------------------------------------------------------------------------
		public override bool Execute(Usuario _usuario, IntPtr _handle, int flag, string fileret )	{
			string filename = @"\landix\datexp\87654321.zfx";

			// A failed connection returns false before any window is registered.
			if (!Connect())
				return false;

			bool bRetorno = false;

			ralraro.MMC.setmessage(_handle, WM_ON_XMIT);

			bRetorno = SendEnvelopesPOBOX();

			// The exchange runs only if the envelopes were sent; otherwise false is returned.
			if (bRetorno)
				bRetorno = ralraro.MMC.exec(flag, "descarga",  filename, fileret);

			// Clearing the message target before Disconnect means the window gets no further
			// WM_ON_XMIT messages once this call returns.
			ralraro.MMC.setmessage(IntPtr.Zero, 0);

			Disconnect();

			return bRetorno;
		}
	}
}
