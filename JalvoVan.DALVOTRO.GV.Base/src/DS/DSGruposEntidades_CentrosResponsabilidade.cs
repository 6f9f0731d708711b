/*
 * Serves the data access for responsibility centres (CR) within entity groups. It covers CRUD
 * through stored procedures and a lookup by CR and year. It also reads the centres still to be
 * assigned for a year. Most of the file is scalar totals read from SQL functions or procedures,
 * for a CR alone, a CR plus an RCE value, or a CR plus a subcentre. Each total comes in two
 * overloads: one opens its own connection, and the other runs on a caller's DbTransaction. All
 * calls share the database handle created in the constructor.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using JalvoVan.ZalreVanIntegration;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGruposEntidades_CentrosResponsabilidade
    {
        private Database gestaoVerbasDB;
        public DSGruposEntidades_CentrosResponsabilidade()
        {
            var factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BE.BEGruposEntidades_CentrosResponsabilidade> getListGruposEntidades_CentrosResponsabilidade()
        {
            // Returns every row with no filter, mapped by column name onto the entity's
            // properties.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_CentrosResponsabilidade>("SSP_TB_GruposEntidades_CentrosResponsabilidade").ToList();
        }

        public BE.BEGruposEntidades_CentrosResponsabilidade getOneGruposEntidades_CentrosResponsabilidade(int ID)
        {
            // FirstOrDefault gives null when no row matches the ID.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_CentrosResponsabilidade>("SSSP_TB_GruposEntidades_CentrosResponsabilidade", ID).FirstOrDefault();
        }

        public void insertGruposEntidades_CentrosResponsabilidade(BE.BEGruposEntidades_CentrosResponsabilidade g)
        {
            // The values go positionally: IDGrupo first, then the CR data, plafond and
            // encerramento flags and validation settings, and ID last. Reordering a property here
            // passes its value into the wrong procedure parameter.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_CentrosResponsabilidade",
                g.IDGrupo,
                g.CentroResponsabilidade, g.DescricaoCentroResponsabilidade, g.PlafondCabimentosAtivo, g.PlafondCabimentos, g.PlafondDRHAtivo, g.PlafondDRH, g.EncerramentoCabimentos, g.EncerramentoCompromissos, g.EncerramentoDespesas, g.Cabimentos_ValidacaoAutomatica, g.DRH_ValidacaoAutomatica, g.PlafondCompromissos_Valor, g.PlafondCompromissos_ValidacaoAtiva, g.PlafondCompromissos_ValidacaoAutomatica, g.PlafondDespesas_Valor, g.PlafondDespesas_ValidacaoAtiva, g.PlafondDespesas_ValidacaoAutomatica,
                g.ID);
        }

        public void updateGruposEntidades_CentrosResponsabilidade(BE.BEGruposEntidades_CentrosResponsabilidade g)
        {
            // Same field set as the insert, but ID leads the list to match this procedure's
            // parameter order.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_CentrosResponsabilidade",
                g.ID,
                g.IDGrupo, g.CentroResponsabilidade, g.DescricaoCentroResponsabilidade, g.PlafondCabimentosAtivo, g.PlafondCabimentos, g.PlafondDRHAtivo, g.PlafondDRH, g.EncerramentoCabimentos, g.EncerramentoCompromissos, g.EncerramentoDespesas, g.Cabimentos_ValidacaoAutomatica, g.DRH_ValidacaoAutomatica, g.PlafondCompromissos_Valor, g.PlafondCompromissos_ValidacaoAtiva, g.PlafondCompromissos_ValidacaoAutomatica, g.PlafondDespesas_Valor, g.PlafondDespesas_ValidacaoAtiva, g.PlafondDespesas_ValidacaoAutomatica);
        }

        public void deleteGruposEntidades_CentrosResponsabilidade(int ID)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_CentrosResponsabilidade", ID);
        }

        public BE.BEGruposEntidades_CentrosResponsabilidade getOneGruposEntidades_CentrosResponsabilidade_ByCR(string CR, short Ano)
        {
            // The year is part of the key, so the same CR can resolve to a different row, or to
            // null, in another year.
            return gestaoVerbasDB.ExecuteSprocAccessor<BE.BEGruposEntidades_CentrosResponsabilidade>("SSSP_TB_GruposEntidades_CentrosResponsabilidadeByCR", CR, Ano).FirstOrDefault();
        }

        public DataTable getListGruposEntidades_CentrosResponsabilidadePorAtribuir(int ano)
        {
            // Only the first result table is returned; any further result sets the procedure
            // produces are dropped.
            DataSet ds = gestaoVerbasDB.ExecuteDataSet("SSP_TB_GruposEntidades_CentrosResponsabilidadePorAtribuir", ano);
            return ds.Tables[0];
        }


        public decimal GetTotalCabimentadoPorCR(int ano, string _centroResponsabilidade)
        {
            // Builds an inline SELECT on the scalar function instead of calling a stored
            // procedure, so the parameters are added by name rather than by position.
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoCR(@Ano, @CR)");
            // The year travels as text (an ano of 2023 is sent as "2023") and is converted by the
            // database when the function is called.
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);


            // Convert.ToDecimal turns a null scalar into 0, but a DBNull result still throws.
            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// Runs the same query on the transaction's connection, so it sees rows already written
        /// earlier inside that transaction.
        /// </summary>
        public decimal GetTotalCabimentadoPorCR(int ano, string _centroResponsabilidade, DbTransaction trans)
        {
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoCR(@Ano, @CR)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);


            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand, trans));
        }

        public decimal Plafonds_GetAutorizadosUO_CR(int ano, string cr)
        {
            // A direct unboxing cast, unlike the Convert.ToDecimal totals: the procedure's first
            // column must come back as a non-null decimal, or the cast throws.
            decimal retValue=(decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetAutorizadosUO_CR]",ano, cr);
            return retValue;
        }

        public decimal Plafonds_GetAutorizadosDFP_CR(int ano, string cr)
        {
            // Same precondition as the UO variant: the procedure must return a non-null decimal
            // scalar.
            return (decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetAutorizadosDFP_CR]", ano, cr);
        }

        public decimal Plafonds_GetCompromissos_CR(int ano, string cr)
        {
            return (decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetCompromissos_CR]", ano, cr);
        }
        //===================================================================================================================
        //===================================================================================================================
        // Por CR + RCE
        //===================================================================================================================
        //===================================================================================================================
        public decimal GetTotalCabimentadoPorCR_RCE(int ano, string _centroResponsabilidade, string _rce)
        {
            // Adds the RCE value as a third named parameter, narrowing the CR total further.
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoCR_RCE(@Ano, @CR, @RCE)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);
            gestaoVerbasDB.AddInParameter(dbCommand, "@RCE", DbType.String, _rce);


            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand));
        }

        public decimal GetTotalCabimentadoPorCR_RCE(int ano, string _centroResponsabilidade, string _rce, DbTransaction trans)
        {
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoCR_RCE(@Ano, @CR, @RCE)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);
            gestaoVerbasDB.AddInParameter(dbCommand, "@RCE", DbType.String, _rce);


            // The transaction overload of the CR plus RCE total, for callers that must read inside
            // an open DbTransaction.
            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand, trans));
        }

        public decimal GetTotalCabimentadoPorDimensoes(int ano, string _centroResponsabilidade, string _subcentro)
        {
            // The subcentre is passed as @S, the third function argument, alongside year and CR.
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoDimensoes(@Ano, @CR, @S)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);
            gestaoVerbasDB.AddInParameter(dbCommand, "@S", DbType.String, _subcentro);

            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand));
        }

        // Método apropriado para ser usado dentro de uma transaction
        public decimal GetTotalCabimentadoPorDimensoes(int ano, string _centroResponsabilidade, string _subcentro, DbTransaction trans)
        {
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoDimensoes(@Ano, @CR, @S)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);
            gestaoVerbasDB.AddInParameter(dbCommand, "@S", DbType.String, _subcentro);

            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand, trans));
        }


        // Retorna o valor total cabimentado em dimensões sem plafond definido
        public decimal GetTotalCabimentadoPorDimensoesSemPlafondDefinido(int ano, string _centroResponsabilidade, string _subcentro)
        {
            // The SQL text sends only the year and the CR; _subcentro is accepted but never bound
            // to the command.
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoEmDimensoesSemPlafondDefinido(@Ano, @CR)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);

            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand));
        }

        // Retorna o valor total cabimentado em dimensões sem plafond definido
        public decimal GetTotalCabimentadoPorDimensoesSemPlafondDefinido(int ano, string _centroResponsabilidade, string _subcentro, DbTransaction trans)
        {
            // The transaction-bound form of the previous method, with the same two bound
            // parameters.
            DbCommand dbCommand = gestaoVerbasDB.GetSqlStringCommand(@"SELECT verbas.FN_GruposEntidades_GetTotalCabimentadoEmDimensoesSemPlafondDefinido(@Ano, @CR)");
            gestaoVerbasDB.AddInParameter(dbCommand, "@Ano", DbType.String, ano.ToString());
            gestaoVerbasDB.AddInParameter(dbCommand, "@CR", DbType.String, _centroResponsabilidade);

            return Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(dbCommand, trans));
        }
    }
}
