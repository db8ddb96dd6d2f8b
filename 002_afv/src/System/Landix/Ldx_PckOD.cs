using System;

namespace System.Landix
{
	/// <summary>
	/// Package reader over a connection. The start-up makes one; applying packages is done by
	/// Ldx_DbConnection.ExtractZFX.
	/// </summary>
	public class Ldx_PckOD
	{
		private readonly Ldx_DbConnection _conexao;

		public Ldx_PckOD(Ldx_DbConnection conexao)
		{
			_conexao = conexao;
		}
	}
}
