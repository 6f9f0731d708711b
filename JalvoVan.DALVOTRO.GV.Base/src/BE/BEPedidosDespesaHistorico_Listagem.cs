/*
 * Extends the history entry with a Nome string, stored as given and null until set, without a
 * [Serializable] attribute of its own.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEPedidosDespesaHistorico_Listagem : BEPedidosDespesaHistorico
    {
        private string nome;
        public string Nome
        {
            get
            {
                return this.nome;
            }
            set
            {
                this.nome = value;
            }
        }
    }
}
