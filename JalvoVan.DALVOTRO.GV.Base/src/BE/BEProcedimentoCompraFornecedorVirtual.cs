/*
 * Holds a code and a description as two plain get/set properties, and it can be serialized.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable] 
    public class BEProcedimentoCompraFornecedorVirtual : IDisposable 
    { 
	private string _CodigoProcedimento;
	private string _DescricaoProcedimento;
 
        public BEProcedimentoCompraFornecedorVirtual() 
        { 
        } 
 
        public void Dispose() 
        { 
        } 
 
        /// <summary>
        /// The property names (ProcedimentoCodigo, ProcedimentoDescricao) differ from the field
        /// names (_CodigoProcedimento, _DescricaoProcedimento). Field-based serialization uses the
        /// field names, while property-based binding uses the property names.
        /// </summary>
        public string ProcedimentoCodigo 
        { 
            get { return _CodigoProcedimento; } 
	set { _CodigoProcedimento = value; } 
        } 
        public string ProcedimentoDescricao 
        { 
            get { return _DescricaoProcedimento; } 
	set { _DescricaoProcedimento = value; } 
        } 
    } // EOC 
} // EON 
