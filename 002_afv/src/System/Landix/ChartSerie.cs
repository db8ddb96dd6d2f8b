using System.Collections.Generic;
using System.Drawing;

namespace System.Landix
{
	/// <summary>
	/// A named set of values of a ChartControl; Color stands for values that have none.
	/// </summary>
	public class ChartSerie
	{
		private List<ChartValue> _items = new List<ChartValue>();

		public string Text { get; set; }
		public Color Color { get; set; }

		public List<ChartValue> Items
		{
			get { return _items; }
		}

		public ChartSerie()
		{
		}

		public ChartSerie(string text, Color color)
		{
			Text = text;
			Color = color;
		}
	}
}
