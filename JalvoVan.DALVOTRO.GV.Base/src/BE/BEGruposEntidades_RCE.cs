/*
 * Carries a group-level economic-classifier plafond record. Its members match
 * BEGruposEntidades_CRs_RCE, except that the parent key is IDGrupo rather than
 * IDGruposEntidadesCRs. Setters store values unchecked, and Dispose does nothing.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEGruposEntidades_RCE : IDisposable
    {
        private int _ID;
        /// <summary>
        /// This is the only member whose name differs from the CR-level RCE record, and it holds a
        /// group identifier.
        /// </summary>
        private int _IDGrupo;
        private string _ClassificadorEconomico;
        private string _DescricaoClassificadorEconomico;
        private decimal _PlafondCabimentos;
        private decimal _PlafondCompromisso;
        private decimal _PlafondDespesa;

        /// <summary>
        /// Dispose is empty, so it neither clears fields nor releases anything.
        /// </summary>
        public void Dispose() { }

        public int ID
        {
            set { this._ID = value; }
            get { return this._ID; }
        }
        public int IDGrupo
        {
            set { this._IDGrupo = value; }
            get { return this._IDGrupo; }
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
