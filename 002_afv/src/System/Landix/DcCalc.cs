namespace System.Landix
{
	/// <summary>
	/// What a ppDBCalc works out over the rows of its report: how many rows have its field
	/// (CONTAR) or the sum of the field (SOMAR).
	/// </summary>
	public enum DcCalc
	{
		CONTAR,
		SOMAR
	}
}
