/*
 * Typed wrapper over CollectionBase's inner list for Ldx_CadastroAbas items. Each member forwards
 * to List, so the indexer's cast throws if another type was stored through the untyped list.
 */
using System;
using System.Collections;

namespace afv
{
	/// <summary>
	/// Summary description for Ldx_CadastroAbasCollection.
	/// </summary>
	internal class Ldx_CadastroAbasCollection : CollectionBase
	{
		public Ldx_CadastroAbas this[int index]
		{
			get { return (Ldx_CadastroAbas) List[index]; }
			set { List[index] = value; }
		}
		public int Add(Ldx_CadastroAbas value)
		{
			return(List.Add(value));
		}
		public bool Contains(Ldx_CadastroAbas value)
		{
			return(List.Contains(value));
		}
		public int IndexOf(Ldx_CadastroAbas value)
		{
			return(List.IndexOf(value));
		}
		public void Remove(Ldx_CadastroAbas value)
		{
			List.Remove(value);
		}
	}
}
