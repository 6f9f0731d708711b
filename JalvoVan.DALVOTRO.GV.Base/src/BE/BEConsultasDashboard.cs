/*
 * Holds one dashboard query's settings as plain mutable properties, and derives a list of
 * worksheet names from a single "@@"-delimited string.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Dashboard query definition; Serializable so it can be held in view state or session.
    /// </summary>
    [Serializable]
    public class BEConsultasDashboard : IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Properties

        public int ID { get; set; }

        public string Titulo { get; set; }

        public string Descricao { get; set; }

        public bool Ativa { get; set; }

        public string Categoria { get; set; }

        public string SSP { get; set; }

        public string SSPParametros { get; set; }

        public string SSPParametrosObrigatorios { get; set; }

        public string Resultado { get; set; }

        public string WorksheetNames { get; set; }

        public string[] WorksheetNamesArray {
            get
            {
                // A null source yields an empty array, so callers can loop over the result without
                // a null check.
                if (this.WorksheetNames == null)
                    return new string[0];
                // Empty entries are dropped, so "Vendas@@@@Stock@@" gives ["Vendas", "Stock"] and
                // an empty string gives an empty array; a fresh array is built on every read.
                return this.WorksheetNames.Split(new string[] {"@@"}, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public string IconCSS { get; set; }
        #endregion
    }
}
