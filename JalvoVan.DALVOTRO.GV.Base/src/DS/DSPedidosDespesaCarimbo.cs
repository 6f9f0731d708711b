/*
 * Reads and changes the carimbo entries attached to a despesa request through stored procedures,
 * and logs each insert, update and delete through DSLogging. Each change makes two separate
 * writes, the procedure call and then the log row, with no shared transaction. A change therefore
 * stays in place if logging fails. The login goes only into the log, never to the procedure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosDespesaCarimbo
    {
        private Database gestaoVerbasDB;
        public DSPedidosDespesaCarimbo()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BEPedidosDespesaCarimbo> getListPedidosDespesaCarimbo(short AnoPedidoDespesa, int IDPedidoDespesa)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaCarimbo>(
                "verbas.SSP_TB_PedidosDespesaCarimbos_ByPedidoDespesa",
                AnoPedidoDespesa,
                IDPedidoDespesa).ToList();
        }

        /// <summary>
        /// Loads every carimbo of the request and filters in memory. If the request has carimbos
        /// with templates 3 and 5, IDTemplate 5 gives true and 7 gives false; an empty list gives
        /// false.
        /// </summary>
        public bool existeTemplateInPedidosDespesaCarimbo(short AnoPedidoDespesa, int IDPedidoDespesa, int IDTemplate)
        {
            List<BEPedidosDespesaCarimbo> lst = getListPedidosDespesaCarimbo(AnoPedidoDespesa, IDPedidoDespesa).Where(p => p.IDTemplateCarimbo == IDTemplate).ToList();

            return lst.Count() > 0;
        }

        public BEPedidosDespesaCarimbo getOnePedidosDespesaCarimbo(int ID)
        {
            // Returns null when no row comes back.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosDespesaCarimbo>("verbas.SSSP_TB_PedidosDespesaCarimbos", ID).FirstOrDefault();
        }

        public void insertPedidosDespesaCarimbo(short AnoPedidoDespesa, int IDPedidoDespesa, int IDTemplateCarimbo, string InformacaoCarimboXML, string login)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.ISP_TB_PedidosDespesaCarimbos",
                AnoPedidoDespesa,
                IDPedidoDespesa,
                IDTemplateCarimbo,
                InformacaoCarimboXML);

            //Log
            BELogging lg = new BELogging();
            lg.ID = 0;
            lg.Tabela = "TB_PedidosDespesaCarimbos";
            lg.Operacao = "ADD";
            // The key identifies the row by request year, request ID and template. For
            // IDPedidoDespesa 17 and template 4 it ends in "IDCAB = 17; IDTemplate=4".
            lg.Chave = "AnoCAB=" + AnoPedidoDespesa.ToString() + "; IDCAB = " + IDPedidoDespesa.ToString() + "; IDTemplate=" + IDTemplateCarimbo.ToString();
            lg.Campo = "Carimbo";
            lg.ValorOriginal = InformacaoCarimboXML;
            lg.Valor = " ";
            // The timestamp is this process's local time at logging, not a time read from the
            // database.
            lg.Data = DateTime.Now;
            lg.Utilizador = login;
            DSLogging dsl = new DSLogging();
            dsl.insertLog(lg);
        }

        public void updatePedidosDespesaCarimbo(int id, string InformacaoCarimboXML, string login)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.USP_TB_PedidosDespesaCarimbos",
                id,
                InformacaoCarimboXML);

            //Log
            BELogging lg = new BELogging();
            lg.ID = 0;
            lg.Tabela = "TB_PedidosDespesaCarimbos";
            lg.Operacao = "UPDATE";
            // Only the carimbo ID identifies the row, since the update receives no request year or
            // request ID.
            lg.Chave = "IDCarimbo = " + id.ToString();
            lg.Campo = "Carimbo";
            lg.ValorOriginal = InformacaoCarimboXML;
            lg.Valor = " ";
            lg.Data = DateTime.Now;
            lg.Utilizador = login;
            DSLogging dsl = new DSLogging();
            dsl.insertLog(lg);
        }

        public void deletePedidosDespesaCarimbo(int ID, string login)
        {
            gestaoVerbasDB.ExecuteNonQuery("verbas.DSP_TB_PedidosDespesaCarimbos", ID);

            //Log
            BELogging lg = new BELogging();
            lg.ID = 0;
            lg.Tabela = "TB_PedidosDespesaCarimbos";
            lg.Operacao = "DELETE";
            lg.Chave = "IDCarimbo = " + ID.ToString();
            lg.Campo = "Carimbo";
            // A delete logs only the ID; ValorOriginal and Valor are blanks, so the removed XML is
            // not kept in the log.
            lg.ValorOriginal = " ";
            lg.Valor = " ";
            lg.Data = DateTime.Now;
            lg.Utilizador = login;
            DSLogging dsl = new DSLogging();
            dsl.insertLog(lg);
        }

    }
}
