/*
 * Holds one PNE line as a mutable record. It carries its own ID, an IDPedidoDespesa_PNE value and
 * the IDPedidoDespesaLinha of the BEPedidosDespesaLinha it came from, together with description,
 * amounts, states and code fields. There are three constructors: an empty one, one that copies a
 * snapshot of an existing line, and one that takes only the description and amounts. All three
 * leave ID at 0, and none sets IDPedidoDespesa, PNE_TotalCabimentado or the two classifier
 * descriptions, so those keep their defaults until a caller assigns them. Properties store and
 * return fields as given.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// The attribute makes the runtime serializers read and write the private fields below
    /// directly.
    /// </summary>
    [Serializable]
    public  class BEPedidosDespesaLinhas_PNE : IDisposable
    {
        #region Variaveis

        private Int32 id;
        private Int32 idPedidoDespesa_PNE;
        private Int32 idPedidoDespesaLinha;
        
        private string pNE_Descricao;
        private decimal pNE_Quantidade;
        private decimal pNE_PrecoUnitario;
        private decimal pNE_PrecoLiquido;
        private decimal pNE_ValorIVA;
        private decimal pNE_Total;
        /// <summary>
        /// PNE_TotalCabimentado is set by no constructor; it stays 0 until assigned and is
        /// independent of PNE_Total.
        /// </summary>
        private decimal pNE_TotalCabimentado;

        private string estado;
        private string estadoUO;
        private string centroResponsabilidade;
        private string centroResponsabilidadeDescricao;
        private string subcentro;
        private string subcentroDescricao;

        /// <summary>
        /// These three are not filled by the line-copy constructor even though the source line has
        /// an IDPedidoDespesa and similar descriptions, so they start as 0 and null.
        /// </summary>
        private Int32 idPedidoDespesa;
        private string classificadorEconomicoDescricao;
        private string rubricaEntidadeFinanciadoraDescricao;

        #endregion Variaveis

        /// <summary>
        /// Leaves every id at 0, every amount at 0 and every string null.
        /// </summary>
        public BEPedidosDespesaLinhas_PNE()
        {

        }

        /// <summary>
        /// Takes a snapshot of pdl: description, the five amounts, both state values and the two
        /// code and description pairs are copied at call time, so later edits to pdl are not seen
        /// here. pdl.ID becomes IDPedidoDespesaLinha, while IDPedidoDespesa_PNE comes from the
        /// argument. A null pdl throws NullReferenceException on the first read of pdl.ID. For
        /// example, a line with Quantidade 2, PrecoUnitario 10 and Total 24.60 yields
        /// PNE_Quantidade 2, PNE_PrecoUnitario 10 and PNE_Total 24.60, with nothing recalculated.
        /// </summary>
        public BEPedidosDespesaLinhas_PNE(BEPedidosDespesaLinha pdl, Int32 _idPedidoDespesa_PNE)
        {
            this.IDPedidoDespesa_PNE = _idPedidoDespesa_PNE;
            this.IDPedidoDespesaLinha = pdl.ID;
            this.PNE_Descricao = pdl.Descricao;
            this.PNE_PrecoLiquido = pdl.PrecoLiquido;
            this.PNE_PrecoUnitario = pdl.PrecoUnitario;
            this.PNE_Quantidade = pdl.Quantidade;
            this.PNE_Total = pdl.Total;
            this.PNE_ValorIVA = pdl.ValorIVA;
            this.Estado = pdl.Estado;
            this.EstadoUO = pdl.EstadoUO;
            this.CentroResponsabilidade = pdl.CentroResponsabilidade;
            this.CentroResponsabilidadeDescricao = pdl.CentroResponsabilidadeDescricao;
            this.Subcentro = pdl.Subcentro;
            this.SubcentroDescricao = pdl.SubcentroDescricao;
        }

        /// <summary>
        /// Builds a line from explicit values only. IDPedidoDespesa_PNE stays 0, and Estado,
        /// EstadoUO, CentroResponsabilidade, Subcentro and their descriptions stay null, so callers
        /// set them afterwards when needed. Amounts are stored as passed: _PNE_Quantidade 3 with
        /// _PNE_PrecoUnitario 5 does not make PNE_PrecoLiquido 15.
        /// </summary>
        public BEPedidosDespesaLinhas_PNE(Int32 _IDPedidoDespesaLinha,
                                          string _PNE_Descricao,
                                          decimal _PNE_Quantidade,
                                          decimal _PNE_PrecoUnitario,
                                          decimal _PNE_PrecoLiquido,
                                          decimal _PNE_ValorIVA,
                                          decimal _PNE_Total)
        {
            this.IDPedidoDespesaLinha = _IDPedidoDespesaLinha;
            this.PNE_Descricao = _PNE_Descricao;
            this.PNE_Quantidade = _PNE_Quantidade;
            this.PNE_PrecoUnitario = _PNE_PrecoUnitario;
            this.PNE_PrecoLiquido = _PNE_PrecoLiquido;
            this.PNE_ValorIVA = _PNE_ValorIVA;
            this.PNE_Total = _PNE_Total;
        }

        /// <summary>
        /// Empty body: nothing is released and the object remains usable afterwards.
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
        /// Set only by the line-copy constructor; the amounts constructor leaves it at 0.
        /// </summary>
        public Int32 IDPedidoDespesa_PNE
        {
            get
            {
                return this.idPedidoDespesa_PNE;
            }
            set
            {
                this.idPedidoDespesa_PNE = value;
            }
        }

        public Int32 IDPedidoDespesaLinha
        {
            get
            {
                return this.idPedidoDespesaLinha;
            }
            set
            {
                this.idPedidoDespesaLinha = value;
            }
        }

        public string PNE_Descricao
        {
            get
            {
                return this.pNE_Descricao;
            }
            set
            {
                this.pNE_Descricao = value;
            }
        }

        public decimal PNE_Quantidade
        {
            get
            {
                return this.pNE_Quantidade;
            }
            set
            {
                this.pNE_Quantidade = value;
            }
        }

        public decimal PNE_PrecoUnitario
        {
            get
            {
                return this.pNE_PrecoUnitario;
            }
            set
            {
                this.pNE_PrecoUnitario = value;
            }
        }

        public decimal PNE_PrecoLiquido
        {
            get
            {
                return this.pNE_PrecoLiquido;
            }
            set
            {
                this.pNE_PrecoLiquido = value;
            }
        }

        public decimal PNE_ValorIVA
        {
            get
            {
                return this.pNE_ValorIVA;
            }
            set
            {
                this.pNE_ValorIVA = value;
            }
        }

        public decimal PNE_Total
        {
            get
            {
                return this.pNE_Total;
            }
            set
            {
                this.pNE_Total = value;
            }
        }

        public decimal PNE_TotalCabimentado
        {
            get
            {
                return this.pNE_TotalCabimentado;
            }
            set
            {
                this.pNE_TotalCabimentado = value;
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

        public Int32 IDPedidoDespesa
        {
            get { return idPedidoDespesa; }
            set { idPedidoDespesa = value; }
        }

        public string ClassificadorEconomicoDescricao
        {
            get { return classificadorEconomicoDescricao; }
            set { classificadorEconomicoDescricao = value; }
        }

        public string RubricaEntidadeFinanciadoraDescricao
        {
            get { return rubricaEntidadeFinanciadoraDescricao; }
            set { rubricaEntidadeFinanciadoraDescricao = value; }
        }
        #endregion Propriedades

    }
}
