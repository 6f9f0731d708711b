/*
 * Records fixed-asset data for one expense document line: quantity, value, code/description pairs
 * for location, building, floor and room, plus brand, model and notes. It carries the same asset
 * fields as BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO, keyed here by line id.
 * Each property is a plain get/set, and Dispose is empty, so using blocks release nothing.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesasDocumentosLinhas_Imobilizado : IDisposable
    {
        #region Fields			
        private Int32 _id;
        /// <summary>
        /// Links to the document line by id only; no BEDespesaDocumentoLinha object is held.
        /// </summary>
        private Int32 _iddespesasdocumentoslinhas;
        /// <summary>
        /// Decimal accepts fractional quantities; nothing relates Quantidade to Valor, so the class
        /// does not fix whether Valor is per unit or a total.
        /// </summary>
        private Decimal _quantidade;
        private Decimal _valor;
        /// <summary>
        /// Each code field has a matching description field, and the class never fills one from the
        /// other, so callers must set both to keep them consistent.
        /// </summary>
        private String _imolocalizacao;
        private String _imolocalizacaodescricao;
        private String _imoedificio;
        private String _imoedificiodescricao;
        private String _imopiso;
        private String _imopisodescricao;
        private String _imosala;
        private String _imosaladescricao;
        /// <summary>
        /// Brand, model and notes are free text with no length limit imposed here.
        /// </summary>
        private String _imomarca;
        private String _imomodelo;
        private String _imoobservacoes;
        #endregion
        public BEDespesasDocumentosLinhas_Imobilizado()
        {
        }

        #region Propriedades
        public void Dispose()
        {

            // VOID
        }


        public Int32 ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public Int32 IDDespesaDocumentosLinhas
        {
            get { return _iddespesasdocumentoslinhas; }
            set { _iddespesasdocumentoslinhas = value; }
        }

        public Decimal Quantidade
        {
            get { return _quantidade; }
            set { _quantidade = value; }
        }

        public Decimal Valor
        {
            get { return _valor; }
            set { _valor = value; }
        }

        public String IMOLocalizacao
        {
            get { return _imolocalizacao; }
            set { _imolocalizacao = value; }
        }

        public String IMOLocalizacaoDescricao
        {
            get { return _imolocalizacaodescricao; }
            set { _imolocalizacaodescricao = value; }
        }

        public String IMOEdificio
        {
            get { return _imoedificio; }
            set { _imoedificio = value; }
        }

        public String IMOEdificioDescricao
        {
            get { return _imoedificiodescricao; }
            set { _imoedificiodescricao = value; }
        }

        public String IMOPiso
        {
            get { return _imopiso; }
            set { _imopiso = value; }
        }

        public String IMOPisoDescricao
        {
            get { return _imopisodescricao; }
            set { _imopisodescricao = value; }
        }

        public String IMOSala
        {
            get { return _imosala; }
            set { _imosala = value; }
        }

        public String IMOSalaDescricao
        {
            get { return _imosaladescricao; }
            set { _imosaladescricao = value; }
        }

        public String IMOMarca
        {
            get { return _imomarca; }
            set { _imomarca = value; }
        }

        public String IMOModelo
        {
            get { return _imomodelo; }
            set { _imomodelo = value; }
        }

        public String IMOObservacoes
        {
            get { return _imoobservacoes; }
            set { _imoobservacoes = value; }
        }

        #endregion
    }
}
