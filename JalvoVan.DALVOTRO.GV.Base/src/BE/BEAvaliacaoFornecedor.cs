/*
 * Holds one supplier's rating figures as a mutable serializable record. Its properties store
 * whatever is assigned, and its Dispose does nothing, so disposing an instance leaves its values
 * readable.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable()]
    public class BEAvaliacaoFornecedor : IDisposable
    {
        private string _CodigoFornecedor;
        private string _NomeFornecedor;
        /// <summary>
        /// UltimaAvaliacaoEm reads as DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _UltimaAvaliacaoEm;
        /// <summary>
        /// AvaliacaoAtual is a decimal while the counts and UltimaAvaliacao are int. The class does
        /// not compute AvaliacaoAtual from NumeroAvaliacoes or TotalAvaliacoes, so any average must
        /// be worked out before it is assigned.
        /// </summary>
        private decimal _AvaliacaoAtual;
        private int _NumeroAvaliacoes;
        private int _TotalAvaliacoes;
        private int _UltimaAvaliacao;

        public BEAvaliacaoFornecedor() { }

        public void Dispose() { }

        public string CodigoFornecedor
        {
            get { return _CodigoFornecedor; }
            set { _CodigoFornecedor = value; }
        }

        public string NomeFornecedor
        {
            get { return _NomeFornecedor; }
            set { _NomeFornecedor = value; }
        }

        public DateTime UltimaAvaliacaoEm
        {
            get { return _UltimaAvaliacaoEm; }
            set { _UltimaAvaliacaoEm = value; }
        }

        public decimal AvaliacaoAtual
        {
            get { return _AvaliacaoAtual; }
            set { _AvaliacaoAtual = value; }
        }

        public int NumeroAvaliacoes
        {
            get { return _NumeroAvaliacoes; }
            set { _NumeroAvaliacoes = value; }
        }

        public int TotalAvaliacoes
        {
            get { return _TotalAvaliacoes; }
            set { _TotalAvaliacoes = value; }
        }

        public int UltimaAvaliacao
        {
            get { return _UltimaAvaliacao; }
            set { _UltimaAvaliacao = value; }
        }
    }
}
