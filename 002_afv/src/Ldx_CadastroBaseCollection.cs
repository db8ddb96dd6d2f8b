/*
 * Typed list of Ldx_CadastroBase items built on CollectionBase, with each member forwarding to the
 * inner List. The Ldx_Cadastro that owns it is passed in at construction.
 */
using System;
using System.Landix;
using System.Windows.Forms;
namespace afv {
	internal class Ldx_CadastroBaseCollection : System.Collections.CollectionBase {
		Ldx_Cadastro _parent;
		//------------------------------------------------------------------------------------------
		internal Ldx_CadastroBaseCollection(Ldx_Cadastro parent) {
			_parent = parent;
		}
		//------------------------------------------------------------------------------------------
		public Ldx_CadastroBase this[int index] {
			// The cast throws if the slot holds an object of another type.
			get { return (Ldx_CadastroBase) List[index]; }
			set { List[index] = value; }
		}
		//------------------------------------------------------------------------------------------
		public int Add(Ldx_CadastroBase value) {
			// Returns the zero-based index of the new item; CollectionBase rejects null with an
			// ArgumentNullException.
			return(List.Add(value));
		}
		//------------------------------------------------------------------------------------------
		public bool Contains(Ldx_CadastroBase value) {
			// Contains and IndexOf compare with Equals; IndexOf gives -1 when the item is absent.
			return(List.Contains(value));
		}
		//------------------------------------------------------------------------------------------
		public int IndexOf(Ldx_CadastroBase value) {
			return(List.IndexOf(value));
		}
		//------------------------------------------------------------------------------------------
		public void Remove(Ldx_CadastroBase value) {
			// CollectionBase throws an ArgumentException when the item is not in the list; only
			// the first match is removed.
			List.Remove(value);
		}
	}
}
