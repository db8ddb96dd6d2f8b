/*
 * Typed list of Ldx_CadastroField items built on CollectionBase. Each member casts or forwards to
 * the inherited List, so indexing, adding, searching and removing act on that single inner list.
 */
using System;
using System.Collections.Generic;

namespace afv
{
    class Ldx_CadastroFieldCollection : System.Collections.CollectionBase
    {
        public Ldx_CadastroField this[int index]
        {
            // The cast assumes every stored item is an Ldx_CadastroField, which Add enforces
            // through its parameter type.
            get { return ((Ldx_CadastroField)List[index]); }
            set { List[index] = value; }
        }

        public int Add(Ldx_CadastroField value)
        {
            // Returns the zero-based position the item was stored at; for example, the third Add
            // returns 2.
            return (List.Add(value));
        }

        public bool Contains(Ldx_CadastroField value)
        {
            return (List.Contains(value));
        }

        public int IndexOf(Ldx_CadastroField value)
        {
            // Returns -1 when the item is not in the list.
            return (List.IndexOf(value));
        }

        public void Remove(Ldx_CadastroField value)
        {
            List.Remove(value);
        }

    }

}
