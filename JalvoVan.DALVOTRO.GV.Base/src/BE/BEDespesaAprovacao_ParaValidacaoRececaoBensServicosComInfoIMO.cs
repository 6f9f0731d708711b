/*
 * Extends the same receipt-validation approval row with a document id, a dimensions string and a
 * MapaCIBE flag. It also holds code/description pairs for building, location, floor and room, plus
 * brand, model and notes. Each property simply wraps its private field, and nothing ties a code to
 * its description, so a caller that sets CodGSala must set DescGSala itself. Serializable makes
 * these fields part of the serialized state alongside the base class's fields.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesaAprovacao_ParaValidacaoRececaoBensServicosComInfoIMO : BEDespesaAprovacao_ParaValidacaoRececaoBensServicos
    {
        #region variaveis privadas

        private int _IDDespesaDocumento;
        /// <summary>
        /// A single string, not split or validated here.
        /// </summary>
        private string _Dimensoes;
        /// <summary>
        /// A bool that reads false until set, so an unset flag cannot be told apart from false.
        /// </summary>
        private bool _MapaCIBE;
        private string _CodGEdificio;
        private string _DescGEdificio;
        private string _CodGLocalizacao;
        private string _DescGLocalizacao;
        private string _CodGPiso;
        private string _DescGPiso;
        private string _CodGSala;
        private string _DescGSala;
        private string _IMOMarca;
        private string _IMOModelo;
        private string _IMOObservacoes;

        #endregion

        #region propriedades

        public int IDDespesaDocumento { get => _IDDespesaDocumento; set => _IDDespesaDocumento = value; }
        public string Dimensoes { get => _Dimensoes; set => _Dimensoes = value; }
        public bool MapaCIBE { get => _MapaCIBE; set => _MapaCIBE = value; }
        public string CodGEdificio { get => _CodGEdificio; set => _CodGEdificio = value; }
        public string DescGEdificio { get => _DescGEdificio; set => _DescGEdificio = value; }
        public string CodGLocalizacao { get => _CodGLocalizacao; set => _CodGLocalizacao = value; }
        public string DescGLocalizacao { get => _DescGLocalizacao; set => _DescGLocalizacao = value; }
        public string CodGPiso { get => _CodGPiso; set => _CodGPiso = value; }
        public string DescGPiso { get => _DescGPiso; set => _DescGPiso = value; }
        public string CodGSala { get => _CodGSala; set => _CodGSala = value; }
        public string DescGSala { get => _DescGSala; set => _DescGSala = value; }
        public string IMOMarca { get => _IMOMarca; set => _IMOMarca = value; }
        public string IMOModelo { get => _IMOModelo; set => _IMOModelo = value; }
        public string IMOObservacoes { get => _IMOObservacoes; set => _IMOObservacoes = value; }

        #endregion
    }
}
