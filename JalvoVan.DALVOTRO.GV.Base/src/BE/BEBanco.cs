/*
 * Pairs a Codigo string with a Descricao string; it lacks the Serializable attribute, so
 * BinaryFormatter cannot serialize it.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEBanco
    {
        private string _Codigo;
        private string _Descricao;
        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }
        public BEBanco() { }
    }
}
