using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// The database backup on the loaded route: its folder and the backup itself.
	/// </summary>
	[Collection("GlobalVars")]
	public class BackupTests : RotaCarregada
	{
		[Fact]
		public void BackupWithNoFolderYetAsksForOneOnceAndBacksUpThere()
		{
			CarregaRota();
			string pathbackup = GlobalVars.GetPathAplicacao + "pathbackup.dat";
			System.IO.File.Delete(pathbackup);
			int escolhas = 0;
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
			Operador operador = new Operador();
			// The user answers yes, and in Fo_Backup picks the device folder \Temp.
			operador.AoAbrir = f =>
			{
				// Asked again for the folder, the user gives up.
				if (++escolhas > 1) { f.DialogResult = DialogResult.Cancel; return; }
				((Fo_Backup)f).cbx_caminhos.SelectedValue = "/Temp";
				Operador.Clica(f, "btn_confirmar");
			};
			try
			{
				// As the route book's menu Realizar Backup Dados.
				Class_Fo_LivroRota.RealizaBackup();
			}
			finally
			{
				Class_Fo_LivroRota.Form.Dispose();
				Class_Fo_Backup.Form.Dispose();
				operador.Dispose();
			}
			try
			{
				Assert.Equal(1, escolhas);
				Assert.Equal(new[] { "Deseja realizar backup do banco de dados?", "Caminho do backup de dados não configurado.\nDeseja configurar backup?", "Backup realizado com sucesso!" }, operador.Avisos);
				Assert.Equal("/Temp", GlobalVars.PathBackupBD);
				Assert.True(System.IO.File.Exists("/Temp/dbback/pckdb.bk1"));
			}
			finally
			{
				System.IO.File.Delete(pathbackup);
				if (Directory.Exists("/Temp/dbback")) Directory.Delete("/Temp/dbback", true);
			}
		}
	}
}
