using System;

namespace System.Landix
{
	/// <summary>
	/// Column of a table made by Ldx_EngineTable: name, type, size, decimals, not-null flag,
	/// default value and key flag.
	/// </summary>
	public class Ldx_Field
	{
		internal string Nome;
		internal Ldx_Enum.DataTypes Tipo;
		internal int Tamanho;
		internal int Decimais;
		internal bool NaoNulo;
		internal string Padrao;
		internal bool Chave;
		internal bool AutoIncremento;

		public Ldx_Field(string nome, Ldx_Enum.DataTypes tipo, int tamanho)
			: this(nome, tipo, tamanho, 0, false, null, false, false)
		{
		}

		public Ldx_Field(string nome, Ldx_Enum.DataTypes tipo, int tamanho, int decimais, bool naonulo, string padrao, bool chave, bool autoincremento)
		{
			Nome = nome;
			Tipo = tipo;
			Tamanho = tamanho;
			Decimais = decimais;
			NaoNulo = naonulo;
			Padrao = padrao;
			Chave = chave;
			AutoIncremento = autoincremento;
		}

		/// <summary>
		/// The group of a type: 0 text, 1 decimal, 2 integer, 3 date, 4 boolean.
		/// </summary>
		internal static int Grupo(Ldx_Enum.DataTypes tipo)
		{
			switch (tipo)
			{
				case Ldx_Enum.DataTypes.Decimal:
				case Ldx_Enum.DataTypes.Currency:
				case Ldx_Enum.DataTypes.Double:
				case Ldx_Enum.DataTypes.DOUBLE:
				case Ldx_Enum.DataTypes.Float:
				case Ldx_Enum.DataTypes.ftFloat:
					return 1;
				case Ldx_Enum.DataTypes.Integer:
				case Ldx_Enum.DataTypes.INTEGER:
				case Ldx_Enum.DataTypes.INT:
				case Ldx_Enum.DataTypes.Int:
				case Ldx_Enum.DataTypes.ftInteger:
					return 2;
				case Ldx_Enum.DataTypes.DateTime:
				case Ldx_Enum.DataTypes.DATE:
				case Ldx_Enum.DataTypes.Date:
				case Ldx_Enum.DataTypes.DATETIME:
				case Ldx_Enum.DataTypes.dataHora:
				case Ldx_Enum.DataTypes.ftDateTime:
				case Ldx_Enum.DataTypes.DATETIME_UNIX:
				case Ldx_Enum.DataTypes.UNIXTIME:
					return 3;
				case Ldx_Enum.DataTypes.BOOLEAN:
					return 4;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Column definition for CREATE TABLE / ALTER TABLE ADD COLUMN. Dates are unix-time
		/// integers. NOT NULL is left out when adding to an existing table.
		/// </summary>
		internal string Definicao(bool naonulo)
		{
			string tipo;
			switch (Grupo(Tipo))
			{
				case 1: tipo = "NUMERIC(" + Tamanho + "," + Decimais + ")"; break;
				case 2: tipo = "INTEGER"; break;
				case 3: tipo = "INTEGER"; break;
				case 4: tipo = "BOOLEAN"; break;
				default: tipo = "VARCHAR(" + Tamanho + ")"; break;
			}
			string def = Nome + " " + tipo;
			if (naonulo && NaoNulo)
				def += " NOT NULL";
			if (Padrao != null)
			{
				decimal d;
				if (Grupo(Tipo) != 0 && decimal.TryParse(Padrao, Globalization.NumberStyles.Number, Globalization.CultureInfo.InvariantCulture, out d))
					def += " DEFAULT " + Padrao;
				else
					def += " DEFAULT '" + Padrao.Replace("'", "''") + "'";
			}
			return def;
		}
	}
}
