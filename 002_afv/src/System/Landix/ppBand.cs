using System.Windows.Forms;

namespace System.Landix
{
	/// <summary>
	/// A band of a ppReport, laid out with the report's labels in the designer. The kind of band
	/// (ppBandTitulo, ppBandCabecalho, ppBandGrupo, ppBandDetalhe, ppBandRodape) says when the
	/// report prints it; Print false leaves it out, and AlturaDinamica lets it grow with labels
	/// whose text wraps (ppLabel.Ajustar).
	/// </summary>
	public class ppBand : Panel
	{
		private bool _print = true;

		public bool AlturaDinamica { get; set; }

		public bool Print
		{
			get { return _print; }
			set { _print = value; }
		}
	}
}
