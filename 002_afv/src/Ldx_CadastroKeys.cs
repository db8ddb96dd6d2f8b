/*
 * Pairs a field name with a value. Class_Fo_Cliente adds one such key, CDCL with the client code,
 * to a registration's key list.
 */
using System;

namespace afv
{
    public class Ldx_CadastroKeys
    {
        private string _field = "";
        private Object _value;

        public Ldx_CadastroKeys(string field, Object value)
        {
            _field = field;
            _value = value;
        }

        public string Field
        {
            get { return _field; }
            set { _field = value; }
        }

        public Object Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
