/*
 * Holds three strings as plain read/write properties over private fields, all null until set;
 * nothing checks or links them, and Dispose is empty.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Its three string fields need nothing more for binary serialization.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_HistoricoPlafonds_Tipos : IDisposable
    {
        #region Fields

        string _Codigo;
        string _Descricao;
        string _Natureza;

        #endregion Fields

        #region Constructors

        public BEGruposEntidades_HistoricoPlafonds_Tipos()
        {
        }

        #endregion Constructors

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion IDisposable Members

        #region Properties

        public string Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        public string Natureza
        {
            get { return _Natureza; }
            set { _Natureza = value; }
        }

        #endregion Properties

    }
}
