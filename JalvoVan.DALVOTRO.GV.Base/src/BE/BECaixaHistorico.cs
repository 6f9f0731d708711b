/*
 * Records one caixa on one date: a code and description, an Estado string, and three stages
 * (abertura, fecho, validacao). Each stage has an optional timestamp plus a …Por string and a
 * …PorNome string, and there is also a ZALREVAN record id. Every property just reads or writes its
 * private field. Nothing enforces that the stages happen in order, that a …PorNome matches its
 * …Por value, or that Estado agrees with which dates are filled. The type is Serializable, so
 * whole instances can pass through the runtime's serializers.
 */
namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    using System;

    [Serializable]
    public class BECaixaHistorico
    {
        private string _codigoCaixa;
        private string _descricaoCaixa;
        /// <summary>
        /// Data is a plain DateTime, so it defaults to DateTime.MinValue when never set. The three
        /// stage dates below are nullable instead.
        /// </summary>
        private DateTime _data;
        private string _estado;
        /// <summary>
        /// Nullable lets an unreached stage read as null. For example, a record can have
        /// DataAbertura set while DataFecho and DataValidacao are still null, and HasValue tells
        /// which stages have a timestamp.
        /// </summary>
        private Nullable<DateTime> _dataAbertura;
        private string _abertoPor;
        private string _abertoPorNome;
        private Nullable<DateTime> _dataFecho;
        private string _fechadoPor;
        private string _fechadoPorNome;
        private Nullable<DateTime> _dataValidacao;
        private string _validadoPor;
        private string _validadoPorNome;
        private string _ZALREVAN_IdRegisto;

        public string CodigoCaixa
        {
            get { return this._codigoCaixa; }
            set { this._codigoCaixa = value; }
        }

        public string DescricaoCaixa
        {
            get { return this._descricaoCaixa; }
            set { this._descricaoCaixa = value; }
        }

        public DateTime Data
        {
            get { return this._data; }
            set { this._data = value; }
        }

        public string Estado
        {
            get { return this._estado; }
            set { this._estado = value; }
        }

        public Nullable<DateTime> DataAbertura
        {
            get { return this._dataAbertura; }
            set { this._dataAbertura = value; }
        }

        public string AbertoPor
        {
            get { return this._abertoPor; }
            set { this._abertoPor = value; }
        }

        public string AbertoPorNome
        {
            get { return this._abertoPorNome; }
            set { this._abertoPorNome = value; }
        }

        public Nullable<DateTime> DataFecho
        {
            get { return this._dataFecho; }
            set { this._dataFecho = value; }
        }

        public string FechadoPor
        {
            get { return this._fechadoPor; }
            set { this._fechadoPor = value; }
        }

        public string FechadoPorNome
        {
            get { return this._fechadoPorNome; }
            set { this._fechadoPorNome = value; }
        }

        public Nullable<DateTime> DataValidacao
        {
            get { return this._dataValidacao; }
            set { this._dataValidacao = value; }
        }

        public string ValidadoPor
        {
            get { return this._validadoPor; }
            set { this._validadoPor = value; }
        }

        public string ValidadoPorNome
        {
            get { return this._validadoPorNome; }
            set { this._validadoPorNome = value; }
        }

        public string ZALREVAN_IdRegisto
        {
            get { return this._ZALREVAN_IdRegisto; }
            set { this._ZALREVAN_IdRegisto = value; }
        }
    }
}
