namespace System.Landix
{
	/// <summary>
	/// Where ChartControl puts its legend: Right, beside the chart.
	/// </summary>
	public enum AlignLegenda
	{
		Right
	}
}
