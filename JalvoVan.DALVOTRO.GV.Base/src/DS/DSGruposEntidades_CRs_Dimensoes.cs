/*
 * Reads and maintains per-subcentre ceiling rows within an entity group's cost centres, and reads
 * the authorised and committed totals tied to them. Most methods pass their arguments by position
 * to one stored procedure, and the single-row reads return null when nothing matches. The
 * year-based lookup falls back to the cost centre itself when the subcentre has no row. It then
 * reports the centre's ceiling and a database function's value through out parameters.
 */
using System;
using System.Data;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSGruposEntidades_CRs_Dimensoes
    {
        Database gestaoVerbasDB;

        public DSGruposEntidades_CRs_Dimensoes()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEGruposEntidades_CRs_Dimensoes> getListGruposEntidades_CRs_Dimensoes ()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_Dimensoes>
                    ("SSP_TB_GruposEntidades_CRs_Dimensoes").ToList();
        }

        public BEGruposEntidades_CRs_Dimensoes getOneGruposEntidades_CRs_Dimensoes (Int32 ID)
        {
		    // FirstOrDefault gives null when the procedure returns no row for ID.
		    return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_Dimensoes>("SSSP_TB_GruposEntidades_CRs_Dimensoes", 
					ID ).FirstOrDefault();
		}

        public void insertGruposEntidades_CRs_Dimensoes (BEGruposEntidades_CRs_Dimensoes g)
        {
			// ID goes last here but first in the update; with positional binding, each order must
			// match its own procedure.
			gestaoVerbasDB.ExecuteNonQuery("ISP_TB_GruposEntidades_CRs_Dimensoes", 
				g.IDGruposEntidadesCRs, g.Subcentro, g.DescricaoSubcentro, g.PlafondCabimentos, g.PlafondCompromisso, g.PlafondDespesa, g.ID );
		}

        public void updateGruposEntidades_CRs_Dimensoes (BEGruposEntidades_CRs_Dimensoes g)
        {
			gestaoVerbasDB.ExecuteNonQuery("USP_TB_GruposEntidades_CRs_Dimensoes", 
				g.ID, g.IDGruposEntidadesCRs, g.Subcentro, g.DescricaoSubcentro, g.PlafondCabimentos, g.PlafondCompromisso, g.PlafondDespesa  );
		}

        public void deleteGruposEntidades_CRs_Dimensoes (Int32 ID)
        {
			gestaoVerbasDB.ExecuteNonQuery("DSP_TB_GruposEntidades_CRs_Dimensoes", 
				ID  );
		}

        public List<BEGruposEntidades_CRs_Dimensoes>
            getListGruposEntidades_CRs_Dimensoes (Int32 IDGruposEntidadesCRs)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_Dimensoes>
                    ("SSP_TB_GruposEntidades_CRs_Dimensoes_ByIDGE_CR", IDGruposEntidadesCRs).ToList();
        }

        //devolve plafond de um SC em concreto;
        public BEGruposEntidades_CRs_Dimensoes getOneGruposEntidades_CRs_Dimensoes(Int32 IDGrupoEntCR, String SC)
        {
		    return gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_Dimensoes>
                        ("SSSP_TB_GruposEntidades_CRs_Dimensoes_ByGrupoEntCR_SC", 
					IDGrupoEntCR, SC ).FirstOrDefault();
		}

        /// <summary>
        /// When the subcentre row exists it is returned and both out values stay 0; the cost centre
        /// figures are read only when the row is missing. For example, a missing row under a centre
        /// whose PlafondCabimentos is 1000 returns null, with PlafondDefinidoNoCR at 1000 and the
        /// function's result in the other value.
        /// </summary>
        public BEGruposEntidades_CRs_Dimensoes getOneGruposEntidades_CRs_Dimensoes(Int16 Ano, String CR, String SC, out decimal PlafondDefinidoNosSubcentrosDoCR, out decimal PlafondDefinidoNoCR)
        {
            BEGruposEntidades_CRs_Dimensoes getReturn = gestaoVerbasDB.ExecuteSprocAccessor<BEGruposEntidades_CRs_Dimensoes>
                        ("verbas.SSSP_TB_GruposEntidades_CRs_Dimensoes_ByAno_SC",Ano, CR, SC).FirstOrDefault();
            // Set before any lookup so that every return path leaves both out values assigned.
            PlafondDefinidoNoCR = 0;
            PlafondDefinidoNosSubcentrosDoCR = 0;
            if (getReturn == null)
            {
                // A missing cost centre for that year leaves both out values at 0.
                BEGruposEntidades_CentrosResponsabilidade b = 
                    new DSGruposEntidades_CentrosResponsabilidade().getOneGruposEntidades_CentrosResponsabilidade_ByCR(CR, Ano);
                if (b == null) return getReturn;
                PlafondDefinidoNoCR = b.PlafondCabimentos;

                // A parameterised SQL text command calls the scalar function with the centre's id,
                // since the function is not a stored procedure.
                DbCommand cmd = gestaoVerbasDB.GetSqlStringCommand("SELECT verbas.FN_GruposEntidades_GetDIM_PlafondCabimentos(@IDCR)");
                gestaoVerbasDB.AddInParameter(cmd, "@IDCR", DbType.Int32, b.ID);
                // Convert.ToDecimal turns the scalar result into a decimal; a null reference gives
                // 0.
                PlafondDefinidoNosSubcentrosDoCR = Convert.ToDecimal(gestaoVerbasDB.ExecuteScalar(cmd));
            }

            return getReturn;
        }

        public List<BESubcentroPlafounds>
            getListGruposEntidades_SubcentrosGeridos(Int16 Ano, int IDGrupo, String CR, String Login)
        {
            // The login is passed through to the procedure together with the year, group and
            // centre.
            return gestaoVerbasDB.ExecuteSprocAccessor<BESubcentroPlafounds>
                    ("SSP_TB_GruposEntidades_SubcentrosGeridos", Ano, IDGrupo, CR, Login).ToList();
        }

        public BESubcentroPlafounds
            getOneGruposEntidades_SubcentrosGeridos(Int16 Ano, int IDGrupo, String CR, String SC, String Login)
        {
            // Returns the first matching row for the given subcentre, or null when the procedure
            // finds none.
            return gestaoVerbasDB.ExecuteSprocAccessor<BESubcentroPlafounds>
                    ("SSSP_TB_GruposEntidades_SubcentrosGeridos", 
                     Ano, IDGrupo, CR, SC, Login).FirstOrDefault();
        }

        public List<BESubcentro>
            getListGruposEntidades_CRs_SubCentros_SemDefinicao(Int16 Ano, String CentroResponsabilidade)
        {
            // Returns the subcentres of the centre for the year as the procedure selects them, one
            // BESubcentro per row.
            return gestaoVerbasDB.ExecuteSprocAccessor<BESubcentro>
                    ("verbas.SSP_TB_GruposEntidades_CRs_SubCentros_SemDefinicao", Ano, CentroResponsabilidade).ToList();
        }

        public Decimal Plafonds_GetAutorizadosUO_SC(int ano, string cr, string sc)
        {
            // The cast needs a decimal in the first column of the first row; a missing row or a
            // database NULL makes it throw.
            return (Decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetAutorizadosUO_SC]", ano, cr, sc);
        }

        public Decimal Plafonds_GetAutorizadosDFP_SC(int ano, string cr, string sc)
        {
            // Same contract as the total above, read through another procedure.
            return (Decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetAutorizadosDFP_SC]", ano, cr, sc);
        }

        public Decimal Plafonds_GetCompromissos_SC(int ano, string cr, string sc)
        {
            // Same contract again, for the committed amount of the subcentre.
            return (Decimal)gestaoVerbasDB.ExecuteScalar("[verbas].[SSP_Plafonds_GetCompromissos_SC]", ano, cr, sc);
        }
    }
}
