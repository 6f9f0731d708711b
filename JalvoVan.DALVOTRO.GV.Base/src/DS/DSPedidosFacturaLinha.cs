/*
 * Reads and writes the lines of a PedidosFactura header through stored procedures on the same
 * configured database as DSPedidosFactura. The methods without a transaction run and commit on
 * their own connection. The two methods that take a DbTransaction execute on its connection, which
 * lets DSPedidosFactura insert, replace or delete a header's lines inside its own transaction.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using System.Data.Common;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSPedidosFacturaLinha
    {

        private Database gestaoVerbasDB;

        public DSPedidosFacturaLinha()
        {

            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        #region [Métodos relacionados com a tabela do DALVOTRO GV "TB_PedidosFacturaLinhas"]

        /// <summary>
        /// Lists the lines of every header; the overload taking IDPedidoFactura limits them to one
        /// header.
        /// </summary>
        public List<BEPedidosFacturaLinha> getListPedidosFacturaLinha()
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFacturaLinha>("verbas.SSP_TB_PedidosFacturaLinhas").ToList();
        }

        /// <summary>
        /// Returns null when no line has this ID.
        /// </summary>
        public BEPedidosFacturaLinha getOnePedidosFacturaLinha(int ID)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFacturaLinha>("verbas.SSSP_TB_PedidosFacturaLinhas", ID).FirstOrDefault();
        }

        /// <summary>
        /// Same procedure and argument order as the transactional overload, but it commits on its
        /// own connection.
        /// </summary>
        public void insertPedidosFacturaLinha(BEPedidosFacturaLinha p)
        {

            gestaoVerbasDB.ExecuteNonQuery("ISP_TB_PedidosFacturaLinhas", p.IDPedidoFactura, p.Quantidade, p.CodigoRubrica, p.DescricaoRubrica, p.TxIvaRubrica, p.Designacao, p.PrecoUnitario, p.ValorIva, p.PrecoLiquido, p.Total, p.CentroResponsabilidade, p.Subcentro, p.IsentaIVA, p.CodigoMotivoIsencaoIVA, p.DescricaoMotivoIsencaoIVA, p.ID);
        }

        public void updatePedidosFacturaLinha(BEPedidosFacturaLinha p)
        {

            // Positional, with p.ID first here, unlike the insert, where it goes last.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_PedidosFacturaLinhas", p.ID, p.IDPedidoFactura, p.Quantidade, p.CodigoRubrica, p.DescricaoRubrica, p.TxIvaRubrica, p.Designacao, p.PrecoUnitario, p.ValorIva, p.PrecoLiquido, p.Total, p.CentroResponsabilidade, p.Subcentro, p.IsentaIVA, p.CodigoMotivoIsencaoIVA, p.DescricaoMotivoIsencaoIVA);
        }

        /// <summary>
        /// Removes a single line; deletePedidosFacturaLinhasALL removes all of a header's lines.
        /// </summary>
        public void deletePedidosFacturaLinha(int ID)
        {

            gestaoVerbasDB.ExecuteNonQuery("DSP_TB_PedidosFacturaLinhas", ID);
        }
        public void insertPedidosFacturaLinha(BEPedidosFacturaLinha p, DbTransaction trans)
        {

            // Stored procedure arguments are matched by position, and p.ID goes last, as in the
            // overload without a transaction; any change to either order must follow the
            // procedure's parameter list.
            gestaoVerbasDB.ExecuteNonQuery(trans, "ISP_TB_PedidosFacturaLinhas", p.IDPedidoFactura, p.Quantidade, p.CodigoRubrica, p.DescricaoRubrica, p.TxIvaRubrica, p.Designacao, p.PrecoUnitario, p.ValorIva, p.PrecoLiquido, p.Total, p.CentroResponsabilidade, p.Subcentro, p.IsentaIVA, p.CodigoMotivoIsencaoIVA, p.DescricaoMotivoIsencaoIVA, p.ID);
        }
        /// <summary>
        /// Deletes every line of the header IDPedidosFactura; UpdatePFC calls it before
        /// reinserting, and deletePedidosFacturaComLinhas calls it before removing the header.
        /// </summary>
        public void deletePedidosFacturaLinhasALL(int IDPedidosFactura, DbTransaction trans)
        {
            gestaoVerbasDB.ExecuteNonQuery(trans, "DSP_TB_PedidosFacturaLinhasALL", IDPedidosFactura);
        }
        public List<BEPedidosFacturaLinha> getListPedidosFacturaLinha(int IDPedidoFactura)
        {
            return gestaoVerbasDB.ExecuteSprocAccessor<BEPedidosFacturaLinha>("verbas.SSP_TB_PedidosFacturaLinhas_ByIDPedidoFactura", IDPedidoFactura).ToList();
        }

        #endregion
    }
}
