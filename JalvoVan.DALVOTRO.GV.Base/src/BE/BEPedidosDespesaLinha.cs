/*
 * Holds one line of a request as a flat mutable record: code fields with their descriptions,
 * quantity and price amounts, asset and location fields, classification codes, and two parallel
 * sets of state and authorisation data. Every property stores and returns its field unchanged, so
 * no amount is derived from another here. Whatever loads or saves the line must keep Quantidade,
 * PrecoUnitario, PrecoLiquido, ValorIVA and Total consistent itself. The Ano and IDPedidoDespesa
 * pair carries the same request keys as the supplier and history records, and ID is what
 * BEPedidosDespesaLinhas_PNE copies as its IDPedidoDespesaLinha.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// [Serializable] makes the runtime serializers work on the private fields, so the field names
    /// and types below, not the properties, define the serialized form.
    /// BEPedidosDespesaLinha_DadosIMO derives from this class but does not repeat the attribute,
    /// which is not inherited.
    /// </summary>
    [Serializable]
    public class BEPedidosDespesaLinha : IDisposable
    {

        #region Variaveis

        private Int32 id;

        private Int16 ano;

        private Int32 idPedidoDespesa;

        /// <summary>
        /// Each code field in this group has a matching Descricao field. The class never looks one
        /// up from the other, so a changed code keeps its old description until the caller replaces
        /// both.
        /// </summary>
        private string centroResponsabilidade;

        private string centroResponsabilidadeDescricao;

        private string subcentro;

        private string subcentroDescricao;

        private string tipoDespesa;

        private string tipoDespesaDescricao;

        /// <summary>
        /// CPV is stored as any string, null or empty included, with no format or length check.
        /// </summary>
        private string cPV;

        /// <summary>
        /// The decimals from Quantidade to Total are independent stored values with no formula
        /// between them. For example, setting Quantidade 2 and PrecoUnitario 10 leaves
        /// PrecoLiquido, ValorIVA and Total at 0 until each is assigned.
        /// </summary>
        private decimal quantidade;

        private decimal precoUnitario;

        private decimal precoLiquido;

        /// <summary>
        /// TaxaIVA is kept apart from ValorIVA; changing the rate does not recompute the stored
        /// amount.
        /// </summary>
        private decimal taxaIVA;

        private decimal valorIVA;

        /// <summary>
        /// Whatever Total holds when the BEPedidosDespesaLinhas_PNE copy constructor runs becomes
        /// PNE_Total there; later edits to this line do not reach that copy.
        /// </summary>
        private decimal total;

        private string descricao;

        /// <summary>
        /// MapaCIBE defaults to false. Nothing here links it to CodigoCIBE or the other asset
        /// fields, which can hold values whatever the flag says.
        /// </summary>
        private bool mapaCIBE;

        private string classe;

        private string tipoBem;

        private string bem;

        private string descricaoBem;

        private string codigoCIBE;

        /// <summary>
        /// The IMO fields are plain strings. BEPedidosDespesaLinha_DadosIMO adds a DescG value
        /// beside four of them (Edificio, Localizacao, Piso, Sala), but this class holds no
        /// descriptions for them.
        /// </summary>
        private string iMOLocalizacao;

        private string iMOEdificio;

        private string iMOPiso;

        private string iMOSala;

        private string iMOMarca;

        private string iMOModelo;

        private string iMOObservacoes;

        /// <summary>
        /// These four strings come in code and description pairs. BEPedidosDespesaLinhas_PNE names
        /// its own copies ClassificadorEconomicoDescricao and RubricaEntidadeFinanciadoraDescricao,
        /// and its copy constructor does not fill them from here.
        /// </summary>
        private string codigoClassificadorEconomico;
        private string descricaoClassificadorEconomico;
        private string rubricaEntidadeFinanciadora;
        private string descricaoRubricaEntidadeFinanciadora;

        private string contaProjeto;

        /// <summary>
        /// Estado, AutorizadaEm and AutorizadaPor form one set and the UO fields a second,
        /// independent set; setting one never touches the other. The PNE copy constructor takes
        /// Estado and EstadoUO but neither date nor author.
        /// </summary>
        private string estado;

        /// <summary>
        /// Nullable, so a line never authorised reads as null instead of DateTime.MinValue. Readers
        /// must check HasValue before using Value, which throws InvalidOperationException when
        /// empty.
        /// </summary>
        private DateTime? autorizadaEm;

        private string autorizadaPor;

        private string estadoUO;

        /// <summary>
        /// Same nullable rule as AutorizadaEm, applied to the second set.
        /// </summary>
        private DateTime? autorizadaEmUO;
        private string autorizadaPorUO;
        #endregion Variaveis

        /// <summary>
        /// Leaves strings null, decimals 0, MapaCIBE false and both authorisation dates null.
        /// </summary>
        public BEPedidosDespesaLinha()
            : base()
        {
        }

        /// <summary>
        /// Dispose has an empty body; it frees nothing and the line stays usable after it.
        /// </summary>
        public void Dispose()
        {
        }

        #region Propriedades

        public Int32 ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Ano is Int16, limiting it to -32768 to 32767, while ID and IDPedidoDespesa are Int32.
        /// </summary>
        public Int16 Ano
        {
            get
            {
                return this.ano;
            }
            set
            {
                this.ano = value;
            }
        }

        public Int32 IDPedidoDespesa
        {
            get
            {
                return this.idPedidoDespesa;
            }
            set
            {
                this.idPedidoDespesa = value;
            }
        }

        public string CentroResponsabilidade
        {
            get
            {
                return this.centroResponsabilidade;
            }
            set
            {
                this.centroResponsabilidade = value;
            }
        }

        public string CentroResponsabilidadeDescricao
        {
            get
            {
                return this.centroResponsabilidadeDescricao;
            }
            set
            {
                this.centroResponsabilidadeDescricao = value;
            }
        }

        public string Subcentro
        {
            get
            {
                return this.subcentro;
            }
            set
            {
                this.subcentro = value;
            }
        }

        public string SubcentroDescricao
        {
            get
            {
                return this.subcentroDescricao;
            }
            set
            {
                this.subcentroDescricao = value;
            }
        }

        public string TipoDespesa
        {
            get
            {
                return this.tipoDespesa;
            }
            set
            {
                this.tipoDespesa = value;
            }
        }

        public string TipoDespesaDescricao
        {
            get
            {
                return this.tipoDespesaDescricao;
            }
            set
            {
                this.tipoDespesaDescricao = value;
            }
        }

        public string CPV
        {
            get
            {
                return this.cPV;
            }
            set
            {
                this.cPV = value;
            }
        }

        /// <summary>
        /// Accepts any decimal, including zero and negatives, with no rounding.
        /// </summary>
        public decimal Quantidade
        {
            get
            {
                return this.quantidade;
            }
            set
            {
                this.quantidade = value;
            }
        }

        public decimal PrecoUnitario
        {
            get
            {
                return this.precoUnitario;
            }
            set
            {
                this.precoUnitario = value;
            }
        }

        public decimal PrecoLiquido
        {
            get
            {
                return this.precoLiquido;
            }
            set
            {
                this.precoLiquido = value;
            }
        }

        public decimal TaxaIVA
        {
            get
            {
                return this.taxaIVA;
            }
            set
            {
                this.taxaIVA = value;
            }
        }

        public decimal ValorIVA
        {
            get
            {
                return this.valorIVA;
            }
            set
            {
                this.valorIVA = value;
            }
        }

        public decimal Total
        {
            get
            {
                return this.total;
            }
            set
            {
                this.total = value;
            }
        }

        public string Descricao
        {
            get
            {
                return this.descricao;
            }
            set
            {
                this.descricao = value;
            }
        }

        public bool MapaCIBE
        {
            get
            {
                return this.mapaCIBE;
            }
            set
            {
                this.mapaCIBE = value;
            }
        }

        public string Classe
        {
            get
            {
                return this.classe;
            }
            set
            {
                this.classe = value;
            }
        }

        public string TipoBem
        {
            get
            {
                return this.tipoBem;
            }
            set
            {
                this.tipoBem = value;
            }
        }

        public string Bem
        {
            get
            {
                return this.bem;
            }
            set
            {
                this.bem = value;
            }
        }

        public string DescricaoBem
        {
            get
            {
                return this.descricaoBem;
            }
            set
            {
                this.descricaoBem = value;
            }
        }

        public string CodigoCIBE
        {
            get
            {
                return this.codigoCIBE;
            }
            set
            {
                this.codigoCIBE = value;
            }
        }

        public string IMOLocalizacao
        {
            get
            {
                return this.iMOLocalizacao;
            }
            set
            {
                this.iMOLocalizacao = value;
            }
        }

        public string IMOEdificio
        {
            get
            {
                return this.iMOEdificio;
            }
            set
            {
                this.iMOEdificio = value;
            }
        }

        public string IMOPiso
        {
            get
            {
                return this.iMOPiso;
            }
            set
            {
                this.iMOPiso = value;
            }
        }

        public string IMOSala
        {
            get
            {
                return this.iMOSala;
            }
            set
            {
                this.iMOSala = value;
            }
        }

        public string IMOMarca
        {
            get
            {
                return this.iMOMarca;
            }
            set
            {
                this.iMOMarca = value;
            }
        }

        public string IMOModelo
        {
            get
            {
                return this.iMOModelo;
            }
            set
            {
                this.iMOModelo = value;
            }
        }

        public string IMOObservacoes
        {
            get
            {
                return this.iMOObservacoes;
            }
            set
            {
                this.iMOObservacoes = value;
            }
        }

        public string ContaProjeto
        {
            get
            {
                return this.contaProjeto;
            }
            set
            {
                this.contaProjeto = value;
            }
        }

        public string CodigoClassificadorEconomico
        {
            get
            {
                return this.codigoClassificadorEconomico;
            }
            set
            {
                this.codigoClassificadorEconomico = value;
            }
        }

        public string DescricaoClassificadorEconomico
        {
            get
            {
                return this.descricaoClassificadorEconomico;
            }set
            {
                this.descricaoClassificadorEconomico = value;
            }
        
        }
        public string RubricaEntidadeFinanciadora
        {
            get
            {
                return this.rubricaEntidadeFinanciadora;
            }
            set
            {
                this.rubricaEntidadeFinanciadora = value;
            }
        }

        public string DescricaoRubricaEntidadeFinanciadora
        {
            get
            {
                return this.descricaoRubricaEntidadeFinanciadora;
            }
            set
            {
                this.descricaoRubricaEntidadeFinanciadora = value;
            }
        }

        public string Estado
        {
            get
            {
                return this.estado;
            }
            set
            {
                this.estado = value;
            }
        }

        public DateTime? AutorizadaEm
        {
            get
            {
                return this.autorizadaEm;
            }
            set
            {
                this.autorizadaEm = value;
            }
        }

        public string AutorizadaPor
        {
            get
            {
                return this.autorizadaPor;
            }
            set
            {
                this.autorizadaPor = value;
            }
        }

        public string EstadoUO
        {
            get
            {
                return this.estadoUO;
            }
            set
            {
                this.estadoUO = value;
            }
        }

        public DateTime? AutorizadaEmUO
        {
            get
            {
                return this.autorizadaEmUO;
            }
            set
            {
                this.autorizadaEmUO = value;
            }
        }

        public string AutorizadaPorUO
        {
            get
            {
                return this.autorizadaPorUO;
            }
            set
            {
                this.autorizadaPorUO = value;
            }
        }
        #endregion Propriedades

    }
}
