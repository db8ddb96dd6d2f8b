using System;

namespace System.Landix
{
	/// <summary>
	/// How Ldx_PckEd treats a table of the export dictionary: SoDLL tables are the device's own
	/// (created by the program, so they must exist); Completo tables may come only with the load
	/// and are exported empty-handed while they don't exist yet.
	/// </summary>
	public enum TPDIC
	{
		SoDLL,
		Completo
	}
}
