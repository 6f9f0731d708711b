using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Identificação de um centro de custos.
    /// Provém do GIAF
    /// </summary>
    [Serializable]
    public class BESubcentro : IDisposable
    {
        /// <summary>
        /// GIAF cost-centre code, kept as a string so leading zeros survive.
        /// </summary>
        public string Subcentro { get; set; }
        public string Descricao { get; set; }
        /// <summary>
        /// Tipo de subcentro:
        /// P – Individual
        ///C – Generalista
        ///E – Excedente (Disponível para ser distribuido)
        ///I – Subcentro partilhado entre Projetos
        ///D – Subcentro partilhado para despesas direitas
        /// </summary>
        public string TipoSubcentro { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Dispose is empty; the interface lets instances sit in using blocks without needing any
        /// cleanup.
        /// </summary>
        public void Dispose()
        {
        }


        #endregion
    }
}
