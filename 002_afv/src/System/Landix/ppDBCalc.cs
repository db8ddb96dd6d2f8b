using System.Data;

namespace System.Landix
{
	/// <summary>
	/// Counts the rows that have Field (DcCalc.CONTAR) or sums Field (DcCalc.SOMAR) over the rows
	/// printed so far; with CalculaGrupo it starts again whenever a group band of the report breaks.
	/// </summary>
	public class ppDBCalc : ppDBLabel
	{
		private decimal _total;

		public DcCalc TipoCalculo { get; set; }

		internal void Zera()
		{
			_total = 0;
		}

		internal void Acumula(DataRow row)
		{
			if (string.IsNullOrEmpty(Field) || !row.Table.Columns.Contains(Field))
				return;
			object valor = row[Field];
			if (valor == null || valor is DBNull)
				return;
			if (TipoCalculo == DcCalc.CONTAR)
				_total++;
			else
				_total += Convert.ToDecimal(valor, System.Globalization.CultureInfo.InvariantCulture);
		}

		internal override string TextoImpresso(DataRow row)
		{
			if (TipoCalculo == DcCalc.CONTAR)
				return Formata((int)_total);
			return Formata(_total);
		}
	}
}
