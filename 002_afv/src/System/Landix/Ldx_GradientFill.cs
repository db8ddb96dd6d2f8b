using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Landix
{
	/// <summary>
	/// Gradient fill of a rectangle between two colours, in one of the directions the screens
	/// name.
	/// </summary>
	public static class Ldx_GradientFill
	{
		/// <summary>
		/// Several names of the screens' designers mean the same direction.
		/// </summary>
		public enum FillDirection
		{
			LeftToRight,
			Horizontal = LeftToRight,
			HORIZONTAL = LeftToRight,
			ftHorizontal = LeftToRight,
			HorFill = LeftToRight,
			TopToBottom,
			TopBottom = TopToBottom,
			Vertical = TopToBottom,
			Top = TopToBottom,
			Cima = TopToBottom,
			ForwardDiagonal,
			LeftTop = ForwardDiagonal,
			FromPointToPoint = ForwardDiagonal
		}

		public static void Fill(Graphics g, Rectangle area, Color inicio, Color fim, FillDirection direcao)
		{
			if (area.Width <= 0 || area.Height <= 0) return;
			if (inicio == fim)
			{
				using (SolidBrush b = new SolidBrush(inicio)) g.FillRectangle(b, area);
				return;
			}
			LinearGradientMode modo = LinearGradientMode.Horizontal;
			if (direcao == FillDirection.TopToBottom) modo = LinearGradientMode.Vertical;
			else if (direcao == FillDirection.ForwardDiagonal) modo = LinearGradientMode.ForwardDiagonal;
			using (LinearGradientBrush b = new LinearGradientBrush(area, inicio, fim, modo))
				g.FillRectangle(b, area);
		}
	}
}
