/*
 * Loads a project from its dimension string and checks whether a budget commitment may still be
 * recorded after the project's term date. The validation overload without a transaction opens its
 * own connection and transaction, then delegates to the overload that takes one. That overload
 * compares the term and extension dates with the current time. When asked, it also sums the
 * spending recorded after the term, so the total stays within the amount allowed for the
 * extension.
 */
using System;
using System.Linq;
using JalvoVan.DALVOTRO.GV.Base.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace JalvoVan.DALVOTRO.GV.Base.DS
{
    public class DSProjeto
    {
        private Database gestaoVerbasDB;

        public DSProjeto()
        {
            DatabaseProviderFactory factory = new DatabaseProviderFactory();
            gestaoVerbasDB = factory.Create("SIFUMGVConnectionString");
        }


        public BEProjeto getProjeto(string Dimensoes)
        {
            // Returns null when no project matches the dimensions.
            return gestaoVerbasDB.ExecuteSprocAccessor<BEProjeto>("SSP_GetProjetoByDimensoes", Dimensoes).FirstOrDefault();
        }

        public decimal getTotalGastoPosTermoProjeto(string _centroResponsabilidade, string _subcentro, DateTime _dataTermoProjeto, Int16 _anoCABEmEdicao, int _idCABEmEdicao, DbTransaction trans)
        {
            // Runs inside the caller's transaction. The result is unboxed straight to decimal, so
            // the procedure must return a non-null decimal value.
            return (decimal)gestaoVerbasDB.ExecuteScalar(trans, "[verbas].[SSSP_GetTotalGastoPosTermoProjeto]", _centroResponsabilidade, _subcentro, _dataTermoProjeto, _anoCABEmEdicao, _idCABEmEdicao);
        }

        public bool ValidaTermoProjeto(BEProjeto beProjeto, string _centroResponsabilidade, string _subcentro, bool validaValorAposExtensao, Int16 _anoCABEmEdicao, int _idCABEmEdicao, decimal _valorEmLancamento, string _descricaoSubcentro, ref string mensagemErro)
        {
            bool ret = false;
            // The connection opened here is closed in the finally block whatever the outcome.
            DbConnection conn = gestaoVerbasDB.CreateConnection();
            conn.Open();
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                ret = ValidaTermoProjeto(beProjeto, _centroResponsabilidade, _subcentro, validaValorAposExtensao, _anoCABEmEdicao, _idCABEmEdicao, _valorEmLancamento, _descricaoSubcentro, ref mensagemErro, trans);
                trans.Commit();
                return ret;
            }
            catch (Exception)
            {
                // On an exception the transaction is rolled back and the exception is not
                // rethrown. The method then returns ret as it stood, which is false if the inner
                // validation threw.
                trans.Rollback();
            }
            finally
            {
                conn.Close();
            }

            return ret;
        }

        public bool ValidaTermoProjeto(BEProjeto beProjeto, string _centroResponsabilidade, string _subcentro, bool validaValorAposExtensao, Int16 _anoCABEmEdicao, int _idCABEmEdicao, decimal _valorEmLancamento, string _descricaoSubcentro, ref string mensagemErro, DbTransaction trans)
        {
            // Cleared first, so a true result always leaves an empty message.
            mensagemErro = "";

            // Adding one day keeps the term date itself open: a term date at midnight fails this
            // test only from the start of the following day.
            if (beProjeto.DataTermoProjecto.AddDays(1) < DateTime.Now)
            {
                if (beProjeto.DataExtensaoTermo == null)
                {
                    mensagemErro = "Não é possível o lançamento ou alteração de cabimentos em data posterior à data de termo do projeto (Data de termo: " + beProjeto.DataTermoProjecto.ToShortDateString() + ").";
                    return false;
                }
                else if (((DateTime)beProjeto.DataExtensaoTermo).AddDays(1) < DateTime.Now)
                {
                    mensagemErro = "Não é possível o lançamento ou alteração de cabimentos em data posterior à data de extensão ao termo do projeto (Data de extensão do termo: " + ((DateTime)beProjeto.DataExtensaoTermo).ToShortDateString() + ").";
                    return false;
                }
                else
                {
                    // Within a still-valid extension, spending is checked only when the caller
                    // asks for it.
                    if (validaValorAposExtensao)
                    {
                        decimal gastoPosTermo;
                        decimal gastoPosTermoComLancamento;

                        gastoPosTermo = getTotalGastoPosTermoProjeto(_centroResponsabilidade, _subcentro, beProjeto.DataTermoProjecto, _anoCABEmEdicao, _idCABEmEdicao, trans);
                        // Example: 800 already spent after the term plus 300 being recorded gives
                        // 1100, which exceeds an extension limit of 1000 and rejects the entry; a
                        // total of exactly 1000 would pass.
                        gastoPosTermoComLancamento = gastoPosTermo + _valorEmLancamento;

                        if (gastoPosTermoComLancamento > beProjeto.ValorDespesaExtensaoTermo)
                        {
                            mensagemErro = "O total autorizado para cabimentos pós termo do projeto " + _descricaoSubcentro + "<br />" +
                                "(" + _centroResponsabilidade + "." + _subcentro + " :: " + beProjeto.ValorDespesaExtensaoTermo.ToString("C2") + ") será ultrapassado após o lançamento corrente (" + gastoPosTermoComLancamento.ToString("C2") + ").";
                            return false;
                        }
                    }

                }
            }

            return true;
        }
    }
}
