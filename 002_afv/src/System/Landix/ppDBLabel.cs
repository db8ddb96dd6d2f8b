using System.Data;

namespace System.Landix
{
	/// <summary>
	/// Shows the value of Field in the row the report is printing.
	/// </summary>
	public class ppDBLabel : ppLabel
	{
		public string Field { get; set; }

		internal override string TextoImpresso(DataRow row)
		{
			if (row == null || string.IsNullOrEmpty(Field) || !row.Table.Columns.Contains(Field))
				return "";
			return Formata(row[Field]);
		}
	}
}
