/*
 * Serializable row for a PDSP line grouped by responsible user and dimension: line and request
 * IDs, year, PedidoCompromisso and PDSP codes, the CentroResponsabilidade, Subcentro and Dimensao
 * with their descriptions, a text description, an amount, the responsible login and NotasPNE.
 * Fields carry no access modifier, so C# makes them private, and each is reached only through its
 * get/set property.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEPDSP_PorResponsavelDimensao
    {
        #region Atributos privados

        /// <summary>
        /// IDLinha and IDPedidoDespesa are separate ints, so several rows can share one
        /// IDPedidoDespesa while differing by IDLinha.
        /// </summary>
        int _IDLinha;
        int _IDPedidoDespesa;
        /// <summary>
        /// Ano is Int16, limiting it to 32767 and matching the BEDespesas classes that also use
        /// Int16 for the year.
        /// </summary>
        Int16 _Ano;
        string _PedidoCompromisso;
        string _PDSP;
        string _CentroResponsabilidade;
        string _CentroResponsabilidadeDescricao;
        string _Subcentro;
        string _SubcentroDescricao;
        string _Dimensao;
        string _DimensaoDescricao;
        /// <summary>
        /// DimensaoDescricaoALL is a separate field from DimensaoDescricao and is not derived from
        /// it or from the centre and subcentre descriptions; whoever fills the row sets both.
        /// </summary>
        string _DimensaoDescricaoALL;
        string _Descricao;
        /// <summary>
        /// Valor is a decimal, so amounts keep exact base-ten cents and default to 0 when unset.
        /// </summary>
        decimal _Valor;
        string _LoginResponsavel;
        string _NotasPNE;
        #endregion

        #region Atributos públicos
        public int IDLinha
        {
            get { return _IDLinha; }
            set { _IDLinha = value; }
        }
	
        public int IDPedidoDespesa
        {
            get { return _IDPedidoDespesa; }
            set { _IDPedidoDespesa = value; }
        }
        public Int16 Ano
        {
            get { return _Ano; }
            set { _Ano = value; }
        }
        public string PedidoCompromisso
        {
            get { return _PedidoCompromisso; }
            set { _PedidoCompromisso = value; }
        }
        public string PDSP
        {
            get { return _PDSP; }
            set { _PDSP = value; }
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
        public string Dimensao
        {
            get { return _Dimensao; }
            set { _Dimensao = value; }
        }
        public string DimensaoDescricao
        {
            get { return _DimensaoDescricao; }
            set { _DimensaoDescricao = value; }
        }
        public string DimensaoDescricaoALL
        {
            get { return _DimensaoDescricaoALL; }
            set { _DimensaoDescricaoALL = value; }
        }
        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }
        public decimal Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
        public string LoginResponsavel
        {
            get { return _LoginResponsavel; }
            set { _LoginResponsavel = value; }
        }
        public string NotasPNE
        {
            get { return _NotasPNE; }
            set { _NotasPNE = value; }
        }
        #endregion
    }
}
