using System;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Opens the app's screens modally over the screen that calls them.
	/// </summary>
	public static class Ldx_Dialogs
	{
		public static DialogResult ShowDialog(Form form, Form parent)
		{
			if (parent == null || parent == form || parent.IsDisposed)
				return form.ShowDialog();
			return form.ShowDialog(parent);
		}

		/// <summary>
		/// Brings a screen back to the front, e.g. after a device dialog was closed.
		/// </summary>
		public static void Activate(Form form)
		{
			if (form == null || form.IsDisposed) return;
			if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
			form.BringToFront();
			form.Activate();
		}
	}
}
