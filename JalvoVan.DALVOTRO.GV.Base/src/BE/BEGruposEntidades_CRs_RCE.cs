/*
 * Carries one record that pairs a parent identifier with an economic classifier code and its
 * description, plus three decimal plafond amounts, as plain get/set properties. It has the same
 * shape as the subcentre record, with the classifier pair in place of the subcentre pair, and its
 * setters likewise store values unchecked.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// All fields are value types or strings, so serializers that honour this attribute can copy
    /// the whole object.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_CRs_RCE : IDisposable
    {
        private int _ID;
        private int _IDGruposEntidadesCRs;
        private string _ClassificadorEconomico;
        private string _DescricaoClassificadorEconomico;
        private decimal _PlafondCabimentos;
        private decimal _PlafondCompromisso;
        private decimal _PlafondDespesa;

        /// <summary>
        /// Empty Dispose: the class holds no resources, and disposing an instance leaves its values
        /// readable.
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
        public string ClassificadorEconomico
        {
            set { this._ClassificadorEconomico = value; }
            get { return this._ClassificadorEconomico; }
        }
        public string DescricaoClassificadorEconomico
        {
            set { this._DescricaoClassificadorEconomico = value; }
            get { return this._DescricaoClassificadorEconomico; }
        }
        /// <summary>
        /// The cabimentos, compromisso and despesa amounts are independent decimals, with no rule
        /// tying one to another.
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
