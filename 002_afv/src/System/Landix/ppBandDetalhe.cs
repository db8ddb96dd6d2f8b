namespace System.Landix
{
	/// <summary>
	/// Printed once for every row of the report's data source.
	/// </summary>
	public class ppBandDetalhe : ppBand
	{
	}
}
