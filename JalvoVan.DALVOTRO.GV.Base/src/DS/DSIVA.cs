/*
 * Looks up VAT rates by type, region and reference date through stored procedures. getIVAPorTipo
 * returns the first matching rate as text. If no rate is found for type "N" in region "E", it
 * retries with region "C". It also reports through the ref message whether a rate was found.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base;
using JalvoVan.DALVOTRO.GV.Base;
using System.Data.Common;
using JalvoVan.ZalreVanIntegration;


namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSIVA
    {
        private Database gestaoVerbasDB;
        public DSIVA()
        {
            var factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public DataTable getListIVA()
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_IVA").Tables[0];
        }

        public DataTable getListIVAPorTipo(string tipo, string regiaoIVA, DateTime dataReferencia)
        {
            return gestaoVerbasDB.ExecuteDataSet("GIAF_SSP_IVA_PORTIPO", tipo, regiaoIVA, dataReferencia).Tables[0];
        }

        public string getIVAPorTipo(string tipo, string regiaoIVA, DateTime dataReferencia, ref string msg)
        {
            // The error message and the "0" rate are preset as the result for the not-found case;
            // each success path clears the message.
            msg = "Não existe ligação entre a área geográfica e o tipo de IVA. Para mais informações por favor contactar a DFP.";
            string IVA = "0";

            DataTable listaIVA = this.getListIVAPorTipo(tipo, regiaoIVA, dataReferencia);
            if (listaIVA.Rows.Count == 0) // Não foi encontrada o tipo de IVA. Tentar o IVA Nacional
            {
                // The fallback applies only to this exact pair of codes; any other unmatched type
                // or region returns "0" with the message set.
                if (regiaoIVA == "E" && tipo == "N")
                {
                    var listaIVANac = this.getListIVAPorTipo("N", "C", dataReferencia);
                    IVA = (string)listaIVANac.Rows[0]["IVA"];
                    msg = "";
                }
            }
            else
            {
                // The loop body ends with break, so only the first row's IVA is ever read.
                for (int i = 0; i < listaIVA.Rows.Count; i++)
                {
                    IVA = (string)listaIVA.Rows[i]["IVA"];
                    msg = "";
                    break;
                }
            }
            return IVA;
        }
    }
}
