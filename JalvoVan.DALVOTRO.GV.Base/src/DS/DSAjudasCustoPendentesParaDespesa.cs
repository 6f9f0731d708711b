/*
 * Reads pending allowance-cost records, their details and their supporting-document rows through
 * stored procedures, and checks that every detail flagged for consideration is covered by an
 * expense line. Each query runs on the Database created in the constructor and is read fully into
 * a list before it returns. VerificaSeComprovativoExisteNasLinhasDespesa first looks for a
 * detail's line in the expense documents passed in. Only then does it ask DSDespesaDocumentoLinha
 * for lines already stored, so a comprovativo counts as covered if either source holds it.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.IO;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSAjudasCustoPendentesParaDespesa
    {
        Database gestaoVerbasDB = null;

        /// <summary>
        /// The Database is built from the connection string ID in Globals, once per instance, and
        /// every query of this object shares it.
        /// </summary>
        public DSAjudasCustoPendentesParaDespesa()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Arguments go to the stored procedure by position, so their order must match the
        /// procedure's parameter order; result columns are mapped onto the entity's properties by
        /// name.
        /// </summary>
        public List<BEAjudasCustoPendentesParaDespesa> getListAjudasCustoPendentesParaDespesa(short ano, string filtro, string estado, string filtroAnexos)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEAjudasCustoPendentesParaDespesa>("verbas.SSP_AjudasCustoPendentesParaDespesa", ano, filtro, estado, filtroAnexos) select c).ToList();
        }

        public List<BEAjudasCustoPendentesParaDespesa_Detalhe> getListAjudasCustoPendentesParaDespesa_Detalhe(short anoPDSP, int idPDSP, int numeradorCabecalhoACD)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEAjudasCustoPendentesParaDespesa_Detalhe>("verbas.SSP_AjudasCustoPendentesParaDespesaDetalhes", anoPDSP, idPDSP, numeradorCabecalhoACD) select c).ToList();
        }

        public List<BEAjudasCustoPendentesParaDespesa_Detalhe> getListAjudasCustoPendentesParaDespesa_Detalhe_IDNE(short anoNE, int idNE)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEAjudasCustoPendentesParaDespesa_Detalhe>("verbas.SSP_AjudasCustoPendentesParaDespesaDetalhes_IDNE", anoNE, idNE) select c).ToList();
        }

        public List<BEAjudasCustoPendentesParaDespesa_Detalhe_Comprovativo> getListAjudasCustoPendentesParaDespesa_Detalhe_Comprovativos(int IDEncargo)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEAjudasCustoPendentesParaDespesa_Detalhe_Comprovativo>("verbas.SSP_AjudasCustoPendentesParaDespesaDetalhes_Comprovativos", IDEncargo) select c).ToList();
        }

        public List<BEAjudasCustoPendentesParaDespesa> getListAjudasCustoPendentesParaDespesa_IDDESP(short ano, int idDesp)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEAjudasCustoPendentesParaDespesa>("verbas.SSP_AjudasCustoPendentesParaDespesa_IDDESP", ano, idDesp) select c).ToList();
        }

        public List<BEAjudasCustoPendentesParaDespesa> getListAjudasCustoPendentesParaDespesa_IDNE(short ano, int idNE)
        {
            return (from c in gestaoVerbasDB.ExecuteSprocAccessor<BEAjudasCustoPendentesParaDespesa>("verbas.SSP_AjudasCustoPendentesParaDespesa_IDNE", ano, idNE) select c).ToList();
        }

        /// <summary>
        /// True when the per-expense query returns at least one row; the whole list is loaded only
        /// so that it can be counted.
        /// </summary>
        public bool existemComprovativosACDParaDESP(short ano, int idDesp)
        {
            var cl = getListAjudasCustoPendentesParaDespesa_IDDESP(ano, idDesp);
            if (cl.Count > 0)
                return true;
            else
                return false;
        }

        public bool VerificaSeComprovativoExisteNasLinhasDespesa(short AnoNE, int IDNE, List<BEDespesaDocumento_ComListaLinhas> lstDespesaDocumento, out string MensagemErro)
        {
            // Set before any work, so callers see an empty message whenever true is returned.
            MensagemErro = "";

            List<BEAjudasCustoPendentesParaDespesa_Detalhe> listaDetalhes = getListAjudasCustoPendentesParaDespesa_Detalhe_IDNE(AnoNE, IDNE);
            foreach (BEAjudasCustoPendentesParaDespesa_Detalhe detalhe in listaDetalhes)
            {
                if (detalhe.Considerar)
                {
                    if (!ComprovativoExisteNasLinhasDespesa(detalhe.IDLinhaPDSP, lstDespesaDocumento))
                    {
                        // The database lookup runs only when the in-memory lists lack the line, so
                        // lines saved earlier but not included in lstDespesaDocumento still count.
                        DSDespesaDocumentoLinha dsDespesaDocumentoLinha = new DSDespesaDocumentoLinha();
                        List<BEDespesaDocumentoLinha> lstDespesaDocumentoLinha = dsDespesaDocumentoLinha.getListDespesaDocumentoLinha_ByIDPedidoDespLinha(detalhe.IDLinhaPDSP);

                        if (lstDespesaDocumentoLinha.Count == 0)
                        {
                            MensagemErro = "O comprovativo referente a " + detalhe.Descricao + " está marcado para ser considerado pela Unidade e não está incluído na Despesa";
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Scans every line of every document in turn and returns on the first IDPedidoDespesaLinha
        /// equal to the given line ID; an empty document list gives false.
        /// </summary>
        private bool ComprovativoExisteNasLinhasDespesa(int IDLinhaPDSPComprovativo, List<BEDespesaDocumento_ComListaLinhas> lstDespesaDocumento)
        {
            foreach (BEDespesaDocumento_ComListaLinhas Documento in lstDespesaDocumento)
            {
                foreach (BEDespesaDocumentoLinha linha in Documento.LinhasDocumento)
                {
                    if (linha.IDPedidoDespesaLinha == IDLinhaPDSPComprovativo)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
