/*
 * Maps one profile name in this application to a profile name in another application, identified
 * by AplicacaoID. It uses plain get/set properties and an empty Dispose.
 */
using System;
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEMapeamentoPerfisOutrasAplicacoes : IDisposable
    {
        private string _PerfilGestaoVerbas;
        /// <summary>
        /// No ID field exists, so the three values together are the only way to tell two mapping
        /// rows apart.
        /// </summary>
        private int _AplicacaoID;
        private string _PerfilAplicacao;

        public void Dispose() { }

        public string PerfilGestaoVerbas
        {
            set { this._PerfilGestaoVerbas = value; }
            get { return this._PerfilGestaoVerbas; }
        }
        public int AplicacaoID
        {
            set { this._AplicacaoID = value; }
            get { return this._AplicacaoID; }
        }
        public string PerfilAplicacao
        {
            set { this._PerfilAplicacao = value; }
            get { return this._PerfilAplicacao; }
        }
    }
}
