/*
 * Stamp template record with an ID, description, stamp URL, fields as XML text and an active flag;
 * it is serializable and implements IDisposable only so it can be used in using blocks.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BETemplateCarimbo : IDisposable
    {
        public int IDTemplate
        {
            get;
            set;
        }

        public string Descricao
        {
            get;
            set;
        }

        public string CarimboURL
        {
            get;
            set;
        }

        public string CamposXML
        {
            get;
            set;
        }

        public bool Ativo
        {
            get;
            set;
        }

        #region IDisposable Members

        /// <summary>
        /// Empty: there is nothing to release, so calling or skipping Dispose changes nothing.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion


    }
}
