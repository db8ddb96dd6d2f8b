/*
 * Rebuilds the export file synccarga.zfx from scratch, lets Equipe write its data into it, and
 * reports whether that worked.
 */
using System.Windows.Forms;
using System.Landix;
using ralraro;

namespace afv
{
public static class DescargaSyncCarga
	{
	public static bool Gerar()
		{
		if (Ldx_File.Existe("\\landix\\datexp\\synccarga.zfx"))
			{
			Ldx_File.Deleta("\\landix\\datexp\\synccarga.zfx");
			}
		if (!ralraro.DBSQL.ExpCriar("\\landix\\datexp\\synccarga.zfx"))
			{
			Ldx_MBox.Alerta("Impossível criar arquivo de descarga!");
			return false;
			}
		if (!Equipe.Descarregar())
			{
			// On failure the partial export is closed and removed, so only a complete file stays
			// on disk.
			ralraro.DBSQL.ExpFechar();
			Ldx_File.Deleta("\\landix\\datexp\\synccarga.zfx");
			return false;
			}
		ralraro.DBSQL.ExpFechar();		
		return true;
		}
	}
}
