namespace System.Landix
{
	/// <summary>
	/// Marker drawn before each legend line: Rectangle, a filled square of the value's color.
	/// </summary>
	public enum Style
	{
		Rectangle
	}
}
