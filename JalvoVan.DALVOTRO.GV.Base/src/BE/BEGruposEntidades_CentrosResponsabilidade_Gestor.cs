/*
 * Records one manager entry for a responsibility-centre link: its own ID, the parent
 * IDGruposEntidadesCRs identifier, a login and a display name. It uses plain get/set properties,
 * an empty Dispose and no validation.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEGruposEntidades_CentrosResponsabilidade_Gestor : IDisposable
    {
        private int _ID;
        private int _IDGruposEntidadesCRs;
        /// <summary>
        /// Login and Nome are stored as given, with no trimming, case handling or null check.
        /// </summary>
        private string _Login;
        private string _Nome;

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
        public string Login
        {
            set { this._Login = value; }
            get { return this._Login; }
        }
        public string Nome
        {
            set { this._Nome = value; }
            get { return this._Nome; }
        }
    }
}
