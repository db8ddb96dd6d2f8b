namespace System.Landix
{
	/// <summary>
	/// Kind of chart ChartControl draws: BAR flat bars, Barrass3 bars with depth, Pizza a pie.
	/// </summary>
	public enum ChartTypes
	{
		BAR,
		Barrass3,
		Pizza
	}
}
