namespace System.Landix
{
	/// <summary>
	/// Printed once, at the top of the report's first page, with the first row.
	/// </summary>
	public class ppBandTitulo : ppBand
	{
	}
}
