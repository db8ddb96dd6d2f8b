namespace System.Landix
{
	/// <summary>
	/// The footer: printed once after the last row, where its ppDBCalc show the totals.
	/// </summary>
	public class ppBandRodape : ppBand
	{
	}
}
