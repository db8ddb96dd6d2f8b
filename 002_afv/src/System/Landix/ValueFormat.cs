namespace System.Landix
{
	/// <summary>
	/// How the legend shows each value: Percent, as its share of the values of the chart.
	/// </summary>
	public enum ValueFormat
	{
		Percent
	}
}
