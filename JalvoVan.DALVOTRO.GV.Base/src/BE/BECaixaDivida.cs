/*
 * Holds one record as plain get/set properties over private fields: an entity code, a description,
 * a decimal amount, a document code and a movement-type string. There is no validation and there
 * are no derived values. The Serializable attribute lets the runtime's serializers copy all of
 * these fields together as one object.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    [Serializable]
    public class BECaixaDivida
    {
        private int _iD;
        private string _codigoEntidadeGIAF;
        private string _descricao;
        /// <summary>
        /// Decimal keeps amounts exact in base ten, so 0.10 + 0.20 gives exactly 0.30. An unset
        /// Valor reads as 0.
        /// </summary>
        private decimal _valor;
        private string _codigoDocumentoGIAF;
        private string _tipoMovimento;

        public int ID
        {
            get { return this._iD; }
            set { this._iD = value; }
        }

        public string CodigoEntidadeGIAF
        {
            get { return this._codigoEntidadeGIAF; }
            set { this._codigoEntidadeGIAF = value; }
        }

        public string Descricao
        {
            get { return this._descricao; }
            set { this._descricao = value; }
        }

        public decimal Valor
        {
            get { return this._valor; }
            set { this._valor = value; }
        }

        public string CodigoDocumentoGIAF
        {
            get { return this._codigoDocumentoGIAF; }
            set { this._codigoDocumentoGIAF = value; }
        }

        public string TipoMovimento
        {
            get { return this._tipoMovimento; }
            set { this._tipoMovimento = value; }
        }
    }
}
