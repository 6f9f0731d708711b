/*
 * Adds four DescG strings to a request line, one beside each of the base class's IMOEdificio,
 * IMOLocalizacao, IMOPiso and IMOSala values. They are not tied together: changing a base IMO
 * field leaves its DescG value as it was.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// It has no [Serializable] attribute of its own, and that attribute is not inherited from
    /// BEPedidosDespesaLinha.
    /// </summary>
    public class BEPedidosDespesaLinha_DadosIMO : BEPedidosDespesaLinha
    {
        private string descGEdificio;
        private string descGLocalizacao;
        private string descGPiso;
        private string descGSala;

        public string DescGEdificio
        {
            get
            {
                return this.descGEdificio;
            }
            set
            {
                this.descGEdificio = value;
            }
        }
        public string DescGLocalizacao
        {
            get
            {
                return this.descGLocalizacao;
            }
            set
            {
                this.descGLocalizacao = value;
            }
        }
        public string DescGPiso
        {
            get
            {
                return this.descGPiso;
            }
            set
            {
                this.descGPiso = value;
            }
        }

        public string DescGSala
        {
            get
            {
                return this.descGSala;
            }
            set
            {
                this.descGSala = value;
            }
        }
    }
}
