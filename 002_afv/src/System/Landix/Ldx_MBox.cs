/*
 * Shows modal message boxes with fixed Portuguese captions and icons. Alert, error and information
 * boxes offer only OK, and the two confirmation boxes turn the pressed button into a bool; each
 * call waits until the user answers.
 */
using System;
using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// Message boxes of the framework. Confirma and Confirm_Cancel answer true when the user
	/// accepts.
	/// </summary>
	public static class Ldx_MBox
	{
		public static void Alerta(string mensagem)
		{
			MessageBox.Show(mensagem, "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		public static void Erro(string mensagem)
		{
			MessageBox.Show(mensagem, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}

		public static void Informa(string mensagem)
		{
			MessageBox.Show(mensagem, "Informação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		public static void CampoEmBranco(string campo)
		{
			// The field name is put on its own line under a fixed heading and shown as an alert.
			Alerta("Campo não preenchido:\n" + campo);
		}

		public static bool Confirma(string mensagem)
		{
			// Yes is the default button, so Enter confirms; No gives false.
			return MessageBox.Show(mensagem, "Confirmação", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
		}

		public static bool Confirm_Cancel(string mensagem)
		{
			// Cancel, or any result other than OK, gives false.
			return MessageBox.Show(mensagem, "Confirmação", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK;
		}
	}
}
