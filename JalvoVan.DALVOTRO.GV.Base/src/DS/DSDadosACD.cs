/*
 * Reads commitment details, history, comprovativos, forms and cabimentos from a separate database.
 * It also maintains records of cabimentos marked as fully posted. The detail query and the
 * aditamento check take a year and IdCab. The four list queries take a year, NumeradorACD and an
 * isAditamento flag. Every method is a single stored procedure call, and nothing is kept between
 * calls.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Budget-commitment data read from the database named "SIFUMGVConnectionString" rather than
    /// the DALVOTRO identifier the other classes use.
    /// </summary>
    public class DSDadosACD
    {
        private Database gestaoVerbasDB;
        public DSDadosACD()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }
        
        public List<BEDadosACD_Detalhe> getListACD_CABDetalhe(Int16 Ano, int IdCab)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDadosACD_Detalhe>("acd.GV_SSP_DadosGeraisByCAB", Ano, IdCab).ToList();
        }

        public List<BEDadosACD_Historico> getListACD_CABHistorico_ByNumeradorACD(Int16 Ano, int NumeradorACD, bool isAditamento)
        {
            // isAditamento is the third positional argument in each of these four queries,
            // matching the procedures' parameter order.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDadosACD_Historico>("acd.GV_SSP_HistoricoByNumeradorACD", Ano, NumeradorACD, isAditamento).ToList();
        }
        public List<BEDadosACD_Comprovativo> getListACD_CABCompovativo_ByNumeradorACD(Int16 Ano, int NumeradorACD, bool isAditamento)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDadosACD_Comprovativo>("acd.GV_SSP_ComprovativosByNumeradorACD", Ano, NumeradorACD, isAditamento).ToList();
        }

        public List<BEDadosACD_Formulario> getListACD_CABFormulario_ByNumeradorACD(Int16 Ano, int NumeradorACD, bool isAditamento)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDadosACD_Formulario>("acd.GV_SSP_FormulariosByNumeradorACD", Ano, NumeradorACD, isAditamento).ToList();
        }

        public List<BEDadosACD_Cabimentos> getListACD_Cabimentos_ByNumeradorACD(Int16 Ano, int NumeradorACD, bool isAditamento)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEDadosACD_Cabimentos>("acd.GV_SSP_CabimentosByNumeradorACD", Ano, NumeradorACD, isAditamento).ToList();
        }

        public bool isCabimentoAditamentoACD(Int16 Ano, int IdCab)
        {
             // ExecuteScalar returns the first column of the first row as an object. Unboxing to
             // bool throws when that value is missing, NULL or not a boolean.
             return (bool)gestaoVerbasDB.ExecuteScalar("acd.GV_ESP_ExistAditamentoByCAB", Ano, IdCab);
        }
        public bool DesistenciaACD(int idDesp, Int16 ano)
        {
            // The same cast rule applies here. The arguments go as id and then year, the reverse
            // of the year-first order used by the other methods.
            return (bool)gestaoVerbasDB.ExecuteScalar("verbas.SSSP_ACD_GetIfDesistencia", idDesp, ano);
        }

        public BEACD_CabimentosTotalmenteLancados getOneACD_CabimentosTotalmenteLancados(Int16 AnoCAB, int IDCAB)
        {
            // FirstOrDefault gives null when no row exists for AnoCAB and IDCAB.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEACD_CabimentosTotalmenteLancados>("verbas.SSSP_TB_ACD_CabimentosTotalmenteLancados", AnoCAB, IDCAB).FirstOrDefault();
        }
        public void insertACD_CabimentosTotalmenteLancados(BEACD_CabimentosTotalmenteLancados a)
        {
            // Insert and update send the same four fields in the same order, so a parameter change
            // to one procedure needs matching care in the other.
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_ACD_CabimentosTotalmenteLancados", a.AnoCAB, a.IDCAB, a.Login, a.DataLancamentoTotal);
        }
        public void updateACD_CabimentosTotalmenteLancados(BEACD_CabimentosTotalmenteLancados a)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_ACD_CabimentosTotalmenteLancados", a.AnoCAB, a.IDCAB, a.Login, a.DataLancamentoTotal);
        }
        public void deleteACD_CabimentosTotalmenteLancados(Int16 AnoCAB, int IDCAB)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_ACD_CabimentosTotalmenteLancados", AnoCAB, IDCAB);
        }
        
    }


}
