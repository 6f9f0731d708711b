/*
 * Holds one login's rights over a CentroResponsabilidade and Subcentro pair. Three independent
 * flags say which kinds the rights cover. Delegation details and display descriptions are stored
 * beside them as plain get/set properties, without any checks.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable] 
    public class BEPermissaoDimensao : IDisposable 
    { 
        #region Constructores
        /// <summary>
        /// The parameterless constructor leaves every string null, every flag false and DelegadoEm
        /// at DateTime.MinValue.
        /// </summary>
        public BEPermissaoDimensao() 
        { 
        }
        public void Dispose() 
        { 
        }

        #endregion
        
        #region Propriedades
        private string _Login; 
        public string Login 
        { 
            get { return _Login; } 
	set { _Login = value; } 
        } 
        private string _CentroResponsabilidade; 
        public string CentroResponsabilidade 
        { 
            get { return _CentroResponsabilidade; } 
	set { _CentroResponsabilidade = value; } 
        } 
        private string _Subcentro; 
        public string Subcentro 
        { 
            get { return _Subcentro; } 
	set { _Subcentro = value; } 
        } 
        /// <summary>
        /// Despesa, Receita and TransferenciasInternas all start false and are set independently,
        /// so any combination is possible, including all false.
        /// </summary>
        private bool _Despesa; 
        public bool Despesa 
        { 
            get { return _Despesa; } 
	set { _Despesa = value; } 
        } 
        private bool _Receita; 
        public bool Receita 
        { 
            get { return _Receita; } 
	set { _Receita = value; } 
        } 
        private bool _TransferenciasInternas; 
        public bool TransferenciasInternas 
        { 
            get { return _TransferenciasInternas; } 
	set { _TransferenciasInternas = value; } 
        } 
        /// <summary>
        /// DelegadoPor and DelegadoEm are filled separately. A null DelegadoPor can appear
        /// alongside a set date, and the reverse is also possible.
        /// </summary>
        private string _DelegadoPor; 
        public string DelegadoPor 
        { 
            get { return _DelegadoPor; } 
	set { _DelegadoPor = value; } 
        } 
        private DateTime _DelegadoEm; 
        public DateTime DelegadoEm 
        { 
            get { return _DelegadoEm; } 
	set { _DelegadoEm = value; } 
        } 
        /// <summary>
        /// The two descriptions are stored values, not looked up from CentroResponsabilidade or
        /// Subcentro, so they can differ from the codes they sit next to.
        /// </summary>
        private string _CentroResponsabilidadeDescricao; 
        public string CentroResponsabilidadeDescricao 
        { 
            get { return _CentroResponsabilidadeDescricao; } 
	set { _CentroResponsabilidadeDescricao = value; } 
        } 
        private string _SubcentroDescricao;
        public string SubcentroDescricao
        {
            get { return _SubcentroDescricao; }
            set { _SubcentroDescricao = value; }
        }

        #endregion
    } // EOC 
} // EON 
