/*
 * Holds one record's values, each public property reading and writing its own private field with
 * no checks, conversions or links between properties. Dispose is empty, so a using block around an
 * instance frees nothing. Until set, the strings are null, the flag is false and the date is
 * DateTime.MinValue.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Binary serialization copies every field, which works because each one is a string, int, bool
    /// or DateTime; a new field of a non-serializable type would make serializing throw.
    /// </summary>
    [Serializable()]
    public class BEGruposEntidades_BloqueioPlafonds : IDisposable
    {
        #region Fields

        int _ID;
        string _CentroResponsabilidade;
        /// <summary>
        /// Code and description pairs are stored independently: setting CentroResponsabilidade does
        /// not update its description, and the same holds for SubCentro.
        /// </summary>
        string _CentroResponsabilidadeDescricao;
        string _SubCentro;
        string _SubCentroDescricao;
        string _Observacoes;
        bool _BloqueioDimensaoAdministrador;
        DateTime _Data;
        #endregion Fields

        #region Constructors

        public BEGruposEntidades_BloqueioPlafonds()
        {
        }

        #endregion Constructors

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion IDisposable Members

        #region Properties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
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

        public string SubCentro
        {
            get { return _SubCentro; }
            set { _SubCentro = value; }
        }

        public string SubCentroDescricao
        {
            get { return _SubCentroDescricao; }
            set { _SubCentroDescricao = value; }
        }

        public string Observacoes
        {
            get { return _Observacoes; }
            set { _Observacoes = value; }
        }

        public bool BloqueioDimensaoAdministrador
        {
            get { return _BloqueioDimensaoAdministrador; }
            set { _BloqueioDimensaoAdministrador = value; }
        }

        public DateTime Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        #endregion Properties

    }
}
