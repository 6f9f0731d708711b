/*
 * Reads and updates responsibility centres through stored procedures. It also combines a centre
 * with its list of upper units, which the two school lookups scan. The Database object built in
 * the constructor is the only shared state. getCentroResponsabilidadeUnidade makes two round
 * trips, and so does each school lookup that calls it. Every other method makes one call.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    /// <summary>
    /// Data access for responsibility centres; every call goes through stored procedures on the
    /// database named by Globals.DALVOTROConnectionStringID.
    /// </summary>
    public class DSCentroResponsabilidade
    {
        private Database gestaoVerbasDB;
        public DSCentroResponsabilidade()
        {
            // The factory resolves the named connection from configuration and opens nothing here;
            // each execute call below opens and closes its own connection.
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create(Globals.DALVOTROConnectionStringID);
        }

        public List<BECentroResponsabilidade> getListCentroResponsabilidade()
        {
            // Rows map to BECentroResponsabilidade properties by matching column names, and ToList
            // runs the query at once instead of returning a deferred sequence.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECentroResponsabilidade>("SSP_TB_CentrosResponsabilidade").ToList();
        }

        public List<BECentroResponsabilidadeUnidades> getListCentroResponsabilidadeUnidades(string Login, string CodigoUnidade)
        {
            // Login and CodigoUnidade bind positionally, so their order must match the procedure's
            // parameter order.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECentroResponsabilidadeUnidades>("verbas.SSP_CentrosResponsabilidadeUnidadesPermissao", Login, CodigoUnidade).ToList();

        }

        public BECentroResponsabilidade getOneCentroResponsabilidade(string CentroResponsabilidade)
        {
            // FirstOrDefault yields null when the procedure returns no row, and
            // getCentroResponsabilidadeUnidade relies on that null.
            return gestaoVerbasDB.ExecuteSprocAccessor<BECentroResponsabilidade>("SSSP_TB_CentrosResponsabilidade", CentroResponsabilidade).FirstOrDefault();
        }
        public void updateCentroResponsabilidade(BECentroResponsabilidade c)
        {
            // The four fields are sent in the procedure's parameter order, and the whole row is
            // written, so any field left unset on c is stored with its default value.
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_CentrosResponsabilidade", c.CentroResponsabilidade, c.Descricao, c.DespesaCentralizada, c.PresidenciaEscola);

        }

        public void sincronizaCentrosResponsabilidadeGIAF(int Ano)
        {
            gestaoVerbasDB.ExecuteNonQuery("USP_TB_CentrosResponsabilidade_FromGIAF", Ano);

        }
        public BECentroResponsabilidadeUnidadesUp getCentroResponsabilidadeUnidade(string _centroResponsabilidade)
        {
            BECentroResponsabilidadeUnidadesUp retorno = new BECentroResponsabilidadeUnidadesUp();
            BECentroResponsabilidade centro = null;

            centro = getOneCentroResponsabilidade(_centroResponsabilidade);
            //Se não encontrar o centro de responsabilidade getOneCentroResponsabilidade() não retorna nada.
            if (centro == null || string.IsNullOrEmpty(centro.Descricao))
                return null;
            else
            {
                retorno.CentroResponsabilidade = centro;
                // The units are queried only after the centre is confirmed, so a missing centre
                // costs a single query.
                retorno.UnidadesUp = gestaoVerbasDB.ExecuteSprocAccessor<BECentroResponsabilidadeUnidade>("verbas.GetUnidadesUpFromCentroResponsabilidade", _centroResponsabilidade).ToList();
                return retorno;
            }
        }

        //No caso dos centros de responsabilidade ESC, devolve-se true
        public bool CentroResponsabilidadePertenceEscola(string _centroResponsabilidade)
        {
            // The first unit whose TipoUnidade equals the enum name "ESC" decides, using a
            // case-sensitive comparison. For example, units typed A then ESC return true on the
            // second. A missing centre, an empty description or no ESC unit all give false.
            BECentroResponsabilidadeUnidadesUp c = getCentroResponsabilidadeUnidade(_centroResponsabilidade);
            if (c == null)
                return false;
            foreach(BECentroResponsabilidadeUnidade x in c.UnidadesUp)
                {
                    if (x.TipoUnidade == Globals.TiposDeUnidade.ESC.ToString())
                    {
                        return true;
                    }
                }
            return false;
        }
        public string GetCodigoUnidadeEscolaCentroResponsabilidade(string _centroResponsabilidade)
        {
            // This runs the same scan as CentroResponsabilidadePertenceEscola but returns the
            // CodigoUnidade of the first ESC unit. The empty string covers both a missing centre
            // and one with no ESC unit, so callers cannot tell these cases apart.
            BECentroResponsabilidadeUnidadesUp c = getCentroResponsabilidadeUnidade(_centroResponsabilidade);
            if (c == null)
                return "";
            foreach (BECentroResponsabilidadeUnidade x in c.UnidadesUp)
            {
                if (x.TipoUnidade == Globals.TiposDeUnidade.ESC.ToString())
                {
                    return x.CodigoUnidade;
                }
            }
            return "";
        }

    }
}
