/*
 * Connects through the base class, clears the import directory and, if the remote holds the
 * upgrade package, downloads it, extracts it to the temp directory and launches run.exe from there
 * when present. The result tells whether the package was downloaded.
 */
using System;
using System.Windows.Forms;
using System.Landix;

namespace afv
{
    public class LmmcUpgrade : LmmcBaseAPI
    {

        public LmmcUpgrade(Conexao _conex) 
            : base(_conex)
        {
        }

        public override bool Execute(Usuario _usuario, IntPtr _handle)
        {

            // If the connection fails, it returns false before any file is touched.
            if (!Connect()) return false;

            bool exeup = false;

            Ldx_Diretorio.DeletaFiles(@"\landix\datimp\");
            
            // The window handle is registered for WM_ON_XMIT messages during the transfer and
            // reset to zero before disconnecting.
            ralraro.MMC.setmessage(_handle, WM_ON_XMIT);

            if (ralraro.MMC.fileexists(3, "pksalenet.upg"))
            {
                exeup = ralraro.MMC.getfile(3, "pksalenet.upg",
                                            @"\landix\datimp\pksalenet.upg");
            }

            // exeup is true only when the file existed and getfile succeeded; that value is
            // returned even when run.exe is missing after extraction.
            if (exeup)
            {
                if (_processo != null) _processo.Invoke("Extraindo arquivos Upgrade.");
                ralraro.Upgrade.pack_extract(@"\landix\datimp\pksalenet.upg", @"\Temp\");
                if (Ldx_File.Existe(@"\Temp\run.exe"))
                {
                    if (_processo != null) _processo.Invoke("Inicializando Processo de Atualização.");
                    ralraro.Upgrade.runapp(@"\Temp\run.exe", "");
                }
            }
           
            ralraro.MMC.setmessage(IntPtr.Zero, 0);

            Disconnect();
            return exeup;
        }

    }
}
