/*
 * Holds one record as private fields behind plain get/set properties, with no validation and no
 * link between fields. Callers set and read the values in any order, and a new instance holds only
 * defaults (0, null, false or DateTime.MinValue).
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Serializable makes serializers copy the private fields by name, so renaming a field changes
    /// the stored form.
    /// </summary>
    [Serializable] 
    public class BEPedidosRecibo : IDisposable 
    { 
	/// <summary>
	/// _Ano is a short, so it accepts only values from -32768 to 32767. Assigning an int to the Ano
	/// property needs an explicit cast.
	/// </summary>
	private short _Ano;
	private int _ID;
	/// <summary>
	/// IDDivida is kept separately from ID, and the class never checks that the referenced record
	/// exists or that the two values differ.
	/// </summary>
	private int _IDDivida;
	private string _CR;
	private string _SubCentro;
	private string _Estado;
	private string _CodCliente;
	private string _NIFCliente;
	private string _NomeCliente;
	private string _CodigoBanco;
	/// <summary>
	/// This decimal starts at 0 and may be set to any value, including a negative one, because the
	/// setter does no checks.
	/// </summary>
	private decimal _Valor;
	/// <summary>
	/// Both DataEstado and CriadoEm are non-nullable DateTime values, so they read
	/// DateTime.MinValue until assigned.
	/// </summary>
	private DateTime _DataEstado;
	private string _CriadoPor;
	private DateTime _CriadoEm;
	/// <summary>
	/// The ZalreVan identifiers and the proof-document identifiers are kept apart, so a receipt can
	/// point to its own document and to a separate proof.
	/// </summary>
	private string _IDRegistoZalreVan;
	private string _IDdocumentoZalreVan;
	private string _ComprovativoZalreVanRegisto;
	private string _ComprovativoZalreVanDocumento;
	private string _EmitidoPor;
	/// <summary>
	/// Unlike the int ID, this identifier is a string, and it may be null when no value has been
	/// assigned.
	/// </summary>
	private string _IDReciboGIAF;
	private string _Observacao;
 
        /// <summary>
        /// The public parameterless constructor leaves every field at its default value.
        /// </summary>
        public BEPedidosRecibo() 
        { 
        } 
 
        /// <summary>
        /// Dispose does nothing, so disposing an instance does not clear its values or make it
        /// unusable.
        /// </summary>
        public void Dispose() 
        { 
        } 
 
        public short Ano 
        { 
            get { return _Ano; } 
	set { _Ano = value; } 
        } 
        public int ID 
        { 
            get { return _ID; } 
	set { _ID = value; } 
        } 
        public int IDDivida 
        { 
            get { return _IDDivida; } 
	set { _IDDivida = value; } 
        } 
        public string CR 
        { 
            get { return _CR; } 
	set { _CR = value; } 
        } 
        public string SubCentro 
        { 
            get { return _SubCentro; } 
	set { _SubCentro = value; } 
        } 
        public string Estado 
        { 
            get { return _Estado; } 
	set { _Estado = value; } 
        } 
        public string CodCliente 
        { 
            get { return _CodCliente; } 
	set { _CodCliente = value; } 
        } 
        public string NIFCliente 
        { 
            get { return _NIFCliente; } 
	set { _NIFCliente = value; } 
        } 
        public string NomeCliente 
        { 
            get { return _NomeCliente; } 
	set { _NomeCliente = value; } 
        } 
        public string CodigoBanco 
        { 
            get { return _CodigoBanco; } 
	set { _CodigoBanco = value; } 
        } 
        public decimal Valor 
        { 
            get { return _Valor; } 
	set { _Valor = value; } 
        } 
        public DateTime DataEstado 
        { 
            get { return _DataEstado; } 
	set { _DataEstado = value; } 
        } 
        public string CriadoPor 
        { 
            get { return _CriadoPor; } 
	set { _CriadoPor = value; } 
        } 
        public DateTime CriadoEm 
        { 
            get { return _CriadoEm; } 
	set { _CriadoEm = value; } 
        } 
        public string IDRegistoZalreVan 
        { 
            get { return _IDRegistoZalreVan; } 
	set { _IDRegistoZalreVan = value; } 
        } 
        public string IDdocumentoZalreVan 
        { 
            get { return _IDdocumentoZalreVan; } 
	set { _IDdocumentoZalreVan = value; } 
        } 
        public string ComprovativoZalreVanRegisto 
        { 
            get { return _ComprovativoZalreVanRegisto; } 
	set { _ComprovativoZalreVanRegisto = value; } 
        } 
        public string ComprovativoZalreVanDocumento 
        { 
            get { return _ComprovativoZalreVanDocumento; } 
	set { _ComprovativoZalreVanDocumento = value; } 
        } 
        public string EmitidoPor 
        { 
            get { return _EmitidoPor; } 
	set { _EmitidoPor = value; } 
        } 
        public string IDReciboGIAF 
        { 
            get { return _IDReciboGIAF; } 
	set { _IDReciboGIAF = value; } 
        } 
        public string Observacao 
        { 
            get { return _Observacao; } 
	set { _Observacao = value; } 
        } 
    } // EOC 
} // EON 
