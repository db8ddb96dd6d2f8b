using System;
using System.Collections.Generic;

namespace System.Landix
{
	/// <summary>
	/// Table definition of the program: OpenUpgradeTable creates the table with its fields, or
	/// adds to an existing one the fields it lacks. It never drops a column (loads add their own).
	/// </summary>
	public class Ldx_EngineTable : IDisposable
	{
		private readonly Ldx_DbConnection _conexao;
		private readonly string _tabela;
		private readonly List<Ldx_Field> _campos = new List<Ldx_Field>();

		public Ldx_EngineTable(Ldx_DbConnection conexao, string tabela)
		{
			_conexao = conexao;
			_tabela = tabela;
		}

		public void AddField(Ldx_Field campo)
		{
			_campos.Add(campo);
		}

		public bool OpenUpgradeTable()
		{
			if (!_conexao.ExistTable(_tabela))
			{
				List<string> defs = new List<string>();
				List<string> chaves = new List<string>();
				foreach (Ldx_Field campo in _campos)
				{
					defs.Add(campo.Definicao(true));
					if (campo.Chave)
						chaves.Add(campo.Nome);
				}
				if (chaves.Count > 0)
					defs.Add("PRIMARY KEY (" + string.Join(", ", chaves.ToArray()) + ")");
				return _conexao.Execute("CREATE TABLE " + _tabela + " (" + string.Join(", ", defs.ToArray()) + ")") >= 0;
			}
			List<string> existentes = _conexao.Colunas(_tabela);
			foreach (Ldx_Field campo in _campos)
			{
				if (existentes.Exists(c => string.Compare(c, campo.Nome, true) == 0))
					continue;
				if (_conexao.Execute("ALTER TABLE " + _tabela + " ADD COLUMN " + campo.Definicao(false)) < 0)
					return false;
			}
			return true;
		}

		public void Dispose()
		{
			_campos.Clear();
		}
	}
}
