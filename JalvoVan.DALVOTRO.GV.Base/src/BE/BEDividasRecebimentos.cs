/*
 * Defines four serializable data holders for debt-receipt records: a header row, its detail lines,
 * and two code/description pairs. Each class keeps one private backing field per public property
 * and does no validation, so a caller reads back exactly what it assigned. The only logic is in
 * two read-only properties, NomeComposto and DimensoesComDescricao, which build display text by
 * string concatenation. No state is shared between instances, no call order is required, and
 * Dispose is empty in every class.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Marked [Serializable], so runtime serializers that rely on it, such as BinaryFormatter,
    /// capture the private fields directly; renaming or retyping a field changes the serialized
    /// shape.
    /// </summary>
    [Serializable()]
    public class BEDividasRecebimentos : IDisposable
    {
        #region Variáveis
            private int _idPrestacao;
            private decimal _valorPrestacao;
            /// <summary>
            /// Nullable, so a missing payment date is stored as null rather than as a sentinel
            /// value, unlike _dataLimite below, which reads as DateTime.MinValue until it is
            /// assigned.
            /// </summary>
            private DateTime? _dataPagamento;
            private DateTime _dataLimite;
            private string _descricaoLinha;
            private string _codigoModoPagamento;
            private string _identificadorPagamento;
            private int _idDividaTransferenciaLinha;
            private string _codigoEntidadeGIAF;
            private string _nif;
            private string _codigoPaisNIF;
            /// <summary>
            /// Nullable like _dataPagamento, whereas _dataDividaInseridoEm further down is not
            /// nullable and holds DateTime.MinValue until it is set.
            /// </summary>
            private DateTime? _dataDocumentoRecebimento;
            private string _codigoDocumentoGIAFRecebimento;
            private string _numRegistoZalreVanRecebimento;
            private string _guidPDFZalreVanRecebimento;
            private int _idReceita;
            private string _descricaoReceita;
            private string _numUtente;
            private string _idTipoUtente;
            private string _nomeUtente;
            private string _codigoEstado;
            private DateTime _dataDividaInseridoEm;
            private string _estado;
            private String _referenciaMB;
            private string _origemID;
            private String _pedidoRecibo;
        #endregion

        #region Construtores
            /// <summary>
            /// Leaves every field at its default: null for strings and nullable dates, 0 for ints
            /// and the decimal, and DateTime.MinValue for the two non-nullable dates, so callers
            /// fill the properties after construction.
            /// </summary>
            public BEDividasRecebimentos() { }
        #endregion

        #region Destrutores

            /// <summary>
            /// Releases nothing because the class holds only managed values; implementing
            /// IDisposable lets instances sit in using blocks, and calling Dispose leaves the data
            /// untouched.
            /// </summary>
            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            /// <summary>   
            /// Id da prestação  
            /// </summary> 
            public int IdPrestacao { get { return _idPrestacao; } set { _idPrestacao = value; } }
            public decimal ValorPrestacao { get { return _valorPrestacao; } set { _valorPrestacao = value; } }
            public DateTime? DataPagamento { get { return _dataPagamento; } set { _dataPagamento = value; } }
            public DateTime DataLimite { get { return _dataLimite; } set { _dataLimite = value; } }
            public string DescricaoLinha { get { return _descricaoLinha; } set { _descricaoLinha = value; } }
            public string CodigoModoPagamento { get { return _codigoModoPagamento; } set { _codigoModoPagamento = value; } }
            public string IdentificadorPagamento { get { return _identificadorPagamento; } set { _identificadorPagamento = value; } }
            public int IdDividaTransferenciaLinha { get { return _idDividaTransferenciaLinha; } set { _idDividaTransferenciaLinha = value; } }
            public string CodigoEntidadeGIAF { get { return _codigoEntidadeGIAF; } set { _codigoEntidadeGIAF = value; } }
            public string NIF { get { return _nif; } set { _nif = value; } }
            public string CodigoPaisNIF { get { return _codigoPaisNIF; } set { _codigoPaisNIF = value; } }
            public DateTime? DataDocumentoRecebimento { get { return _dataDocumentoRecebimento; } set { _dataDocumentoRecebimento = value; } }
            public string CodigoDocumentoGIAFRecebimento { get { return _codigoDocumentoGIAFRecebimento; } set { _codigoDocumentoGIAFRecebimento = value; } }
            public string NumRegistoZalreVanRecebimento { get { return _numRegistoZalreVanRecebimento; } set { _numRegistoZalreVanRecebimento = value; } }
            public string GuidPDFZalreVanRecebimento { get { return _guidPDFZalreVanRecebimento; } set { _guidPDFZalreVanRecebimento = value; } }
            public int IDReceita { get { return _idReceita; } set { _idReceita = value; } }
            public string DescricaoReceita { get { return _descricaoReceita; } set { _descricaoReceita = value; } }
            public string NumUtente { get { return _numUtente; } set { _numUtente = value; } }
            public string IDTipoUtente { get { return _idTipoUtente; } set { _idTipoUtente = value; } }
            public string NomeUtente { get { return _nomeUtente; } set { _nomeUtente = value; } }
            public string CodigoEstado { get { return _codigoEstado; } set { _codigoEstado = value; } }
            public DateTime DataDividaInseridoEm { get { return _dataDividaInseridoEm; } set { _dataDividaInseridoEm = value; } }

            /// <summary>
            /// Nome e NIF, estruturado dessemanecira: Nome (NIF)
            /// </summary>
            public string NomeComposto
            {
                get
                {
                    // In C# string concatenation a null operand becomes empty text, so this never
                    // throws: NomeUtente "Nome" with NIF "123" gives "Nome (123)", a null NIF
                    // gives "Nome ()", and both null give " ()". It is recomputed on each read and
                    // has no backing field, so it is never stored separately.
                    return NomeUtente + " (" + NIF + ")";
                }
            }
            public string Estado { get { return _estado; } set { _estado = value; } }
            public String ReferenciaMB { get { return _referenciaMB; } set { _referenciaMB = value; } }
            public string OrigemID { get { return _origemID; } set { _origemID = value; } }
            public String PedidoRecibo { get { return _pedidoRecibo; } set { _pedidoRecibo = value; } }
        #endregion
    }

    /// <summary>
    /// Detail line for a debt-receipt record that carries its own IdPrestacao and NumLinha
    /// alongside codes and their descriptions, serialized under the same field-based rules as the
    /// header class.
    /// </summary>
    [Serializable()]
    public class BEDividasRecebimentos_Detalhe : IDisposable
    {
        #region Variáveis
            private int _idPrestacao;
            private int _idDocumento;
            private int _numLinha;
            private string _centroResponsabilidade;
            private string _subcentro;
            private string _descricao;
            private decimal _valor;

            /// <summary>
            /// Description fields sit next to their codes, but nothing in this class ties each pair
            /// together, so each one is set independently.
            /// </summary>
            private string _descricaoCentroResponsabilidade;
            private string _descricaoSubcentro;

            private string _dimensoes;
            private string _descricaoDimensoes;
        #endregion

        #region Construtores
            public BEDividasRecebimentos_Detalhe() { }
        #endregion

        #region Destrutores

            /// <summary>
            /// Empty, as in the header class, because there is nothing to release.
            /// </summary>
            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            public int IdPrestacao { get { return _idPrestacao; } set { _idPrestacao = value; } }
            public int IDDocumento { get { return _idDocumento; } set { _idDocumento = value; } }
            public int NumLinha { get { return _numLinha; } set { _numLinha = value; } }
            public string CentroResponsabilidade { get { return _centroResponsabilidade; } set { _centroResponsabilidade = value; } }
            public string Subcentro { get { return _subcentro; } set { _subcentro = value; } }
            public string Descricao { get { return _descricao; } set { _descricao = value; } }
            public decimal Valor { get { return _valor; } set { _valor = value; } }
            public string DescricaoCentroResponsabilidade { get { return _descricaoCentroResponsabilidade; } set { _descricaoCentroResponsabilidade = value; } }
            public string DescricaoSubcentro { get { return _descricaoSubcentro; } set { _descricaoSubcentro = value; } }
            public string Dimensoes { get { return _dimensoes; } set { _dimensoes = value; } }
            public string DescricaoDimensoes { get { return _descricaoDimensoes; } set { _descricaoDimensoes = value; } }

            /// <summary>
            /// Combina as dimensões com a descrição delas, está assim: Dim1/Dim2/..../Dim7 - Descricao da dimensão
            /// </summary>
            public string DimensoesComDescricao
            {
                get
                {
                    // Null parts concatenate as empty text, so Dimensoes "A/B" with a null
                    // DescricaoDimensoes yields "A/B - ", and both null yield " - "; the separator
                    // is always present.
                    return Dimensoes + " - " + DescricaoDimensoes;
                }
            }
        #endregion
    }

    /// <summary>
    /// Plain code/description pair that follows the same empty-Dispose and field-based
    /// serialization pattern as the classes above.
    /// </summary>
    [Serializable()]
    public class BEDividasRecebimentos_Receita : IDisposable
    {
        #region Variáveis
            private string _codigo;
            private string _descricao;

        #endregion

        #region Construtores
            public BEDividasRecebimentos_Receita() { }
        #endregion

        #region Destrutores

            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            public string Codigo { get { return _codigo; } set { _codigo = value; } }
            public string Descricao { get { return _descricao; } set { _descricao = value; } }

        #endregion
    }

    /// <summary>
    /// Same shape as BEDividasRecebimentos_Receita but a distinct type, so instances of the two
    /// cannot be assigned to each other even though their members match.
    /// </summary>
    [Serializable()]
    public class BEDividasRecebimentos_ReceitaRubrica : IDisposable
    {
        #region Variáveis
            private string _codigo;
            private string _descricao;

        #endregion

        #region Construtores
            public BEDividasRecebimentos_ReceitaRubrica() { }
        #endregion

        #region Destrutores

            public void Dispose()
            {

            }

        #endregion

        #region Propriedades

            public string Codigo { get { return _codigo; } set { _codigo = value; } }
            public string Descricao { get { return _descricao; } set { _descricao = value; } }

        #endregion
    }
}
