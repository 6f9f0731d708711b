/*
 * Holds one history entry as plain read/write properties over private fields, with no validation,
 * rounding or derived values, and an empty Dispose. It is marked serializable, and every field is
 * a primitive, string or DateTime, so binary serialization needs nothing more.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEGruposEntidades_HistoricoPlafonds : IDisposable
    {
        #region Fields

        int _ID;
        DateTime _DataAlteracao;
        /// <summary>
        /// Tipo and TipoDescricao are independent strings; changing one does not update the other.
        /// </summary>
        string _Tipo;
        string _TipoDescricao;
        /// <summary>
        /// Valor and ValorAbsoluto are stored separately, and nothing here makes ValorAbsoluto the
        /// absolute of Valor: setting Valor to -50 leaves ValorAbsoluto at its old value, which is
        /// 0 on a new object.
        /// </summary>
        double _Valor;
        double _ValorAbsoluto;
        string _Descricao;
        string _FicheiroAnexo;
        string _AlteradoPor;

        #endregion Fields

        #region Constructors

        public BEGruposEntidades_HistoricoPlafonds()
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

        public DateTime DataAlteracao
        {
            get { return _DataAlteracao; }
            set { _DataAlteracao = value; }
        }

        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        public string TipoDescricao
        {
            get { return _TipoDescricao; }
            set { _TipoDescricao = value; }
        }

        public double Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }

        public double ValorAbsoluto
        {
            get { return _ValorAbsoluto; }
            set { _ValorAbsoluto = value; }
        }

        public string Descricao
        {
            get { return _Descricao; }
            set { _Descricao = value; }
        }

        public string FicheiroAnexo
        {
            get { return _FicheiroAnexo; }
            set { _FicheiroAnexo = value; }
        }

        public string AlteradoPor
        {
            get { return _AlteradoPor; }
            set { _AlteradoPor = value; }
        }

        #endregion Properties

    }
}
