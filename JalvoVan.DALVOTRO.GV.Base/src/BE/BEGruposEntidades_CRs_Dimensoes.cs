/*
 * Carries one record made of an identifier, a parent identifier, a subcentre code with its
 * description, and three decimal plafond amounts, all as plain get/set properties over private
 * fields. No setter checks or changes what it stores, so an instance that was never filled reads 0
 * for the numbers and null for the strings.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// The attribute lets serializers that require it copy every private field, and all of those
    /// fields are ints, strings or decimals.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_CRs_Dimensoes : IDisposable
    {
        private int _ID;
        private int _IDGruposEntidadesCRs;
        private string _Subcentro;
        private string _DescricaoSubcentro;
        private decimal _PlafondCabimentos;
        private decimal _PlafondCompromisso;
        private decimal _PlafondDespesa;

        /// <summary>
        /// Dispose releases nothing, so a using block around an instance only adds an empty call.
        /// </summary>
        public void Dispose() { }

        public int ID
        {
            set { this._ID = value; }
            get { return this._ID; }
        }
        public int IDGruposEntidadesCRs
        {
            set { this._IDGruposEntidadesCRs = value; }
            get { return this._IDGruposEntidadesCRs; }
        }
        public string Subcentro
        {
            set { this._Subcentro = value; }
            get { return this._Subcentro; }
        }
        public string DescricaoSubcentro
        {
            set { this._DescricaoSubcentro = value; }
            get { return this._DescricaoSubcentro; }
        }
        /// <summary>
        /// The three plafond amounts are stored as given: nothing here compares them with each
        /// other or rejects negative values.
        /// </summary>
        public decimal PlafondCabimentos
        {
            set { this._PlafondCabimentos = value; }
            get { return this._PlafondCabimentos; }
        }
        public decimal PlafondCompromisso
        {
            set { this._PlafondCompromisso = value; }
            get { return this._PlafondCompromisso; }
        }
        public decimal PlafondDespesa
        {
            set { this._PlafondDespesa = value; }
            get { return this._PlafondDespesa; }
        }
    }
}
