using System;
using System.IO;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// Atualizar Sistema: the upgrade pack the server offers, downloaded and unpacked.
	/// </summary>
	[Collection("GlobalVars")]
	public class AtualizacaoTests : RotaCarregada
	{
		[Fact]
		public void UpgradeDownloadsTheOfferedPackAndUnpacksItInTemp()
		{
			CarregaRota();
			// The back office offers a pack (an envelope of files) in its DOWNLOAD folder.
			string leiame = Path.Combine(_raiz, "LEIAME.TXT");
			System.IO.File.WriteAllText(leiame, "versao 01.02.00\n");
			int h = 0;
			Assert.True(ralraro.LME.lme_rewrite(ref h, Path.Combine(_raiz, "DOWNLOAD", "pksalenet.upg")));
			Assert.True(ralraro.LME.lme_obj_add(ref h, leiame, "text/plain"));
			ralraro.LME.lme_close(ref h);

			// As Class_Fo_Home.AtualizarSistema runs the transfer.
			Class_Fo_GaugeTransmissao.Form = new Fo_GaugeTransmissao();
			Class_Fo_GaugeTransmissao.IniciaForm(new LmmcUpgrade(new Conexao()), "Atualização Sistema");
			Class_Fo_GaugeTransmissao.Form.Show();
			bool baixou = Class_Fo_GaugeTransmissao.Execute(GlobalVars.Usuario);
			Class_Fo_GaugeTransmissao.Form.Close();
			Class_Fo_GaugeTransmissao.Form.Dispose();
			try
			{
				Assert.True(baixou);
				Assert.True(System.IO.File.Exists("/landix/datimp/pksalenet.upg"));
				Assert.Equal("versao 01.02.00\n", System.IO.File.ReadAllText("/Temp/LEIAME.TXT"));
			}
			finally
			{
				System.IO.File.Delete("/Temp/LEIAME.TXT");
			}
		}
	}
}
