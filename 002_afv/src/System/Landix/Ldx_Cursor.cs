using System;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// The wait cursor shown while a long task runs on the UI thread.
	/// </summary>
	public static class Ldx_Cursor
	{
		public static void Show()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public static void Hide()
		{
			Cursor.Current = Cursors.Default;
		}
	}
}
