using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace afv.Tests
{
	/// <summary>
	/// The database backup on the loaded route: its folder (J19) and the backup itself (J50).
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
			List<string> caixas = new List<string>();
			int escolhas = 0;
			Class_Fo_LivroRota.Form = new Fo_LivroRota();
			Class_Fo_LivroRota.IniciaForm(GlobalVars.Usuario.Equipe);
			using (Timer t = new Timer())
			{
				// The user answers yes, and in Fo_Backup picks the device folder \Temp.
				t.Interval = 200;
				t.Tick += delegate
				{
					Form f = Application.OpenForms[Application.OpenForms.Count - 1];
					if (f is Fo_Backup && f.Visible)
					{
						// Asked again for the folder, the user gives up.
						if (++escolhas > 1) { f.DialogResult = DialogResult.Cancel; return; }
						Class_Fo_Backup.Form.cbx_caminhos.SelectedValue = "/Temp";
						typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Class_Fo_Backup.Form.btn_confirmar, new object[] { EventArgs.Empty });
					}
					else if (f.GetType().Name.Contains("MessageBox"))
					{
						caixas.Add(f.Text);
						foreach (Control c in f.Controls)
							if (c is Button) { ((Button)c).PerformClick(); return; }
					}
				};
				t.Start();
				try
				{
					// As the route book's menu Realizar Backup Dados.
					Class_Fo_LivroRota.RealizaBackup();
				}
				finally
				{
					Class_Fo_LivroRota.Form.Dispose();
					Class_Fo_Backup.Form.Dispose();
					Class_Fo_Backup.Form = null;
				}
			}
			try
			{
				Assert.Equal(1, escolhas);
				Assert.Equal(new[] { "Confirmação", "Confirmação", "Informação" }, caixas.ToArray());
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
