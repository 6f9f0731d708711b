/*
 * Groups the values of one document: an int year, a caixa code, a date, a tesouraria code, a type,
 * a description and two ZALREVAN identifiers. Each is exposed through a property that only reads
 * or writes its backing field. Unlike BECaixaDivida and BECaixaHistorico, this class carries no
 * Serializable attribute.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    public class BECaixaDocumento
    {
        /// <summary>
        /// An unset ANO reads as 0, and an unset DATA_CAIXA reads as DateTime.MinValue rather than
        /// null. A null check therefore cannot tell a missing year or date from a real one.
        /// </summary>
        private int _ANO;
        private string _CAIXA;
        private DateTime _DATA_CAIXA;
        private string _TESOURARIA;
        private string _TIPODOCUMENTO;
        private string _DESCRICAODOCUMENTO;
        /// <summary>
        /// Both ZALREVAN identifiers are kept as strings, so their format is never checked when
        /// they are assigned.
        /// </summary>
        private string _ID_REGISTO_ZALREVAN;
        private string _ID_DOCUMENTO_ZALREVAN;

        public int ANO
        {
            get { return this._ANO; }
            set { this._ANO = value; }
        }
        public string CAIXA
        {
            get { return this._CAIXA; }
            set { this._CAIXA = value; }
        }
        public DateTime DATA_CAIXA
        {
            get { return this._DATA_CAIXA; }
            set { this._DATA_CAIXA = value; }
        }
        public string TESOURARIA
        {
            get { return this._TESOURARIA; }
            set { this._TESOURARIA = value; }
        }
        public string TIPODOCUMENTO
        {
            get { return this._TIPODOCUMENTO; }
            set { this._TIPODOCUMENTO = value; }
        }
        public string DESCRICAODOCUMENTO
        {
            get
            {
                return this._DESCRICAODOCUMENTO;
            }
            set
            {
                this._DESCRICAODOCUMENTO = value;
            }
        }
        public string ID_REGISTO_ZALREVAN
        {
            get { return this._ID_REGISTO_ZALREVAN; }
            set { this._ID_REGISTO_ZALREVAN = value; }
        }
        public string ID_DOCUMENTO_ZALREVAN
        {
            get { return this._ID_DOCUMENTO_ZALREVAN; }
            set { this._ID_DOCUMENTO_ZALREVAN = value; }
        }
    }
}
