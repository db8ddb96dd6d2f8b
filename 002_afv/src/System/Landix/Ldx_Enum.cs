using System;

namespace System.Landix
{
	/// <summary>
	/// Holder of the column types used by Ldx_Field, Ldx_DbDataTable.AddCollumn and the grids.
	/// The first four values are also used as numbers: 0 text, 1 decimal, 2 integer, 3 date
	/// (stored as unix time). Every other name is an alias of one of these groups.
	/// </summary>
	public static class Ldx_Enum
	{
		public enum DataTypes
		{
			String = 0, Decimal = 1, Integer = 2, DateTime = 3, BOOLEAN = 4,
			STRING, TEXT, Text, text, VARCHAR, CHAR, Chars, adChar, db_Text, ftString,
			INTEGER, INT, Int, ftInteger,
			Currency, Double, DOUBLE, Float, ftFloat,
			DATE, Date, DATETIME, dataHora, ftDateTime, DATETIME_UNIX, UNIXTIME
		}
	}
}
