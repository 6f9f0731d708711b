/*
 * Reads and writes year configuration records through stored procedures, one call per method, on
 * the Database the constructor builds. Reads map result columns onto BEAno properties by name.
 * Insert and update pass BEAno values by position, so their order must follow each procedure's
 * parameter order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Linq;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Summary description for DSAno
    /// </summary>
    public class DSAno
    {
        /// <summary>
        /// Uses the connection named by Globals.DALVOTROConnectionStringID, not the literal name
        /// used by some other data classes.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSAno()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }
        public List<BEAno> getListAno()
        {
            // The whole result is read into a list, so an empty result gives an empty list, not
            // null.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEAno>("SSP_TB_Anos").ToList<BEAno>();
        }
        public BEAno getOneAno(int Ano)
        {
            // Returns null when the procedure yields no row, so callers must check the result
            // before using it.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEAno>("SSSP_TB_Anos", Ano).FirstOrDefault();
        }
        public void insertAno(BEAno a)
        {
            // Insert and update send the same 20 values in the same order. A new BEAno field must
            // be added to both calls, at the position its procedure expects.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_Anos", a.Ano, a.Ativo, a.DespesaAtiva, a.ReceitaAtiva, a.TransferenciaInternaAtiva, a.ValidacaoPlafondsAtiva, a.IVA_Cod, a.IVA_Desc, a.ContaProjetoReceita, a.DespesaCentralizada, a.ReceitaCentralizada, a.ValidaPlafondsCompromisso, a.ValidaPlafondsDespesa, a.TemplateEmailNE, a.TemplateEmailDRD, a.TemplateEmailNE_EN, a.TemplateEmailDRD_EN, a.MensagemDespesaInativa, a.MensagemReceitaInativa, a.MensagemTransferenciaInternaInativa);
        }
        public void updateAno(BEAno a)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_Anos", a.Ano, a.Ativo, a.DespesaAtiva, a.ReceitaAtiva, a.TransferenciaInternaAtiva, a.ValidacaoPlafondsAtiva, a.IVA_Cod, a.IVA_Desc, a.ContaProjetoReceita, a.DespesaCentralizada, a.ReceitaCentralizada, a.ValidaPlafondsCompromisso, a.ValidaPlafondsDespesa, a.TemplateEmailNE, a.TemplateEmailDRD, a.TemplateEmailNE_EN, a.TemplateEmailDRD_EN, a.MensagemDespesaInativa, a.MensagemReceitaInativa, a.MensagemTransferenciaInternaInativa);
        }
        public void deleteAno(int Ano)
        {
            // Deletes by the year key alone.
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_Anos", Ano);
        }
    }
}
