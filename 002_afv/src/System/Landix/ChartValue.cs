using System.Drawing;

namespace System.Landix
{
	/// <summary>
	/// One value of a ChartSerie: a bar or a slice of the given color, named by Label in the
	/// legend and under its bar.
	/// </summary>
	public class ChartValue
	{
		public float Value { get; set; }
		public Color Color { get; set; }
		public string Label { get; set; }

		public ChartValue()
		{
		}

		public ChartValue(float value, Color color, string label)
		{
			Value = value;
			Color = color;
			Label = label;
		}
	}
}
