/*
 * Data access for PNE header records and the workflow around them. createPedidoDespesa_PNE builds
 * a header from an existing expense request, its lines and a chosen supplier. It inserts the
 * header to get its new ID, then copies each request line into a PNE line, all inside one
 * transaction, and each line insert triggers a totals recalculation on the header. DevolvePNE_DFP
 * marks a PNE as returned and writes a history entry in one transaction. The remaining members are
 * thin wrappers over stored procedures, plus a static mapping from geographic area to a national
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Data.Common;
using System.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosDespesa_PNE
    {
        /// <summary>
        /// Built per instance from the connection string ID in Globals; methods that need atomic
        /// writes open their own connection from it.
        /// </summary>
        private Database gestaoVerbasDB;

        public DSPedidosDespesa_PNE()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            this.gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        #region Métodos Públicos

        public List<BEPedidosDespesa_PNE> getListPedidosDespesa_PNE()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa_PNE>("SSP_TB_PedidosDespesa_PNE").ToList();
        }

        public List<BEPedidosDespesaComPNE> getListPedidosDespesa_PNE_ByFornecedor(short ano, string CodFornecedor, string origem, string trabalhador, DateTime? dataAnteriorA)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaComPNE>("verbas.SSP_TB_PedidosDespesa_PNE_ByFornecedor", ano, CodFornecedor, origem, trabalhador, dataAnteriorA).ToList();
        }

        public List<BEPedidosDespesaComPNE> getListPedidosDespesa_PNE_LinhasNE(short ano, int idNE)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaComPNE>("verbas.SSP_TB_PedidosDespesa_PNE_LinhasNE", ano, idNE).ToList();
        }

        public BEPedidosDespesa_PNE getOnePedidosDespesa_PNE(int ID)
        {
            // Returns null when no row has this ID.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa_PNE>("SSSP_TB_PedidosDespesa_PNE", ID).FirstOrDefault();
        }

        public BEPedidosDespesa_PNE getOnePedidosDespesa_PNE(Int16 anoCAB, int idCAB)
        {
            // Keyed by request year and request ID rather than by the PNE's own ID; returns null
            // when no PNE exists for that request.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa_PNE>("verbas.SSSP_TB_PedidosDespesa_PNE_ByIDCAB", anoCAB, idCAB).FirstOrDefault();
        }

        public BEPedidosDespesa_PNE getOnePedidosDespesa_PNE_FallbackPD(Int16 anoCAB, int idCAB)
        {
            // Takes the same arguments as the overload above but calls a different procedure; also
            // returns null when no row comes back.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesa_PNE>("verbas.SSSP_TB_PedidosDespesa_PNE_ByIDCAB_FallbackPD", anoCAB, idCAB).FirstOrDefault();
        }


        /// <summary>
        /// Treats a missing row and a row whose ID is 0 alike as not existing; for example, no row
        /// gives false and ID 57 gives true.
        /// </summary>
        public bool existePedidoDespesa_PNE(Int16 anoCAB, int idCAB)
        {
            BEPedidosDespesa_PNE item = getOnePedidosDespesa_PNE(anoCAB, idCAB);
            if (item == null)
                return false;
            else
                return item.ID != 0;
        }

        /// <summary>
        /// The comparison is case-sensitive: only the exact strings "C", "A" and "M" give "S", and
        /// anything else, including null, empty or lowercase, gives "N".
        /// </summary>
        public static string FornecedorENacional(string AreaGeografica)
        {
            string result = "N";
            if (AreaGeografica == "C" || AreaGeografica == "A" || AreaGeografica == "M")
                result = "S";

            return result;
        }
        #endregion

        /// <summary>
        /// When linhaPNEAAtualizar is given, it overrides the copied values of the one request line
        /// whose ID equals its IDPedidoDespesaLinha; all other lines are copied unchanged.
        /// </summary>
        public void createPedidoDespesa_PNE(short anoCAB, int idCAB,
            string codigoFornecedorSelecionado, string emailAUsar, BEPedidosDespesaLinhas_PNE linhaPNEAAtualizar = null)
        {
            // The duplicate check runs before any connection is opened, so it throws
            // GestaoVerbasException directly rather than the wrapped Exception used below.
            Boolean existePNE = existePedidoDespesa_PNE(anoCAB, idCAB);
            if (existePNE)
            {
                throw (new GestaoVerbasException("Não foi possível criar o PNE para o CAB." + anoCAB.ToString() + "." + idCAB.ToString() +
                    ". Motivo: PNE já existe na Base de Dados."));
            }

            
            DbConnection dbConnection = this.gestaoVerbasDB.CreateConnection();
            dbConnection.Open();
            DbTransaction trans = dbConnection.BeginTransaction();

            try
            {
                // These reads are not given the transaction, so they run through their own
                // connections; only the inserts below are transactional.
                DSPedidosDespesa ds_Doc = new DSPedidosDespesa();
                BEPedidosDespesa item_DOC = ds_Doc.getOnePedidosDespesa(idCAB, anoCAB);


                DSPedidosDespesaLinha ds_DocLinhas = new DSPedidosDespesaLinha();
                List<BEPedidosDespesaLinha> listDocLinhas =
                    ds_DocLinhas.getListPedidoDespesaLinha(idCAB, anoCAB);

                DSPedidosDespesaFornecedor ds_FornecedorDOC = new DSPedidosDespesaFornecedor();
                BEPedidosDespesaFornecedor itemFornecedorDOC =
                    ds_FornecedorDOC.getOnePedidosDespesaFornecedor(anoCAB, idCAB,
                    codigoFornecedorSelecionado);


                BEPedidosDespesa_PNE item = new BEPedidosDespesa_PNE(item_DOC,
                   itemFornecedorDOC, emailAUsar);

                // The pre-VAT total is the sum of the request lines' net prices; for example,
                // lines of 10.00 and 5.50 give 15.50, and an empty request gives 0.
                item.TotalSemIVA = listDocLinhas.Sum(p => p.PrecoLiquido);

                DSPedidosDespesaLinhas_PNE ds_DocPNELinhas = new DSPedidosDespesaLinhas_PNE();

                // Must come before the line loop, because each PNE line needs the new header ID
                // returned here.
                Int32 idPNE_Cabecalho =
                    this.insertPedidosDespesa_PNE(item, trans);


                foreach (BEPedidosDespesaLinha l in listDocLinhas)
                {
                    BEPedidosDespesaLinhas_PNE newPneLinha = new BEPedidosDespesaLinhas_PNE(l, idPNE_Cabecalho);
                    if (linhaPNEAAtualizar != null)
                    {
                        // Only the six PNE value fields are replaced; the line keeps its links to
                        // the request line and to the new header.
                        if (l.ID == linhaPNEAAtualizar.IDPedidoDespesaLinha)
                        {
                            newPneLinha.PNE_Descricao = linhaPNEAAtualizar.PNE_Descricao;
                            newPneLinha.PNE_Quantidade = linhaPNEAAtualizar.PNE_Quantidade;
                            newPneLinha.PNE_PrecoUnitario = linhaPNEAAtualizar.PNE_PrecoUnitario;
                            newPneLinha.PNE_PrecoLiquido = linhaPNEAAtualizar.PNE_PrecoLiquido;
                            newPneLinha.PNE_ValorIVA = linhaPNEAAtualizar.PNE_ValorIVA;
                            newPneLinha.PNE_Total = linhaPNEAAtualizar.PNE_Total;
                        }
                    }


                    // Each insert also recalculates the header totals on the same transaction, so
                    // the header reflects every line once the loop ends.
                    ds_DocPNELinhas.insertPedidosDespesaLinhas_PNE(newPneLinha, trans);

                }

                trans.Commit();

            }
            catch (Exception ex)
            {
                trans.Rollback();
                // Any failure after the connection opens rolls back the header and all its lines
                // together; callers receive a plain Exception carrying the original message.
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                dbConnection.Close();
            }
            

        }

        public Int32 insertPedidosDespesa_PNE(BEPedidosDespesa_PNE p, DbTransaction trans)
        {
            Int32 result = 0;
            // Uses named parameters instead of positional ones so that the output @ID can be read
            // back after execution.
            DbCommand cmd = this.gestaoVerbasDB.GetStoredProcCommand("verbas.ISP_TB_PedidosDespesa_PNE");
            this.gestaoVerbasDB.AddInParameter(cmd, "@AnoPedidoDespesa", System.Data.DbType.Int32, p.AnoPedidoDespesa);
            this.gestaoVerbasDB.AddInParameter(cmd, "@IDPedidoDespesa", System.Data.DbType.Int32, p.IDPedidoDespesa);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorCodigoFornecedor", System.Data.DbType.String, p.FornecedorCodigoFornecedor);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNIF", System.Data.DbType.String, p.FornecedorNIF);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorMorada", System.Data.DbType.String, p.FornecedorMorada);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNome", System.Data.DbType.String, p.FornecedorNome);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorLocalidade", System.Data.DbType.String, p.FornecedorLocalidade);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorCodigoPostal", System.Data.DbType.String, p.FornecedorCodigoPostal);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorPais", System.Data.DbType.String, p.FornecedorPais);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorTelefone", System.Data.DbType.String, p.FornecedorTelefone);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorFax", System.Data.DbType.String, p.FornecedorFax);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorEMail", System.Data.DbType.String, p.FornecedorEMail);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorHttp", System.Data.DbType.String, p.FornecedorHttp);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorAreaGeografica", System.Data.DbType.String, p.FornecedorAreaGeografica);
            this.gestaoVerbasDB.AddInParameter(cmd, "@FornecedorNacional", System.Data.DbType.String, p.FornecedorNacional);
            this.gestaoVerbasDB.AddInParameter(cmd, "@EmailAUsar", System.Data.DbType.String, p.EmailAUsar);
            this.gestaoVerbasDB.AddInParameter(cmd, "@NotaDevolucaoDFP", System.Data.DbType.String, p.NotaDevolucaoDFP);
            this.gestaoVerbasDB.AddInParameter(cmd, "@TotalSemIVA", DbType.Decimal, p.TotalSemIVA);
            this.gestaoVerbasDB.AddInParameter(cmd, "@TotalComIVA", DbType.Decimal, p.TotalComIVA);
            this.gestaoVerbasDB.AddOutParameter(cmd, "@ID", System.Data.DbType.Int32, p.ID);
            this.gestaoVerbasDB.ExecuteNonQuery(cmd, trans);
            // Reads the ID assigned by the procedure; the procedure must set @ID, because a DBNull
            // here would make the cast throw.
            result = (Int32)this.gestaoVerbasDB.GetParameterValue(cmd, "@ID");
            return result;
        }


        public void updatePedidosDespesa_PNE_Totais(int idPNE, DbTransaction trans)
        {
            // Takes the caller's transaction, so it runs on that transaction's connection and is
            // undone along with it.
            gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa_PNE_Totais", idPNE);            
        }

        public void updatePedidosDespesa_PNE(BEPedidosDespesa_PNE p)
        {
            // Arguments are positional and must follow the procedure's parameter order exactly;
            // this runs without a transaction and commits on its own.
            this.gestaoVerbasDB.ExecuteNonQuery("USP_TB_PedidosDespesa_PNE", p.ID, p.AnoPedidoDespesa, p.IDPedidoDespesa, p.FornecedorCodigoFornecedor, p.FornecedorNIF, p.FornecedorMorada, p.FornecedorNome, p.FornecedorLocalidade, p.FornecedorCodigoPostal, p.FornecedorPais, p.FornecedorTelefone, p.FornecedorFax, p.FornecedorEMail, p.FornecedorHttp, p.FornecedorAreaGeografica, p.FornecedorNacional, p.TotalSemIVA, p.TotalComIVA, p.EmailAUsar, p.NotaDevolucaoDFP);
        }
        public void deletePedidosDespesa_PNE(int ID)
        {
            this.gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PedidosDespesa_PNE", ID);
        }

        /// <summary>
        /// Updates the PNE and writes a history record in one transaction, so neither change is
        /// kept without the other.
        /// </summary>
        public void DevolvePNE_DFP(Int16 _ano, int _idCAB, string Login, string motivo)
        {

            DbConnection dbConnection = this.gestaoVerbasDB.CreateConnection();
            dbConnection.Open();
            DbTransaction trans = dbConnection.BeginTransaction();

            try
            {

                // The PNE is located by request year and request ID, not by its own ID.
                gestaoVerbasDB.ExecuteNonQuery(trans, "verbas.USP_TB_PedidosDespesa_PNE_DevolveDFP", _ano, _idCAB, motivo);

                //Registar no Histórico
                BEPedidosDespesaHistorico item = new BEPedidosDespesaHistorico();
                item.ID = 0;
                item.Ano = _ano;
                item.IDPedidoDespesa = _idCAB;

                item.TipoDocumento = "CAB";
                item.IDDocumento = _idCAB;

                // Stores the enum member's name as text, so renaming that member changes the value
                // written.
                item.Estado = Globals.EstadosPedidoDespesaHistorico.NAO_AUTORIZADO.ToString();
                // For example, a motivo of "late" is stored as "DFP: late".
                item.MotivoEstado = ("DFP: " + motivo);
                item.Data = DateTime.Now;
                item.Login = Login;

                DSPedidosDespesaHistorico dsHist = new DSPedidosDespesaHistorico();
                dsHist.insertPedidosDespesaHistorico(item, trans);



                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new Exception("Erro crítico na actualização da base de dados!\n" + ex.Message);
            }
            finally
            {
                dbConnection.Close();
            }




        }

        /// <summary>
        /// Returns one string per row, taken from the first column, in the procedure's order and
        /// with any duplicates kept; no rows gives an empty list. The using block disposes the
        /// reader even if reading throws, and a NULL in the first column would make GetString
        /// throw.
        /// </summary>
        public List<string> GetEmailsFromPNEs_ByLoginFornecedor(Int32 Ano, string Login, string CodigoFornecedor)
        {
            List<string> result = new List<string>();

            using (IDataReader _reader = gestaoVerbasDB.ExecuteReader("verbas.SSP_GetEmailsFromPNEs_ByLoginFornecedor", Ano, Login, CodigoFornecedor))
            {
                while (_reader.Read())
                {
                    result.Add(_reader.GetString(0));
                }
            }

            return result;

        }

    }
}
