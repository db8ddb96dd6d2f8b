using System;

namespace afv
{
    /// <summary>
    /// Fetches the user's full load (p&lt;team&gt;.zfx) the same way LmmcCargaAtualiza fetches
    /// the update load.
    /// </summary>
    public class LmmcCarga : LmmcCargaAtualiza
    {
        public LmmcCarga(Conexao _conex)
            :base(_conex)
        {
        }

        protected override string ArquivoCarga(Usuario _usuario)
        {
            return _usuario.FileCarga;
        }
    }
}
