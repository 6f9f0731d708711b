/*
 * Manages economic classifiers through stored procedures: listing by project account and active
 * flag, fetching one by code, insert, update, delete, and listing those tied to a funding entity.
 * Each method is a single call on the Database built in the constructor. Results are mapped onto
 * BEClassificadorEconomico by column name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Economic classifiers, reached through the connection named by
    /// Globals.DALVOTROConnectionStringID.
    /// </summary>
    public class DSClassificadorEconomico
    {
        private Database gestaoVerbasDB;

        public DSClassificadorEconomico()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        /// <summary>
        /// Ativas is nullable and is forwarded unchanged, positioned after ContaProjeto.
        /// </summary>
        public List<BEClassificadorEconomico> getListClassificadorEconomico(String ContaProjeto, Boolean? Ativas)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEClassificadorEconomico>("SSP_TB_ClassificadoresEconomicos", ContaProjeto, Ativas).ToList<BEClassificadorEconomico>();
        }

        public BEClassificadorEconomico getOneClassificadorEconomico(String ClassificacaoEconomica)
        {
            // Yields null when no classifier has that code.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEClassificadorEconomico>("SSSP_TB_ClassificadoresEconomicos", ClassificacaoEconomica).FirstOrDefault<BEClassificadorEconomico>();
        }
        
        
        public void insertClassificadorEconomico(BEClassificadorEconomico c)
        {
            // Insert and update send the same eight values in the same order. Keep both calls
            // aligned with their procedures' parameter order when adding a field.
            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_ClassificadoresEconomicos", c.ClassificacaoEconomica, c.DescricaoClassificacaoEconomica, c.ContaProjeto, c.ObrigaInclusaoIVAIntracomunitario, c.EntidadeParceira, c.ObrigaClassificacaoPatrimonial, c.ObrigaCatalogacaoBibliografica, c.Activa);
        }

        public void updateClassificadorEconomico(BEClassificadorEconomico c)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_ClassificadoresEconomicos", c.ClassificacaoEconomica, c.DescricaoClassificacaoEconomica, c.ContaProjeto, c.ObrigaInclusaoIVAIntracomunitario, c.EntidadeParceira, c.ObrigaClassificacaoPatrimonial, c.ObrigaCatalogacaoBibliografica, c.Activa);
        }


        public void deleteClassificadorEconomico(String ClassificacaoEconomica)
        {
            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_ClassificadoresEconomicos", ClassificacaoEconomica);
        }

        /// <summary>
        /// Sends the funding entity id, the project account and the filter string, in that
        /// positional order.
        /// </summary>
        public List<BEClassificadorEconomico> getListClassificadorEconomicoByIDEntidadeFinanciadora(int idEntidadeFinanciadora, string ContaProjeto, String Filtro)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEClassificadorEconomico>("SSP_TB_ClassificadoresEconomicosPorIDEntidadeFinanciadora", idEntidadeFinanciadora, ContaProjeto, Filtro).ToList<BEClassificadorEconomico>();
        }
    }
}
