/*
 * Reads expense processes and decides, from a process's state text, which actions may be taken on
 * it. The instance methods query stored procedures in the verbas schema through a Database built
 * from the "SIFUMGVConnectionString" entry. The static rules need no database: they compare
 * BEProcessoDespesa.EstadoPDSP with the names of Globals.EstadosPedidosDespesa members.
 * podeRemover builds on podeEditar and adds a check on the commitment state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSProcessoDespesa
    {
        private Database gestaoVerbasDB;

        public DSProcessoDespesa()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }

        public List<BEProcessoDespesa> getListProcessosDespesa(int Ano, string Login, string EmitidoPor, int IDProcesso, string Compromisso, int IDDespesa,
                                    string Fornecedor, string FiltroEstadoProcesso, string CentroResponsabilidade, string Subcentro,
                                    string DescricaoLinhaCabimento, bool MostrarTambemEncerrados, int MostarApenasCabimentosComDespesas, string ReferenciaACD)
        {
            // The fourteen filter values are bound positionally to the procedure's parameters, so
            // their order here must follow the procedure's declaration; result columns are mapped
            // onto BEProcessoDespesa properties by name.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEProcessoDespesa>("verbas.SSP_GetProcessosDespesaV3",
                                                                                Ano,      Login,  EmitidoPor,  IDProcesso,  Compromisso,  IDDespesa,   Fornecedor,  FiltroEstadoProcesso,  CentroResponsabilidade,  Subcentro,  DescricaoLinhaCabimento,  MostrarTambemEncerrados,  MostarApenasCabimentosComDespesas,  ReferenciaACD
                                                                                           ).ToList();
        }

        public BEProcessoDespesa getOneProcessosDespesa(int Ano, int IDProcesso)
        {
            // Yields null when no process exists for that year and ID.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEProcessoDespesa>("verbas.SSSP_GetProcessosDespesa", Ano, IDProcesso).FirstOrDefault();
        }

        public static bool podeEditar(BEProcessoDespesa be)
        {
            // Editable only in the emitted, corrected or either returned state. The comparison is
            // against the enum member names, so a state stored with different case or spelling is
            // never editable.
            bool ret = be.EstadoPDSP == Globals.EstadosPedidosDespesa.EMITIDO.ToString()  ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.CORRIGIDO.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.DEVOLVIDO_DFP.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.DEVOLVIDO_UOEISERV.ToString();

            return ret;
        }

        /// <summary>
        /// Indica se um cabimento tem associado outras entidades (por exemplo NE's ou requisições de custo)
        /// </summary>
        /// <param name="be"></param>
        /// <returns></returns>
        public static bool podeRemover(BEProcessoDespesa be)
        {
            // se o cabimento ainda não tiver NE e nem lacamentos associados
            return podeEditar(be) && (be.EstadoPedidoCompromisso == null || be.EstadoPedidoCompromisso == Globals.EstadosPedidoCompromisso.NAO_LANCADO.ToString());
        }

        public static bool podeLancarDespesa(BEProcessoDespesa be)
        {
            // True only in the order-note-issued state.
            return (be.EstadoPDSP == Globals.EstadosPedidosDespesa.NOTA_ENCOMENDA_EMITIDA.ToString());
        }

        public static bool podeEfetuarPedidoNE(BEProcessoDespesa be)
        {  // NÃO é editável
            // Collects the six states that block an order note request. The result is then
            // inverted, so a request is allowed in every other state, including a null or unknown
            // one.
            bool ret = be.EstadoPDSP == Globals.EstadosPedidosDespesa.EMITIDO.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.CORRIGIDO.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.SUBMETIDO_UOEISERV.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.SUBMETIDO_DFP.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.DEVOLVIDO_DFP.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.DEVOLVIDO_UOEISERV.ToString();
            ret = !ret;
            return ret;
        }

        public static bool podeSubmeter(BEProcessoDespesa be)
        {
            bool ret = be.EstadoPDSP == Globals.EstadosPedidosDespesa.EMITIDO.ToString() ||
                       be.EstadoPDSP == Globals.EstadosPedidosDespesa.CORRIGIDO.ToString();
            // Returned states count only for processes whose origin description contains "Ajudas"
            // (case-sensitive). For example, a DEVOLVIDO_DFP process whose origin contains
            // "Ajudas" can be submitted, while one without it cannot.
            if (!ret)
            {
                if (be.DescricaoOrigem.Contains("Ajudas") && (be.EstadoPDSP == Globals.EstadosPedidosDespesa.DEVOLVIDO_DFP.ToString() ||
                                                              be.EstadoPDSP == Globals.EstadosPedidosDespesa.DEVOLVIDO_UOEISERV.ToString()))
                {
                    ret = true;
                }
            }
            return ret;
        }

        public DataTable GetListProcessosPassagemAno(Int16 ano, string login, string filtroTipo, string filtro)
        {
            // Only the first result set of the year-transition query is returned.
            return gestaoVerbasDB.ExecuteDataSet("verbas.SSP_GetProcessosDespesa_PassagemAno", ano, login, filtroTipo, filtro).Tables[0];
        }


    }
}
