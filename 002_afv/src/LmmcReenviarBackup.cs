using System;
using System.Landix;

namespace afv
{
  public class LmmcReenviarBackup : LmmcBaseAPI
  {
    public LmmcReenviarBackup(Conexao _conex) : base(_conex)
    {
    }

    /// <summary>
    /// Envia TODOS os dados pendentes par ao controle CENTTRAL.
    /// </summary>
    /// <param name="_usuario">Dados do usuário</param>
    /// <param name="_handle">Handle da janela</param>
    public override Boolean Execute(Usuario _usuario, IntPtr _handle)
    {
      int flag = 17; //envia todo o backup
      return Execute(_usuario, _handle, flag, "\\landix\\datimp\\retorno.zfx"); // xml que informa que foi enviado
    }

    /// <summary>
    /// Envia o backup informado no(s) parametro(s), para o controle CENTAL
    /// </summary>
    /// <param name="_usuario">Dados do usuario</param>
    /// <param name="_handle">Handle da janela</param>
    /// <param name="flag">Flag que informa o que deve ser enviado da utilização da constants(ralraro.MMC.D????)</param>
    /// <param name="fileret">Arquivo xml que informa o status do backup</param>
    /// <returns> true,  sucesso </returns>
    /// <returns> false, falha </returns>
    public override Boolean Execute(Usuario _usuario, IntPtr _handle, int flag, String fileret)
    {
      // Fixed export path. It is deleted on every exit, including a failed connect, so no stale
      // file is left behind.
      string sexportFile = "\\landix\\datexp\\87654321.zfx";
      if (this.Connect() == false)
      {
        Ldx_File.Deleta(sexportFile);
        return false;
      }

      Boolean iRetorno = false;

      // The window gets WM_ON_XMIT messages only while exec runs. The handle is cleared right
      // after.
      ralraro.MMC.setmessage(_handle, WM_ON_XMIT);

      // Envia os dados pendentes do backup
      iRetorno = ralraro.MMC.exec(flag, "descarga", sexportFile, fileret);

      ralraro.MMC.setmessage(IntPtr.Zero, 0);

      Ldx_File.Deleta(sexportFile);

      // Reached only after a successful Connect. The exec result is returned unchanged.
      Disconnect();
      return iRetorno;
    }
  }
}
