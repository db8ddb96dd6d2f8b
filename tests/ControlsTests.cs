using System;
using System.IO;
using System.Landix;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
    using File = System.IO.File;
	public class ControlsTests
	{
		[Fact]
		public void ClockCheckRefusesAClockSetBackUntilTheReferenceIsStoredAgain()
		{
			string anterior = Ldx_System.ArquivoDataHora;
			string pasta = Path.Combine(Path.GetTempPath(), "afvclock" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(pasta);
			Ldx_System.ArquivoDataHora = Path.Combine(pasta, "dthr.dat");
			try
			{
				Assert.False(Ldx_System.VerificaDataHoraAlterada(true, false));
				Assert.False(Ldx_System.VerificaDataHoraAlterada(false, false));

				// The program last ran an hour from now: the clock was set back since.
				System.IO.File.WriteAllText(Ldx_System.ArquivoDataHora, DateTime.Now.AddHours(1).ToString("yyyyMMddHHmmss"));
				Assert.True(FechandoMensagens(() => Ldx_System.VerificaDataHoraAlterada(false, false)));
				Assert.True(FechandoMensagens(() => Ldx_System.VerificaDataHoraAlterada(false, false)));

				// A clock set from the server stores the reference again.
				Assert.False(Ldx_System.VerificaDataHoraAlterada(false, true));
				Assert.False(Ldx_System.VerificaDataHoraAlterada(false, false));
			}
			finally
			{
				Ldx_System.ArquivoDataHora = anterior;
				Directory.Delete(pasta, true);
			}
		}

		/// <summary>
		/// Runs the call, closing each message box it opens.
		/// </summary>
		private static T FechandoMensagens<T>(Func<T> chamada)
		{
			using (Timer t = new Timer())
			{
				t.Interval = 100;
				t.Tick += delegate
				{
					foreach (Form f in Application.OpenForms)
						if (f.GetType().Name.Contains("MessageBox")) { f.Close(); break; }
				};
				t.Start();
				return chamada();
			}
		}
	}
}
