/*
 * Stores and reads the suppliers attached to an expense request, keyed by year and request id,
 * through stored procedures in the verbas schema. Insert and delete come in plain and
 * DbTransaction overloads, so a caller can group supplier changes with other writes in one
 * transaction. The transactional read builds its own command so that it runs on that same
 * transaction. getListFornecedorForProcessoDepesa turns stored rows into BEFornecedor objects,
 * adding postal-code and country descriptions looked up through DSCodigoPostal and DSPais.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Web.UI.WebControls;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosDespesaFornecedor
    {
        private Database gestaoVerbasDB;
        public DSPedidosDespesaFornecedor()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");

        }

        /// <summary>
        /// Lists every supplier row of one expense request, identified by year and request id.
        /// </summary>
        public List<BEPedidosDespesaFornecedor> getListPedidosDespesaFornecedor(Int16 ano, Int32 idPD)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaFornecedor>("verbas.SSP_TB_PedidosDespesaFornecedores", ano, idPD).ToList<BEPedidosDespesaFornecedor>();
        }

        public BEPedidosDespesaFornecedor getOnePedidosDespesaFornecedor(Int16 ano, Int32 idPD, String codForn)
        {
            // Narrows the lookup to one supplier code and returns null when that supplier is
            // absent.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaFornecedor>("verbas.SSSP_TB_PedidosDespesaFornecedores", ano, idPD, codForn).FirstOrDefault();
        }


        public void insertPedidosDespesaFornecedor(BEPedidosDespesaFornecedor p)
        {
            // Sends fifteen values by position. Update and the transactional insert repeat the
            // same list, so a new field must be added to all three calls.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_PedidosDespesaFornecedores", p.Ano, p.IDPedidoDespesa, p.FornecedorCodigoFornecedor, p.NIFFornecedor, p.FornecedorMorada, p.FornecedorNome
                , p.FornecedorLocalidade, p.FornecedorCodigoPostal, p.FornecedorPais, p.FornecedorTelefone, p.FornecedorFax, p.FornecedorEMail, p.FornecedorHttp, p.FornecedorAreaGeografica, p.Ordem);
        }

        public void updatePedidosDespesaFornecedor(BEPedidosDespesaFornecedor p)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesaFornecedores", p.Ano, p.IDPedidoDespesa, p.FornecedorCodigoFornecedor, p.NIFFornecedor, p.FornecedorMorada, p.FornecedorNome
                , p.FornecedorLocalidade, p.FornecedorCodigoPostal, p.FornecedorPais, p.FornecedorTelefone, p.FornecedorFax, p.FornecedorEMail, p.FornecedorHttp, p.FornecedorAreaGeografica, p.Ordem);
        }

        /// <summary>
        /// The delete key is year, request id, supplier code and NIF together.
        /// </summary>
        public void deletePedidosDespesaFornecedor(Int16 Ano, Int32 idPD, String codForn, String nifForn)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_PedidosDespesaFornecedores", Ano, idPD, codForn, nifForn);
        }

        /// <summary>
        /// Runs the same insert inside trans, so it commits or rolls back with the caller's other
        /// work.
        /// </summary>
        public void insertPedidosDespesaFornecedor(BEPedidosDespesaFornecedor p, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.ISP_TB_PedidosDespesaFornecedores", p.Ano, p.IDPedidoDespesa, p.FornecedorCodigoFornecedor, p.NIFFornecedor, p.FornecedorMorada, p.FornecedorNome
                , p.FornecedorLocalidade, p.FornecedorCodigoPostal, p.FornecedorPais, p.FornecedorTelefone, p.FornecedorFax, p.FornecedorEMail, p.FornecedorHttp, p.FornecedorAreaGeografica, p.Ordem);
        }


        /// <summary>
        /// Builds display-ready BEFornecedor objects from the stored rows of one request. Each row
        /// needs two extra queries, one for the postal-code description and one for the country. A
        /// request with 3 suppliers therefore issues 1 + 3×2 = 7 procedure calls.
        /// </summary>
        public List<BEFornecedor> getListFornecedorForProcessoDepesa(Int16 ano, Int32 idPD)
        {
            List<BEFornecedor> listFornecedor = new List<BEFornecedor>();
            List<BEPedidosDespesaFornecedor> listPedidosFornecedor = this.getListPedidosDespesaFornecedor(ano, idPD);

            DSCodigoPostal dsCodPostal = new DSCodigoPostal();
            DataTable dtCodPostal;
            string codPostal_desc = "";

            DSPais dsPais = new DSPais();
            DataTable dtPais;
            string pais_desc = "";
            string pais_cod = "";

            BEFornecedor fornecedorItem;


            foreach (BEPedidosDespesaFornecedor fornItem in listPedidosFornecedor)
            {
                // Reset on every pass so that a failed lookup leaves "" instead of the previous
                // supplier's values.
                codPostal_desc = "";
                pais_cod = "";
                pais_desc = "";

                dtCodPostal = dsCodPostal.getOneCodigoPostal(fornItem.FornecedorCodigoPostal);
                // Only the first returned row is used.
                if (dtCodPostal.Rows.Count > 0)
                    codPostal_desc = dtCodPostal.Rows[0]["Descricao"].ToString();

                // Looks up the stored country value through DSPais with a second argument of 1,
                // and reads only row 0 of the result.
                dtPais = dsPais.getListPais(fornItem.FornecedorPais, 1);
                if (dtPais.Rows.Count > 0)
                {
                    pais_cod = dtPais.Rows[0]["Codigo"].ToString();
                    pais_desc = dtPais.Rows[0]["Descricao"].ToString();
                }

                fornecedorItem = new BEFornecedor();
                fornecedorItem.CODIGO = fornItem.FornecedorCodigoFornecedor;
                fornecedorItem.NOME = fornItem.FornecedorNome;
                fornecedorItem.NIF = fornItem.NIFFornecedor;
                fornecedorItem.MORADA = fornItem.FornecedorMorada;
                fornecedorItem.LOCALIDADE = fornItem.FornecedorLocalidade;
                fornecedorItem.CODIGOPOSTAL = fornItem.FornecedorCodigoPostal;
                fornecedorItem.CODIGOPOSTALDESCRICAO = codPostal_desc;
                // PAISMORADA receives the Codigo from the lookup, not the stored FornecedorPais,
                // so it is "" when the lookup finds nothing.
                fornecedorItem.PAISMORADA = pais_cod; 
                fornecedorItem.PAISMORADADESCRICAO = pais_desc;
                fornecedorItem.TELEFONE = fornItem.FornecedorTelefone;
                fornecedorItem.FAX = fornItem.FornecedorFax;
                fornecedorItem.EMAIL = fornItem.FornecedorEMail;
                fornecedorItem.URL = fornItem.FornecedorHttp;
                // The stored geographic area is carried into REGIAOIVA.
                fornecedorItem.REGIAOIVA = fornItem.FornecedorAreaGeografica;
                listFornecedor.Add(fornecedorItem);
            }
            return listFornecedor;
        }

        /// <summary>
        /// Transactional counterpart of the four-key delete.
        /// </summary>
        public void deletePedidosDespesaFornecedor(Int16 Ano, Int32 idPD, String codForn, String nifForn, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesaFornecedores", Ano, idPD, codForn, nifForn);
        }

        /// <summary>
        /// Removes every supplier of the request within trans. Combined with the transactional
        /// insert, this lets a caller replace the whole list in one transaction.
        /// </summary>
        public void deletePedidosDespesaFornecedorByIDPedidoDespesa(Int16 Ano, Int32 idPD, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.DSP_TB_PedidosDespesaFornecedores_ByIDPedidoDespesa", Ano, idPD);
        }

        public List<BEPedidosDespesaFornecedor> getListPedidosDespesaFornecedor_ByEstadoPedidoCompromisso(Int16 ano, string EstadoPedidoCompromisso)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaFornecedor>("verbas.SSP_TB_PedidosDespesaFornecedores_ByEstadoPedidoCompromisso", ano, EstadoPedidoCompromisso).ToList<BEPedidosDespesaFornecedor>();
        }

        /// <summary>
        /// dataAnteriorA is nullable and is forwarded unchanged after origem and trabalhador.
        /// </summary>
        public List<BEPedidosDespesaFornecedor> getListPedidosDespesaFornecedor_ByEstadoPedidoCompromisso_PNE(Int16 ano, string origem, string trabalhador,  DateTime? dataAnteriorA)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaFornecedor>("verbas.SSP_TB_PedidosDespesaFornecedores_PNE", ano, origem,trabalhador,dataAnteriorA).ToList<BEPedidosDespesaFornecedor>();
        }

       
        /// <summary>
        /// The reader runs on trans, so it sees rows that the same transaction has already inserted
        /// or deleted.
        /// </summary>
        public List<BEPedidosDespesaFornecedor> getListPedidosDespesaFornecedor(short ano, int idPedidoDespesa, System.Data.Common.DbTransaction trans)
        { 
            List<BEPedidosDespesaFornecedor> lis = new List<BEPedidosDespesaFornecedor>();

            using (System.Data.Common.DbCommand dbCommand = gestaoVerbasDB.GetStoredProcCommand("verbas.SSP_TB_PedidosDespesaFornecedores"))
            {
                // Ano is bound as Int32 although the argument is short, and the value widens
                // without loss.
                gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.Int32, ano);
                gestaoVerbasDB.AddInParameter(dbCommand, "@IDPedidoDespesa", DbType.Int32, idPedidoDespesa);
                // Maps columns onto BEPedidosDespesaFornecedor properties by name, as the
                // accessor-based reads do.
                Microsoft.Practices.EnterpriseLibrary.Data.IRowMapper<BEPedidosDespesaFornecedor> map = Microsoft.Practices.EnterpriseLibrary.Data.MapBuilder<BEPedidosDespesaFornecedor>.BuildAllProperties();

                // Disposing the reader here, before the command, closes it while leaving the
                // transaction open for the caller to commit.
                using (System.Data.IDataReader reader = gestaoVerbasDB.ExecuteReader(dbCommand, trans))
                {
                    while (reader.Read())
                    {
                        lis.Add(map.MapRow(reader));
                    }
                }
            }
            return lis;
        }
    }
}
