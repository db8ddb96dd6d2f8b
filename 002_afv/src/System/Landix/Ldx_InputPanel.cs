using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace System.Landix
{
	/// <summary>
	/// Ties the handheld's on-screen keyboard to a screen: with automatico, the keyboard opens
	/// while a text box of the screen has the focus and closes when it leaves.
	/// </summary>
	public class Ldx_InputPanel : IDisposable
	{
		private Control _tela;
		private InputPanel _painel;
		private bool _automatico;

		public Ldx_InputPanel(Control tela, InputPanel painel, bool automatico)
		{
			_tela = tela;
			_painel = painel;
			_automatico = automatico;
			if (_tela != null && _painel != null && _automatico) Liga(_tela, true);
		}

		private void Liga(Control pai, bool ligar)
		{
			foreach (Control c in pai.Controls)
			{
				if (c is TextBoxBase)
				{
					if (ligar) { c.GotFocus += Entra; c.LostFocus += Sai; }
					else { c.GotFocus -= Entra; c.LostFocus -= Sai; }
				}
				Liga(c, ligar);
			}
		}

		private void Entra(object sender, EventArgs e) { _painel.Enabled = true; }
		private void Sai(object sender, EventArgs e) { _painel.Enabled = false; }

		public void Dispose()
		{
			if (_tela == null) return;
			if (_painel != null && _automatico)
			{
				Liga(_tela, false);
				_painel.Enabled = false;
			}
			_tela = null;
		}
	}
}
