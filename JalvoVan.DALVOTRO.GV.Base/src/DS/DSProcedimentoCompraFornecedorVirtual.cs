/*
 * Data access for supplier purchase procedures. Each method calls one stored procedure in the
 * verbas schema through an Enterprise Library Database, created once per instance from the
 * connection string named by Globals.DALVOTROConnectionStringID. The read methods map result rows
 * onto BEProcedimentoCompraFornecedorVirtual objects. Insert, update and delete pass the code, and
 * the description where needed, as positional procedure arguments.
 */
using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Lista de procedimentos de compra impostos pelos fornecedores para pedidos de orçamento
    /// </summary>
    public class DSProcedimentoCompraFornecedorVirtual
    {
        private Database gestaoVerbasDB;

        /// <summary>
        /// Construtor
        /// </summary>
        public DSProcedimentoCompraFornecedorVirtual()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }



        /// <summary>
        /// Returns every procedure row as a new list; an empty result gives an empty list, not
        /// null.
        /// </summary>
        public List<BEProcedimentoCompraFornecedorVirtual> getListProcedimentoCompraFornecedorVirtual()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEProcedimentoCompraFornecedorVirtual>("verbas.SSP_TB_ProcedimentosFornecedorVirtual").ToList();
        }

        /// <summary>
        /// Devolve true:1 se for encontrado um procedimento de compra para o código indicado
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        public bool existeProcedimentoCompraFornecedorVirtual(string codigo)
        {
            // Fetches the full list on every call and matches codes with ordinal, case-sensitive
            // string equality, so "ab" does not match "AB"; a null code matches only a row whose
            // code is null.
            return getListProcedimentoCompraFornecedorVirtual().Exists(p => p.ProcedimentoCodigo == codigo);
        }


        /// <summary>
        /// Obtêm um procedimento de compra indicado pelo código
        /// </summary>
        /// <param name="ProcedimentoCodigo"></param>
        /// <returns></returns>
        public BEProcedimentoCompraFornecedorVirtual getOneProcedimentoCompraFornecedorVirtual(string ProcedimentoCodigo)
        {
            // Returns null when no row matches the code, because FirstOrDefault is applied to the
            // mapped rows.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEProcedimentoCompraFornecedorVirtual>("verbas.SSSP_TB_ProcedimentosFornecedorVirtual", ProcedimentoCodigo).FirstOrDefault();
        }


        public void insertProcedimentoCompraFornecedorVirtual(BEProcedimentoCompraFornecedorVirtual p)
        {
            // Values are bound in order to the procedure's parameters, so the code must come
            // before the description.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_ProcedimentosFornecedorVirtual", p.ProcedimentoCodigo, p.ProcedimentoDescricao);
        }


        public void updateProcedimentoCompraFornecedorVirtual(BEProcedimentoCompraFornecedorVirtual p)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_ProcedimentosFornecedorVirtual", p.ProcedimentoCodigo, p.ProcedimentoDescricao);
        }


        public void deleteProcedimentoCompraFornecedorVirtual(string ProcedimentoCodigo)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_ProcedimentosFornecedorVirtual", ProcedimentoCodigo);
        }
    }
}
