/*
 * Reads and writes funders' budget lines through stored procedures, and reads the budget and
 * spending totals used to check a line's balance. Each instance builds its own Database from the
 * connection ID in Globals. Every method makes one call on that handle, so calls need no
 * particular order and share no other state. Single-row lookups return null when nothing matches,
 * except the transactional balance read. Values given to ExecuteNonQuery and ExecuteSprocAccessor
 * are matched to the procedure's parameters by position, so their order must follow each
 * procedure's signature.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;

#endregion

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for funders' budget lines, all through stored procedures on the database named
    /// by Globals.DALVOTROConnectionStringID.
    /// </summary>
    public class DSRubricaEntidadeFinanciadora
    {
        private readonly Database gestaoVerbasDB;

        public DSRubricaEntidadeFinanciadora()
        {
            var dbFactory = new DatabaseProviderFactory();
            gestaoVerbasDB = dbFactory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BERubricaEntidadeFinanciadora> getListRubricaEntidadeFinanciadora()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BERubricaEntidadeFinanciadora>(
                "SSP_TB_RubricasEntidadesFinanciadoras").ToList();
        }

        /// <summary>
        /// Rows map onto BERubricaEntidadeFinanciadora by matching column names to property names.
        /// The four filters go to the procedure in exactly this order.
        /// </summary>
        public List<BERubricaEntidadeFinanciadora> getListRubricaEntidadeFinanciadora(int IDEntFin, string ClassEcon,
            string CR, string SC)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BERubricaEntidadeFinanciadora>(
                "SSSP_TB_RubricasEntidadesFinanciadoras_ByIDEntFin_ClassEcon_CR_SC", IDEntFin, ClassEcon, CR, SC).
                ToList();
        }

        public BERubricaEntidadeFinanciadora getOneRubricaEntidadeFinanciadora(int ID)
        {
            var result =
                gestaoVerbasDB.ExecuteSprocAccessor<BERubricaEntidadeFinanciadora>(
                    "SSSP_TB_RubricasEntidadesFinanciadoras", ID).FirstOrDefault();
            return result;
        }

        public void insertRubricaEntidadeFinanciadora(BERubricaEntidadeFinanciadora r)
        {
            // ID is passed last here but first in the update. Each order is set by its procedure's
            // parameter list, and swapping two values would write them into the wrong columns.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_RubricasEntidadesFinanciadoras", r.IDEntidadeFinanciadora,
                r.DescricaoEntidadeFinanciadora, r.IDRubricaEntidadeFinanciadora, r.DescricaoRubricaEntidadeFinanciadora,
                r.CodigoClassificadorEconomico, r.DescricaoClassificadorEconomico, r.ID);
        }

        public void updateRubricaEntidadeFinanciadora(BERubricaEntidadeFinanciadora r)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_RubricasEntidadesFinanciadoras", r.ID, r.IDEntidadeFinanciadora,
                r.DescricaoEntidadeFinanciadora, r.IDRubricaEntidadeFinanciadora, r.DescricaoRubricaEntidadeFinanciadora,
                r.CodigoClassificadorEconomico, r.DescricaoClassificadorEconomico);
        }

        public void deleteRubricaEntidadeFinanciadora(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_RubricasEntidadesFinanciadoras", ID);
        }

        public BERubricaEntidadeFinanciadora getOneRubricaEntidadeFinanciadora(int IDEntidadeFinanciadora,
            int IDRubricaEntidadeFinanciadora, string CodigoClassificadorEconomico)
        {
            // Loads the whole table through the parameterless list call and filters it in memory,
            // so the cost grows with the table. The classifier code comparison is ordinal and
            // case-sensitive. Null is returned when no row matches all three values.
            var result =
                getListRubricaEntidadeFinanciadora().Where(
                    p =>
                        p.IDEntidadeFinanciadora == IDEntidadeFinanciadora &&
                        p.IDRubricaEntidadeFinanciadora == IDRubricaEntidadeFinanciadora &&
                        p.CodigoClassificadorEconomico == CodigoClassificadorEconomico).FirstOrDefault();

            return result;
        }

        /// <summary>
        ///     Funcao para obter lista de rubricas de uma entidade financiadora
        /// </summary>
        /// <param name="idEntidadeFinanciadora"></param>
        /// <returns></returns>
        public DataTable getListGF_RubricaEntidadeFinanciadora(int idEntidadeFinanciadora)
        {
            // Only the first result set is kept. Callers read its columns by name.
            var ds = gestaoVerbasDB.ExecuteDataSet("SSP_GP_RubricasEntidadesFinanciadoras", idEntidadeFinanciadora);
            return ds.Tables[0];
        }

        public BEValidacaoSaldosRubricaEntidadeFinanciadora getValoresSaldoOrcamentalRubricaEntidadeFinanciadora(
            string CentroResponsabilidade, string Subcentro, string ContaProjeto, int RubricaEntidadeFinanciadora)
        {
            // FirstOrDefault makes this overload return null when the procedure yields no row.
            var v =
                gestaoVerbasDB.ExecuteSprocAccessor<BEValidacaoSaldosRubricaEntidadeFinanciadora>(
                    "[verbas].[SSP_GetValoresOrcamentoProjeto]", CentroResponsabilidade, Subcentro, ContaProjeto,
                    RubricaEntidadeFinanciadora).FirstOrDefault();

            return v;
        }

        public BEValidacaoSaldosRubricaEntidadeFinanciadora getValoresSaldoOrcamentalRubricaEntidadeFinanciadora(
            string CentroResponsabilidade, string Subcentro, string ContaProjeto, int RubricaEntidadeFinanciadora,
            System.Data.Common.DbTransaction trans)
        {
            var v = new BEValidacaoSaldosRubricaEntidadeFinanciadora();
            // Runs inside the caller's transaction, so it sees that transaction's uncommitted
            // changes. The caller still owns the transaction and must commit or roll it back.
            var ds =
                gestaoVerbasDB.ExecuteDataSet(trans, "[verbas].[SSP_GetValoresOrcamentoProjeto]",
                    CentroResponsabilidade, Subcentro, ContaProjeto, RubricaEntidadeFinanciadora);
            // Unlike the overload without a transaction, an empty result makes Rows[0] throw here
            // instead of returning null.
            System.Data.DataRow dr = ds.Tables[0].Rows[0];

            decimal? valorOrcamentado = dr.Field<decimal?>("ValorOrcamentado");
            decimal? valorGastoVerbas2011 = dr.Field<decimal?>("ValorGastoVerbas2011");
            decimal? valorGasto = dr.Field<decimal?>("ValorGasto");


            // Database nulls become zero. For example, ValorOrcamentado 1500 with ValorGasto
            // DBNull gives 1500 and 0, so a line with no spending yet reads as fully available.
            v.ValorOrcamentado = !valorOrcamentado.HasValue ? 0 : valorOrcamentado.Value;
            v.ValorGastoVerbas2011 = !valorGastoVerbas2011.HasValue ? 0 : valorGastoVerbas2011.Value;
            v.ValorGasto = !valorGasto.HasValue ? 0 : valorGasto.Value;

            return v;
        }
    }
}
