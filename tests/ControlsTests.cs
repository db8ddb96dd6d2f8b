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
		public void DocumentChecksAcceptValidAndRefuseInvalidNumbers()
		{
			Assert.True(Ldx_CPF.Valida("52998224725"));
			Assert.True(Ldx_CPF.Valida("529.982.247-25"));
			Assert.False(Ldx_CPF.Valida("52998224724"));
			Assert.False(Ldx_CPF.Valida("11111111111"));
			Assert.False(Ldx_CPF.Valida("5299822472"));

			Assert.True(Ldx_CNPJ.Valida("11222333000181"));
			Assert.False(Ldx_CNPJ.Valida("11222333000182"));
			Assert.False(Ldx_CNPJ.Valida("00000000000000"));

			Assert.True(Ldx_IE.Valida("110042490114", "SP"));
			Assert.False(Ldx_IE.Valida("110042490115", "SP"));
			Assert.True(Ldx_IE.Valida("062.307.904/0081", "mg"));
			Assert.False(Ldx_IE.Valida("0623079040091", "MG"));
			Assert.True(Ldx_IE.Valida("224/3658792", "RS"));
			Assert.False(Ldx_IE.Valida("2243658792", "SC"));
			Assert.True(Ldx_IE.Valida("612345-57", "BA"));
			Assert.False(Ldx_IE.Valida("612345-75", "BA"));
			Assert.True(Ldx_IE.Valida("ISENTO", "PR"));
		}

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

		[Fact]
		public void FilesAndFoldersWorkOnBackslashPaths()
		{
			string real = Path.Combine(Path.GetTempPath(), "afvdir" + Guid.NewGuid().ToString("N"));
			string pasta = real.Replace('/', '\\') + "\\";
			try
			{
				Assert.False(Ldx_Diretorio.Existe(pasta));
				Assert.True(Ldx_Diretorio.Cria_Se_Nao_Existe(pasta + "bak\\"));
				Assert.True(Directory.Exists(Path.Combine(real, "bak")));

				System.IO.File.WriteAllText(Path.Combine(real, "87654321.zfx"), "x");
				Assert.True(Ldx_File.Existe(pasta + "87654321.zfx"));
				Assert.True(Ldx_File.Copia(pasta + "87654321.zfx", pasta + "bak\\20260101.zfx", true));
				Assert.False(Ldx_File.Copia(pasta + "87654321.zfx", pasta + "bak\\20260101.zfx", false));
				Assert.Equal(new[] { pasta + "bak\\20260101.zfx" }, Ldx_Diretorio.GetFiles(pasta + "bak\\", "*.*"));

				Ldx_Diretorio.DeletaFiles(pasta);
				Assert.False(Ldx_File.Existe(pasta + "87654321.zfx"));
				Assert.True(Ldx_File.Existe(pasta + "bak\\20260101.zfx"));
				Assert.True(Ldx_File.Deleta(pasta + "bak\\20260101.zfx"));
				Assert.Empty(Ldx_Diretorio.GetFiles(pasta + "bak\\"));
			}
			finally
			{
				if (Directory.Exists(real)) Directory.Delete(real, true);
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
