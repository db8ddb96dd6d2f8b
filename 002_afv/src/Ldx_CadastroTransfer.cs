/*
 * Holds a source table name, a destination table name and a flag for taking only modified records.
 * The only constructor sets all three, and the properties allow them to be changed later.
 */
namespace afv
{
    public class Ldx_CadastroTransfer
    {
        private string _origem = "";
        private string _destino;
        private bool _modificados;

        public Ldx_CadastroTransfer(string tableorigem, string tabledestino, bool somentemodificados)
        {
            _origem = tableorigem;
            _destino = tabledestino;
            _modificados = somentemodificados;
        }

        public string Origem
        {
            get { return _origem; }
            set { _origem = value; }
        }

        public string Destino
        {
            get { return _destino; }
            set { _destino = value; }
        }

        public bool Modificados
        {
            get { return _modificados; }
            set { _modificados = value; }
        }
    }
}
