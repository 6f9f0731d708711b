/*
 * Plain data holders whose get/set properties store whatever the caller last assigned, with no
 * logic of their own; their Dispose methods have empty bodies. BECentroResponsabilidadeUnidadesUp
 * groups one BECentroResponsabilidade with a list of BECentroResponsabilidadeUnidade entries.
 * BECentroResponsabilidadeCargoAutorizacaoUO keeps CodigoCR, CodigoCargo, DescricaoCargo and
 * CentroResponsabilidadeDescricao as four independent strings.
 */
using System;
using System.Collections.Generic;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// Unlike the other three classes here, this one has no [Serializable] attribute, so
    /// BinaryFormatter-style serialization rejects it.
    /// </summary>
    public class BECentroResponsabilidadeUnidades : IDisposable
    {
        public BECentroResponsabilidadeUnidades()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// The body is empty, so wrapping an instance in a using block only satisfies IDisposable
        /// and frees nothing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Properties

        public String CentroResponsabilidade
        {
            get;
            set;
        }

        public String Descricao
        {
            get;
            set;
        }

        #endregion
    }

    [Serializable]
    public class BECentroResponsabilidadeUnidadesUp : IDisposable
    {
        public BECentroResponsabilidadeUnidadesUp()
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property shares its name with the string CentroResponsabilidade in
        /// BECentroResponsabilidadeUnidades but holds an object, so values cannot be moved between
        /// the two classes by plain assignment.
        /// </summary>
        public BECentroResponsabilidade CentroResponsabilidade { get; set; }

        /// <summary>
        /// The constructor never sets this list, so UnidadesUp is null until assigned, and calling
        /// Add on a fresh instance throws NullReferenceException.
        /// </summary>
        public List<BECentroResponsabilidadeUnidade> UnidadesUp { get; set; }

        #endregion
    }

    [Serializable]
    public class BECentroResponsabilidadeUnidade : IDisposable
    {
        public BECentroResponsabilidadeUnidade()
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

        #region Properties

        public string CodigoUnidade { get; set; }

        public string NomeUnidade { get; set; }

        public string SiglaUnidade { get; set; }

        public string TipoUnidade { get; set; }

        public string UnidadeMae { get; set; }
        #endregion
    }

    [Serializable]
    public class BECentroResponsabilidadeCargoAutorizacaoUO : IDisposable
    {
        public BECentroResponsabilidadeCargoAutorizacaoUO()
        {
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion


        public string CodigoCR { get; set; }

        public string CodigoCargo { get; set; }

        public string DescricaoCargo { get; set; }

        public string CentroResponsabilidadeDescricao { get; set; }
    }
}
