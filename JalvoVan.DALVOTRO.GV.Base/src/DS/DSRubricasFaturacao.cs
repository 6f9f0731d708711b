/*
 * Reads billing rubric and revenue lookup data through one Enterprise Library Database, which the
 * constructor builds from the connection string ID in Globals. Most reads return the first table
 * of a stored procedure's DataSet. The rubric searches load every rubric of a revenue through a
 * sproc accessor and then filter in memory on description or ID. The single-item getters reuse
 * those list reads and pick the matching element, so they issue the same query and filter its
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSRubricasFaturacao
    {
        private Database gestaoVerbasDB;

        public DSRubricasFaturacao()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public DataTable getListRubricasFacturacao(string text, int receita)
        {
            // Every rubric of the revenue is loaded and the text filter runs in memory, not in the
            // procedure.
            List<BERubricaFaturacao> rubricas = gestaoVerbasDB.ExecuteSprocAccessor<BERubricaFaturacao>("gr.GV_SSP_TB_CFG_ReceitaRubrica", receita).ToList<BERubricaFaturacao>();
            DataTable rubricasDT = new DataTable();
            rubricasDT.Columns.Add("Codigo");
            rubricasDT.Columns.Add("Descricao");

            // The match ignores case and accepts text found in the description or in the ID's
            // digits, so "12" keeps ID 112; empty text keeps every rubric.
            List<BERubricaFaturacao> filteredList = rubricas.Where(p => p.Descricao.ToUpper().Contains(text.ToUpper()) || p.ID.ToString().Contains(text.ToUpper())).ToList();

            foreach (BERubricaFaturacao el in filteredList)
                rubricasDT.Rows.Add(new object[] { el.ID, el.Descricao });

            return rubricasDT;
        }

        public List<BERubricaFaturacao> getListRubricasFacturacaoBE(string text, int receita)
        {
            List<BERubricaFaturacao> rubricas = gestaoVerbasDB.ExecuteSprocAccessor<BERubricaFaturacao>("gr.GV_SSP_TB_CFG_ReceitaRubrica", receita).ToList<BERubricaFaturacao>();


            // Uses the same filter as getListRubricasFacturacao, but returns the entities instead
            // of a DataTable.
            List<BERubricaFaturacao> filteredList = rubricas.Where(p => p.Descricao.ToUpper().Contains(text.ToUpper()) || p.ID.ToString().Contains(text.ToUpper())).ToList();

            return filteredList;
        }


        public BERubricaFaturacao getRubricasFacturacao(int  receita, int id)
        {
            // Empty text makes the filter keep every rubric, so this picks the rubric with the
            // given ID, or null if the revenue has none.
            return getListRubricasFacturacaoBE("", receita).Where(p => p.ID.Equals(id)).FirstOrDefault();
        }
        public DataTable getListMotivosIsencao()
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_MotivoIsencao").Tables[0]; //deve chegar o 1 com os resultados
        }

        public DataTable getListReceitas()
        {
            // The two nulls fill both procedure parameters by position.
            return gestaoVerbasDB.ExecuteDataSet("gr.SSP_TB_CFG_Receita", null, null).Tables[0]; //deve chegar o 1 com os resultados
        }

        public DataTable getListRubricas(int Receita)
        {
            // The second procedure parameter is passed as null; getList_Receitas calls a different
            // procedure with a Nacional flag instead.
            return gestaoVerbasDB.ExecuteDataSet("gr.SSP_TB_CFG_ReceitaRubrica", Receita, null).Tables[0]; //deve chegar o 1 com os resultados
        }



        public DataTable getListRubricasFacturacao_GIAF(string Filtro, string centroResp, int nResultados)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_RubricasFacturacao", Filtro, centroResp, nResultados).Tables[0]; //deve chegar o 1 com os resultados
        }

        public BERubricaFaturacao_GIAF getRubricasFacturacao_GIAF(string Filtro, string centroResp, int nResultados, string id)
        {
            // An empty or null id keeps the sentinel -1, so only a row with CODIGO -1 could match;
            // a non-numeric id makes Int32.Parse throw FormatException.
            int cod = -1;
            if (!String.IsNullOrEmpty(id))
                cod = Int32.Parse(id);
            // The search runs on the rows the same procedure returns for these filters, so the
            // wanted code must be among them.
            return gestaoVerbasDB.ExecuteSprocAccessor<BERubricaFaturacao_GIAF>("GIAF_SSP_RubricasFacturacao", Filtro, centroResp, nResultados).Where(p => p.CODIGO == cod).FirstOrDefault();
        }


        public DataTable getList_Receitas(int receita, bool? Nacional)
        {
            return gestaoVerbasDB.ExecuteDataSet("gr.GV_SSP_TB_CFG_ReceitaRubrica", receita, Nacional).Tables[0];
        }

    }
}
