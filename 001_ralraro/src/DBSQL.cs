using System;

namespace ralraro
{
	/// <summary>
	/// The open export package: one ZFX file at a time, written one SQL statement a line
	/// (Ldx_PckEd.ExpAnexarTabela appends tables to it).
	/// </summary>
	public static class DBSQL
	{
		private static IntPtr _arquivo = IntPtr.Zero;

		/// <summary>
		/// Creates (or truncates) the package file; false when it can't be written.
		/// </summary>
		public static bool ExpCriar(string arquivo)
		{
			ExpFechar();
			_arquivo = ZFX.rewrite(arquivo);
			return ZFX.isopen(_arquivo);
		}

		/// <summary>
		/// Writes one line to the open package; false when none is open or the write fails.
		/// </summary>
		public static bool ExpGravarLinha(string linha)
		{
			if (!ZFX.isopen(_arquivo))
				return false;
			return ZFX.writeln(_arquivo, linha) >= 0;
		}

		public static void ExpFechar()
		{
			if (ZFX.isopen(_arquivo))
				ZFX.close(_arquivo);
			_arquivo = IntPtr.Zero;
		}
	}
}
