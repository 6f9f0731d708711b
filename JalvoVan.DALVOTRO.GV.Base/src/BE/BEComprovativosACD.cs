/*
 * A flat record that mixes int identifiers, a short Ano, decimal amounts, text and a bool, with
 * each property reading and writing its own private field and no logic linking any of them.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BEComprovativosACD
    {
        private int _IDCab;

        public int IDCab
        {
            get { return this._IDCab; }
            set { this._IDCab = value; }
        }

        /// <summary>
        /// Ano is a short, so it holds values only up to 32767, and an int year needs an explicit
        /// cast before it can be assigned.
        /// </summary>
        private short _Ano;

        public short Ano
        {
            get { return this._Ano; }
            set { this._Ano = value; }
        }

        private String _Dimensao;

        public String Dimensao
        {
            get { return this._Dimensao; }
            set { this._Dimensao = value; }
        }

        private int _IDDespesaDocumento;

        public int IDDespesaDocumento
        {
            get { return this._IDDespesaDocumento; }
            set { this._IDDespesaDocumento = value; }
        }

        private int _IDDespesasDocumentosLinhas;

        public int IDDespesasDocumentosLinhas
        {
            get { return this._IDDespesasDocumentosLinhas; }
            set { this._IDDespesasDocumentosLinhas = value; }
        }

        private String _DescricaoDDL;

        public String DescricaoDDL
        {
            get { return this._DescricaoDDL; }
            set { this._DescricaoDDL = value; }
        }

        /// <summary>
        /// ValorAcordado and ValorComprovado are set separately and are never compared here; both
        /// default to 0m, so an unset amount cannot be told apart from a real zero.
        /// </summary>
        private decimal _ValorAcordado;

        public decimal ValorAcordado
        {
            get { return this._ValorAcordado; }
            set { this._ValorAcordado = value; }
        }

        private decimal _ValorComprovado;

        public decimal ValorComprovado
        {
            get { return this._ValorComprovado; }
            set { this._ValorComprovado = value; }
        }

        private String _Observacoes;

        public String Observacoes
        {
            get { return this._Observacoes; }
            set { this._Observacoes = value; }
        }

        private int _IDComp;

        public int IDComp
        {
            get { return this._IDComp; }
            set { this._IDComp = value; }
        }


        /// <summary>
        /// CabimentoComprovado is a stored flag, not one derived from the two amounts: a
        /// ValorComprovado equal to ValorAcordado leaves it false until a caller sets it.
        /// </summary>
        private bool _CabimentoComprovado;

        public bool CabimentoComprovado
        {
            get { return this._CabimentoComprovado; }
            set { this._CabimentoComprovado = value; }
        }        
    }
}
