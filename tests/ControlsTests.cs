using System;
using System.IO;
using System.Landix;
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
				using (new Operador())
				{
					Assert.True(Ldx_System.VerificaDataHoraAlterada(false, false));
					Assert.True(Ldx_System.VerificaDataHoraAlterada(false, false));
				}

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
	}
}
