using System;
using System.IO;
using System.Threading;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Capture: the sound recorder of Opções de Mídia, Somente Som.
	/// </summary>
	[Collection("GlobalVars")]
	public class MidiaTests : RotaCarregada
	{
		[Fact]
		public void RecorderIgnoresPararBeforeIniciarThenSavesTheRecording()
		{
			string som = Path.Combine(Path.GetTempPath(), "som" + Guid.NewGuid().ToString("N") + ".wav");
			// As Class_Fo_Midia.SomenteSom opens the recorder.
			Class_Fo_RecorderWave.Form = new Fo_RecorderWave();
			Class_Fo_RecorderWave.IniciaForm(som);
			Class_Fo_RecorderWave.Form.Show();
			try
			{
				// Parar with nothing recorded leaves the screen open and saves nothing.
				Assert.False(Class_Fo_RecorderWave.StopWave());
				Assert.False(System.IO.File.Exists(som));

				Class_Fo_RecorderWave.StartWave();
				Assert.False(Class_Fo_RecorderWave.Form.btn_iniciar.Enabled);
				Thread.Sleep(300);
				Assert.True(Class_Fo_RecorderWave.StopWave());
				Assert.True(Class_Fo_RecorderWave.Form.btn_iniciar.Enabled);
				byte[] wav = System.IO.File.ReadAllBytes(som);
				Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
				Assert.True(wav.Length > 44);
			}
			finally
			{
				Class_Fo_RecorderWave.Form.Dispose();
				Class_Fo_RecorderWave.Form = null;
				System.IO.File.Delete(som);
			}
		}

		[Fact]
		public void RecorderCountsPastItsLastMinuteWithTheBarAtItsEnd()
		{
			Class_Fo_RecorderWave.Form = new Fo_RecorderWave();
			Class_Fo_RecorderWave.IniciaForm(Path.Combine(Path.GetTempPath(), "som.wav"));
			try
			{
				// What the recording thread does once a second, here for six minutes.
				for (int segundo = 0; segundo < 360; segundo++)
					Class_Fo_RecorderWave.Form.incsegundos();
				Assert.Equal("360 seg.", Class_Fo_RecorderWave.Form.lbl_segini.Text);
				Assert.Equal(Class_Fo_RecorderWave.Form.tck_seg.Maximum, Class_Fo_RecorderWave.Form.tck_seg.Value);
			}
			finally
			{
				Class_Fo_RecorderWave.Form.Dispose();
				Class_Fo_RecorderWave.Form = null;
			}
		}
	}
}
