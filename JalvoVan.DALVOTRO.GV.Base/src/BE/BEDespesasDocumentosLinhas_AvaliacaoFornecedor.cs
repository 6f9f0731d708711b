/*
 * Records a supplier rating for one expense document line: the line id, an integer score, who
 * rated it (login and display name) and when. Properties are plain accessors with no range check
 * on the score, and Dispose is empty.
 */
using System;
using System.Data.SqlTypes;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEDespesasDocumentosLinhas_AvaliacaoFornecedor : IDisposable
    {
        #region Fields			
        private Int32 _id;
        private Int32 _iddespesasdocumentoslinhas;
        /// <summary>
        /// Any Int32 is accepted; this class defines no permitted scale.
        /// </summary>
        private Int32 _avaliacao;
        /// <summary>
        /// The login is kept apart from the display name in AvaliadoPorNome, and the class keeps
        /// the two independent.
        /// </summary>
        private String _avaliadopor;
        private String _avaliadopornome;
        /// <summary>
        /// Non-nullable, so a record with no date assigned reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _avaliadoem;
        #endregion
        public BEDespesasDocumentosLinhas_AvaliacaoFornecedor()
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

        public Int32 Avaliacao
        {
            get { return _avaliacao; }
            set { _avaliacao = value; }
        }

        public String AvaliadoPor
        {
            get { return _avaliadopor; }
            set { _avaliadopor = value; }
        }

        public String AvaliadoPorNome
        {
            get { return _avaliadopornome; }
            set { _avaliadopornome = value; }
        }

        public DateTime AvaliadoEm
        {
            get { return _avaliadoem; }
            set { _avaliadoem = value; }
        }

        #endregion
    }
}
