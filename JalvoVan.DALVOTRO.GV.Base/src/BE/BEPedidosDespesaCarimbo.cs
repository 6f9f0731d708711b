/*
 * A plain serializable record whose properties read and write private fields with no checks or
 * derived values; Dispose is empty, and every field starts at its type's default.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEPedidosDespesaCarimbo : IDisposable
    {
        #region Fields

        int _ID;
        /// <summary>
        /// The year is a short while the IDs are int, so a year above 32767 cannot be stored, and
        /// code copying a year from an int needs an explicit cast.
        /// </summary>
        short _AnoPedidoDespesa;
        int _IDPedidoDespesa;
        int _IDTemplateCarimbo;
        /// <summary>
        /// The XML properties hold raw text only; nothing here parses them or checks that they are
        /// well-formed XML, so malformed text is kept as given.
        /// </summary>
        string _InformacaoCarimboXML;
        string _DescricaoCarimbo;
        /// <summary>
        /// CarimboURL is an unchecked string and can be null or any text.
        /// </summary>
        string _CarimboURL;
        string _CamposXML;

        #endregion Fields

        #region Constructors

        public BEPedidosDespesaCarimbo()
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

        public short AnoPedidoDespesa
        {
            get { return _AnoPedidoDespesa; }
            set { _AnoPedidoDespesa = value; }
        }

        public int IDPedidoDespesa
        {
            get { return _IDPedidoDespesa; }
            set { _IDPedidoDespesa = value; }
        }

        public int IDTemplateCarimbo
        {
            get { return _IDTemplateCarimbo; }
            set { _IDTemplateCarimbo = value; }
        }

        public string InformacaoCarimboXML
        {
            get { return _InformacaoCarimboXML; }
            set { _InformacaoCarimboXML = value; }
        }

        public string DescricaoCarimbo
        {
            get { return _DescricaoCarimbo; }
            set { _DescricaoCarimbo = value; }
        }

        public string CarimboURL
        {
            get { return _CarimboURL; }
            set { _CarimboURL = value; }
        }

        public string CamposXML
        {
            get { return _CamposXML; }
            set { _CamposXML = value; }
        }

        #endregion Properties

    }
}
