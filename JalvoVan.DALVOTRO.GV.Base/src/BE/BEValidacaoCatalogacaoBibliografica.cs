/*
 * A plain serializable record with one read/write property per private field and an empty Dispose;
 * no property validates, converts or derives a value from another. Money and quantity fields are
 * decimal, so sums avoid the binary rounding errors of double. Until set, strings are null,
 * numbers are 0, the flag is false, dates are DateTime.MinValue and ClassificacaoCodigo is null.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// [Serializable] without parentheses means the same as the [Serializable()] form; every field,
    /// int? included, is a serializable type.
    /// </summary>
    [Serializable]
    public class BEValidacaoCatalogacaoBibliografica : IDisposable
    {
        #region Fields

        string _Descricao;
        string _CentroResponsabilidade;
        /// <summary>
        /// Code and description pairs such as CentroResponsabilidade and Subcentro with their
        /// descriptions are set separately and never kept in step here.
        /// </summary>
        string _CentroResponsabilidadeDescricao;
        string _Subcentro;
        string _SubcentroDescricao;
        string _Dimensoes;
        int _Ano;
        /// <summary>
        /// IDCabimento and Cabimento are stored independently, so a record can carry an ID of 0
        /// with non-null Cabimento text, or the reverse.
        /// </summary>
        int _IDCabimento;
        string _Cabimento;
        /// <summary>
        /// ValorTotal is not computed from Quantidade and ValorItem: with Quantidade 3 and
        /// ValorItem 10.50 it stays 0 on a new object until the caller sets it to 31.50.
        /// </summary>
        decimal _ValorTotal;
        int _ID;
        /// <summary>
        /// CatalogadoEm and DataDocumentoFornecedor are non-nullable, so an unset date reads as
        /// DateTime.MinValue rather than null, and a check for a missing date must compare against
        /// that value.
        /// </summary>
        DateTime _CatalogadoEm;
        string _CatalogadoPor;
        string _Observacoes;
        string _DocumentoFornecedor;
        DateTime _DataDocumentoFornecedor;
        /// <summary>
        /// The ID fields are plain ints, so an unset reference reads as 0; nothing here ties
        /// IDDespesaDocumentoLinha to IDDespesaDocumento.
        /// </summary>
        int _IDDespesaDocumentoLinha;
        int _IDDespesaDocumento;
        int _IDPedidoDespesaLinha;
        decimal _Quantidade;
        decimal _ValorItem;
        /// <summary>
        /// The only nullable field: null keeps a missing classification apart from a classification
        /// code of 0.
        /// </summary>
        int? _ClassificacaoCodigo;
        string _ClassificacaoDescricao;
        bool _InclusaoAcervoUM;
        /// <summary>
        /// These two identifiers are strings, not ints, so they can hold non-numeric text, and null
        /// means unset.
        /// </summary>
        string _IDDocumentoZalreVan;
        string _IDRegistoZalreVan;

        #endregion Fields

        #region Constructors

        public BEValidacaoCatalogacaoBibliografica()
        {
        }

        #endregion Constructors

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion IDisposable Members

        #region Properties
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        public string CentroResponsabilidade
        {
            get { return _CentroResponsabilidade; }
            set { _CentroResponsabilidade = value; }
        }

        public string CentroResponsabilidadeDescricao
        {
            get { return _CentroResponsabilidadeDescricao; }
            set { _CentroResponsabilidadeDescricao = value; }
        }

        public string Subcentro
        {
            get { return _Subcentro; }
            set { _Subcentro = value; }
        }

        public string SubcentroDescricao
        {
            get { return _SubcentroDescricao; }
            set { _SubcentroDescricao = value; }
        }

        public string Dimensoes
        {
            get { return _Dimensoes; }
            set { _Dimensoes = value; }
        }

        public int Ano
        {
            get { return _Ano; }
            set { _Ano = value; }
        }

        public int IDCabimento
        {
            get { return _IDCabimento; }
            set { _IDCabimento = value; }
        }

        public string Cabimento
        {
            get { return _Cabimento; }
            set { _Cabimento = value; }
        }

        public decimal ValorTotal
        {
            get { return _ValorTotal; }
            set { _ValorTotal = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public DateTime CatalogadoEm
        {
            get { return _CatalogadoEm; }
            set { _CatalogadoEm = value; }
        }

        public string CatalogadoPor
        {
            get { return _CatalogadoPor; }
            set { _CatalogadoPor = value; }
        }

        public string Observacoes
        {
            get { return _Observacoes; }
            set { _Observacoes = value; }
        }

        public string DocumentoFornecedor
        {
            get { return _DocumentoFornecedor; }
            set { _DocumentoFornecedor = value; }
        }

        public DateTime DataDocumentoFornecedor
        {
            get { return _DataDocumentoFornecedor; }
            set { _DataDocumentoFornecedor = value; }
        }

        public int IDDespesaDocumentoLinha
        {
            get { return _IDDespesaDocumentoLinha; }
            set { _IDDespesaDocumentoLinha = value; }
        }

        public int IDDespesaDocumento
        {
            get { return _IDDespesaDocumento; }
            set { _IDDespesaDocumento = value; }
        }

        public int IDPedidoDespesaLinha
        {
            get { return _IDPedidoDespesaLinha; }
            set { _IDPedidoDespesaLinha = value; }
        }

        public decimal Quantidade
        {
            get { return _Quantidade; }
            set { _Quantidade = value; }
        }

        public decimal ValorItem
        {
            get { return _ValorItem; }
            set { _ValorItem = value; }
        }

        public int? ClassificacaoCodigo
        {
            get { return _ClassificacaoCodigo; }
            set { _ClassificacaoCodigo = value; }
        }

        public string ClassificacaoDescricao
        {
            get { return _ClassificacaoDescricao; }
            set { _ClassificacaoDescricao = value; }
        }

        public bool InclusaoAcervoUM
        {
            get { return _InclusaoAcervoUM; }
            set { _InclusaoAcervoUM = value; }
        }

        public string IDDocumentoZalreVan
        {
            get { return _IDDocumentoZalreVan; }
            set { _IDDocumentoZalreVan = value; }
        }

        public string IDRegistoZalreVan
        {
            get { return _IDRegistoZalreVan; }
            set { _IDRegistoZalreVan = value; }
        }

        #endregion Properties

    }
}
