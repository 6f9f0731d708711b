/*
 * Reads debt and receipt data for searches and for filling filter choices. Each method runs one
 * stored procedure and maps its rows onto an entity list; nothing is written and no transaction is
 * used.
 */
using System;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSDividasRecebimentos
    {
        Database gestaoVerbasDB;

        public DSDividasRecebimentos()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEDividasRecebimentos>
             getListDividasRecebimentos(string Login, string CentroResponsabilidade, string SubCentro, string Cliente, 
                                Int32 Receita, Int32? Rubrica, DateTime? DataDividaInicial, DateTime? DataDividaFinal, string descricao,
                                string estado, string referenciaMB, string origemID)
        {
            // The twelve values bind by position to the search procedure's parameters, so this
            // order must follow the procedure; the rubric and the two date bounds may be passed as
            // null.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDividasRecebimentos>
                ("verbas.SSP_PesquisaDividasRecebimentos", Login, CentroResponsabilidade, SubCentro, Cliente, Receita, 
                 Rubrica, DataDividaInicial, DataDividaFinal, descricao, estado, referenciaMB, origemID).ToList();
        }

        public List<BEDividasRecebimentos_Detalhe>
            getListDividasRecebimentos_Detalhe(Int32 idPrestacao)
        {
            // Lists the detail rows for one instalment id, or an empty list when there are none.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDividasRecebimentos_Detalhe>
                ("[verbas].[SSP_PesquisaDividasRecebimentos_Detalhe]", idPrestacao).ToList();
        }

        public List<BEDividasRecebimentos_Receita>
         getListReceitaFromDividasRecebimentos(string CentroResponsabilidade, string SubCentro)
        {
            // Lists the revenues found for one cost centre and subcentre.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDividasRecebimentos_Receita>
                ("[verbas].[SSP_PesquisaDividasRecebimentos_Receita]", CentroResponsabilidade, SubCentro).ToList();
        }

        public List<BEDividasRecebimentos_ReceitaRubrica>
         getListReceitaRubricaFromDividasRecebimentos(string CentroResponsabilidade, string SubCentro, Int32 IDReceita)
        {
            // Narrows the same centre and subcentre to the rubrics under a single revenue id.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDividasRecebimentos_ReceitaRubrica>
                ("[verbas].[SSP_PesquisaDividasRecebimentos_ReceitaRubrica]", CentroResponsabilidade, SubCentro, IDReceita).ToList();
        }
    }
}
