namespace System.Landix
{
	/// <summary>
	/// Printed before the first row and before every row whose Field differs from the row
	/// before it. PPGrupo names the enclosing group: when that one breaks, this one breaks too,
	/// and it is printed after it.
	/// </summary>
	public class ppBandGrupo : ppBand
	{
		public string Field { get; set; }
		public ppBandGrupo PPGrupo { get; set; }
		public ppBand PPGrupoRodape { get; set; }
	}
}
