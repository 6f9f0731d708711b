using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using JalvoVan.DALVOTRO.GV.Base.BE;

/*------------------------------------------------------------------------------------------------
 * 
 * Camada (Classe) DS - Data Source
 *
 *------------------------------------------------------------------------------------------------
 *  */


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for the fixed-asset details of expense document lines, with one stored procedure
    /// for each read, insert, update and delete operation.
    /// </summary>
    public class DSDespesasDocumentosLinhas_Imobilizado
    {
        #region Propriedades
        private Database gestaoVerbasDB;
        #endregion
        
        #region Construtor
        public DSDespesasDocumentosLinhas_Imobilizado()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }
		#endregion
		
		#region Métodos Públicos
		
		/// <summary>
		/// Método para obter uma lista de registos de DespesasDocumentosLinhas_Imobilizado segundo um filtro pre-defenido
		/// </summary>
		/// 
		/// <param name="idDocumentoDespesaLinha" type="int">Identificador único da linha de despesa do documento</param>
		/// 
		/// <return>Lista de BEDespesasDocumentosLinhas_Imobilizado</return>
		/// 
		public List<BEDespesasDocumentosLinhas_Imobilizado> getListDespesasDocumentosLinhas_Imobilizado(int idDocumentoDespesaLinha)
		{
            // Returns every fixed-asset record attached to the given expense document line, or an
            // empty list when the line has none.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesasDocumentosLinhas_Imobilizado>("verbas.SSP_TB_DespesasDocumentosLinhas_Imobilizado"
            		,idDocumentoDespesaLinha).ToList();
		}
		
        /// <summary>
        ///  Método para obter 1 registo de DespesasDocumentosLinhas_Imobilizado segundo o seu ID
        /// </summary>
        /// 
        /// <param name="ID" type="int"> Chave única da nova entrada a obter de DespesasDocumentosLinhas_Imobilizado</param>
        /// 
        /// <return>BEDespesasDocumentosLinhas_Imobilizado</return>
        public BEDespesasDocumentosLinhas_Imobilizado getOneDespesasDocumentosLinhas_Imobilizado(int ID)
        {
            // Returns null when no record has this ID.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDespesasDocumentosLinhas_Imobilizado>("verbas.SSSP_TB_DespesasDocumentosLinhas_Imobilizado"
          , ID).FirstOrDefault();
        }
		
        /// <summary>
        /// Método para inserir um novo registo em DespesasDocumentosLinhas_Imobilizado
        /// </summary>
        /// 
        /// <param name="d" type="BEDespesasDocumentosLinhas_Imobilizado">Referência à BE de DespesasDocumentosLinhas_Imobilizado</param>
        /// 
        public void insertDespesasDocumentosLinhas_Imobilizado(BEDespesasDocumentosLinhas_Imobilizado d)
        {
            // The values are bound positionally to the procedure's discovered parameters, so this
            // argument order must match the procedure's parameter order. Reordering either side
            // silently swaps values of compatible types.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_DespesasDocumentosLinhas_Imobilizado"
                ,d.IDDespesaDocumentosLinhas,d.Quantidade,d.Valor,d.IMOLocalizacao,d.IMOEdificio,d.IMOPiso,d.IMOSala,d.IMOMarca,d.IMOModelo,d.IMOObservacoes);
        }
        /// <summary>
        /// Método para actualizar um registo em DespesasDocumentosLinhas_Imobilizado
        /// </summary>
        /// 
        /// <param name="d" type="BEDespesasDocumentosLinhas_Imobilizado">Referência à BE de DespesasDocumentosLinhas_Imobilizado</param>
        /// 
        public void updateDespesasDocumentosLinhas_Imobilizado(BEDespesasDocumentosLinhas_Imobilizado d)
        {
            // Same positional rule as the insert, with the record ID first. The ID selects the row
            // to change, and the remaining values replace its stored ones.
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_DespesasDocumentosLinhas_Imobilizado"
                ,d.ID,d.IDDespesaDocumentosLinhas,d.Quantidade,d.Valor,d.IMOLocalizacao,d.IMOEdificio,d.IMOPiso,d.IMOSala,d.IMOMarca,d.IMOModelo,d.IMOObservacoes);
        }
		/// <summary>
		/// Método para remover um registo de DespesasDocumentosLinhas_Imobilizado
		/// </summary>
		/// 
		/// <param name="ID" type="int">Identificador único da ligação de DespesasDocumentosLinhas_Imobilizado a eliminar</param>
		/// 
        public void deleteDespesasDocumentosLinhas_Imobilizado(int ID) 
        {
            // Removes a single record by its ID and returns nothing, so callers get no indication
            // whether any row was deleted.
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_DespesasDocumentosLinhas_Imobilizado"
                , ID);
        }
        
        #endregion
    }
}
