namespace System.Landix
{
	/// <summary>
	/// How ChartControl places its title over the chart: Center.
	/// </summary>
	public enum AlignTitle
	{
		Center
	}
}
