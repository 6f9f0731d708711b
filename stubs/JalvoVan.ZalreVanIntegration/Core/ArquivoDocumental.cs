// Stand-in for the institution's document-management server: records (id, action, metadata, text
// and numeric indexes, date, committed flag) holding documents (id, name, type, MIME type, bytes),
// and processes (subject, state, metadata) that records are linked to. Kept in PostgreSQL (schema
// gd, database/sifumgv/030_gestao_documental.sql) through Npgsql, over the connection string
// GestaoDocumental of the configuration file, so ids hold across requests. Ids are new GUIDs;
// processes made elsewhere (ACD) are rows of the same table. A removed document is marked removed.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using JalvoVan.ZalreVanIntegration.Entities;
using JalvoVan.ZalreVanIntegration.Integration;
using JalvoVan.ZalreVanIntegration.Security;
using Npgsql;

namespace JalvoVan.ZalreVanIntegration.Core
{
    internal class ArquivoDocumental : IZalreVanIntegration
    {
        private const string Aberto = "Aberto", Encerrado = "Encerrado";

        private readonly int appId;
        private readonly string login;
        private readonly string connectionString;

        internal ArquivoDocumental(int appId, string login)
        {
            this.appId = appId;
            this.login = login;
            ConnectionStringSettings cs = ConfigurationManager.ConnectionStrings["GestaoDocumental"];
            if (cs == null || string.IsNullOrEmpty(cs.ConnectionString))
                throw new InvalidOperationException("A ligação GestaoDocumental não existe na configuração.");
            connectionString = cs.ConnectionString;
        }

        public string Arquivar(string accao, string[] metadataNames, string[] metadataValues,
                               List<KeyValuePair<string, string>> indicesTexto, List<KeyValuePair<string, string>> indicesNumericos,
                               DateTime data, string observacoes, ref List<Documento> documentos, out string[] idDocumentos)
        {
            return Arquiva(accao, metadataNames, metadataValues, indicesTexto, indicesNumericos, data, observacoes, documentos, true, out idDocumentos);
        }

        public string ArquivarSemCommit(string accao, string[] metadataNames, string[] metadataValues,
                                        List<KeyValuePair<string, string>> indicesTexto, List<KeyValuePair<string, string>> indicesNumericos,
                                        DateTime data, string observacoes, ref List<Documento> documentos, out string[] idDocumentos)
        {
            return Arquiva(accao, metadataNames, metadataValues, indicesTexto, indicesNumericos, data, observacoes, documentos, false, out idDocumentos);
        }

        private string Arquiva(string accao, string[] metadataNames, string[] metadataValues,
                               List<KeyValuePair<string, string>> indicesTexto, List<KeyValuePair<string, string>> indicesNumericos,
                               DateTime data, string observacoes, List<Documento> documentos, bool committed, out string[] idDocumentos)
        {
            VerificaAccao(accao);
            metadataNames = metadataNames ?? new string[0];
            metadataValues = metadataValues ?? new string[0];
            if (metadataNames.Length != metadataValues.Length)
                throw new ArgumentException("Os nomes e os valores dos metadados não são em igual número.");
            documentos = documentos ?? new List<Documento>();
            indicesTexto = indicesTexto ?? new List<KeyValuePair<string, string>>();
            indicesNumericos = indicesNumericos ?? new List<KeyValuePair<string, string>>();

            string id = Guid.NewGuid().ToString();
            var ids = new List<string>();
            using (NpgsqlConnection conn = Abre())
            using (NpgsqlTransaction tx = conn.BeginTransaction())
            {
                Executa(conn, tx, @"INSERT INTO gd.registos (id, accao, data, observacoes, committed, app_id, login)
                                    VALUES (@id, @accao, @data, @obs, @committed, @app, @login)",
                        "id", id, "accao", accao, "data", data, "obs", observacoes, "committed", committed, "app", appId, "login", login);
                Executa(conn, tx, @"INSERT INTO gd.registos_metadados (registo, ordem, nome, valor)
                                    SELECT @id, t.ordem, t.nome, t.valor FROM unnest(@nomes::text[], @valores::text[]) WITH ORDINALITY AS t(nome, valor, ordem)",
                        "id", id, "nomes", metadataNames, "valores", metadataValues);
                Executa(conn, tx, @"INSERT INTO gd.registos_indices_texto (registo, ordem, nome, valor)
                                    SELECT @id, t.ordem, t.nome, t.valor FROM unnest(@nomes::text[], @valores::text[]) WITH ORDINALITY AS t(nome, valor, ordem)",
                        "id", id, "nomes", indicesTexto.Select(i => i.Key).ToArray(), "valores", indicesTexto.Select(i => i.Value).ToArray());
                Executa(conn, tx, @"INSERT INTO gd.registos_indices_numericos (registo, ordem, nome, valor)
                                    SELECT @id, t.ordem, t.nome, t.valor::numeric FROM unnest(@nomes::text[], @valores::text[]) WITH ORDINALITY AS t(nome, valor, ordem)",
                        "id", id, "nomes", indicesNumericos.Select(i => i.Key).ToArray(), "valores", indicesNumericos.Select(i => i.Value).ToArray());
                foreach (Documento documento in documentos)
                    ids.Add(InsereDocumento(conn, tx, accao, id, documento));
                tx.Commit();
            }
            idDocumentos = ids.ToArray();
            return id;
        }

        public bool ExisteRegisto(string accao, string idRegisto)
        {
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
                return ExisteRegisto(conn, null, idRegisto);
        }

        public string AdicionarDocumento(string accao, string idRegisto, Documento documento)
        {
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
            using (NpgsqlTransaction tx = conn.BeginTransaction())
            {
                if (!ExisteRegisto(conn, tx, idRegisto))
                    throw new ArgumentException("O registo " + idRegisto + " não existe na Gestão Documental.");
                string id = InsereDocumento(conn, tx, accao, idRegisto, documento);
                tx.Commit();
                return id;
            }
        }

        public void RemoveDocumento(string passPhrase, string accao, string idRegisto, string idDocumento)
        {
            FrasePasse.Verifica(passPhrase);
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
            {
                int n = Executa(conn, null, @"UPDATE gd.documentos SET removido_em = now(), removido_por = @login, accao_remocao = @accao
                                              WHERE id = @id AND registo = @registo AND removido_em IS NULL",
                                "login", login, "accao", accao, "id", idDocumento, "registo", idRegisto);
                if (n == 0)
                    throw new ArgumentException("O documento " + idDocumento + " não existe no registo " + idRegisto + ".");
            }
        }

        public List<Documento> ObtemDocumentosNoRegisto(string accao, string idRegisto, bool soMetadados)
        {
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
            {
                if (!ExisteRegisto(conn, null, idRegisto))
                    throw new ArgumentException("O registo " + idRegisto + " não existe na Gestão Documental.");
                return LeDocumentos(conn, "registo = @registo", soMetadados, "registo", idRegisto);
            }
        }

        public Documento ObtemDocumento(string accao, string idRegisto, string idDocumento, bool soMetadados)
        {
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
                return LeDocumentos(conn, "registo = @registo AND id = @id", soMetadados, "registo", idRegisto, "id", idDocumento).FirstOrDefault();
        }

        public void AssociarRegistoAProcesso(string accao, string idRegisto, string idProcesso)
        {
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
            using (NpgsqlTransaction tx = conn.BeginTransaction())
            {
                string estado = (string)Valor(conn, tx, "SELECT estado FROM gd.processos WHERE id = @id FOR UPDATE", "id", idProcesso);
                if (estado == null)
                    throw new ArgumentException("O processo " + idProcesso + " não existe na Gestão Documental.");
                if (estado == Encerrado)
                    throw new InvalidOperationException("O processo " + idProcesso + " está encerrado; não lhe podem ser associados registos.");
                if (!ExisteRegisto(conn, tx, idRegisto))
                    throw new ArgumentException("O registo " + idRegisto + " não existe na Gestão Documental.");
                Executa(conn, tx, @"INSERT INTO gd.processos_registos (processo, registo, accao, login) VALUES (@processo, @registo, @accao, @login)
                                    ON CONFLICT DO NOTHING",
                        "processo", idProcesso, "registo", idRegisto, "accao", accao, "login", login);
                tx.Commit();
            }
        }

        public void AbreProcesso(string accao, string idProcesso, string motivo)
        {
            MudaEstado(accao, idProcesso, Aberto, motivo);
        }

        public void EncerraProcesso(string accao, string idProcesso, string motivo)
        {
            MudaEstado(accao, idProcesso, Encerrado, motivo);
        }

        private void MudaEstado(string accao, string idProcesso, string estado, string motivo)
        {
            VerificaAccao(accao);
            AtualizaProcesso(idProcesso, "estado = @estado, motivo = @motivo", "estado", estado, "motivo", motivo);
        }

        public string CriarProcesso(string accao, string assunto, string descricao, DateTime? data, string[] metadataNames, string[] metadataValues)
        {
            VerificaAccao(accao);
            if (string.IsNullOrEmpty(assunto))
                throw new ArgumentException("O processo não tem assunto.");
            metadataNames = metadataNames ?? new string[0];
            metadataValues = metadataValues ?? new string[0];
            if (metadataNames.Length != metadataValues.Length)
                throw new ArgumentException("Os nomes e os valores dos metadados não são em igual número.");

            string id = Guid.NewGuid().ToString();
            using (NpgsqlConnection conn = Abre())
            using (NpgsqlTransaction tx = conn.BeginTransaction())
            {
                Executa(conn, tx, @"INSERT INTO gd.processos (id, accao, assunto, descricao, data, estado, app_id, login)
                                    VALUES (@id, @accao, @assunto, @descricao, @data, @estado, @app, @login)",
                        "id", id, "accao", accao, "assunto", assunto, "descricao", descricao, "data", data,
                        "estado", Aberto, "app", appId, "login", login);
                Executa(conn, tx, @"INSERT INTO gd.processos_metadados (processo, ordem, nome, valor)
                                    SELECT @id, t.ordem, t.nome, t.valor FROM unnest(@nomes::text[], @valores::text[]) WITH ORDINALITY AS t(nome, valor, ordem)",
                        "id", id, "nomes", metadataNames, "valores", metadataValues);
                tx.Commit();
            }
            return id;
        }

        public string ObtemProcessoPorEntidade(string accao, string metadataName, string metadataValue)
        {
            VerificaAccao(accao);
            using (NpgsqlConnection conn = Abre())
                return (string)Valor(conn, null, @"SELECT p.id FROM gd.processos p JOIN gd.processos_metadados m ON m.processo = p.id
                                                  WHERE m.nome = @nome AND m.valor = @valor ORDER BY p.criado_em, p.id LIMIT 1",
                                     "nome", metadataName, "valor", metadataValue);
        }

        public void AtualizaAssuntoDoProcesso(string accao, string idProcesso, string assunto)
        {
            VerificaAccao(accao);
            if (string.IsNullOrEmpty(assunto))
                throw new ArgumentException("O processo não tem assunto.");
            AtualizaProcesso(idProcesso, "assunto = @assunto", "assunto", assunto);
        }

        public List<Registo> CommitRegistos(string accao, string[] guidRegistos)
        {
            return CommitRegistos((guidRegistos ?? new string[0]).Select(g => new KeyValuePair<string, string>(accao, g)).ToList());
        }

        public List<Registo> CommitRegistos(List<KeyValuePair<string, string>> accoesGuidsRegisto)
        {
            var registos = new List<Registo>();
            using (NpgsqlConnection conn = Abre())
            using (NpgsqlTransaction tx = conn.BeginTransaction())
            {
                foreach (KeyValuePair<string, string> par in accoesGuidsRegisto)
                {
                    VerificaAccao(par.Key);
                    if (Executa(conn, tx, "UPDATE gd.registos SET committed = true WHERE id = @id", "id", par.Value) == 0)
                        throw new ArgumentException("O registo " + par.Value + " não existe na Gestão Documental.");
                    registos.Add(new Registo());
                }
                tx.Commit();
            }
            return registos;
        }

        private static void VerificaAccao(string accao)
        {
            if (string.IsNullOrEmpty(accao))
                throw new ArgumentException("A ação pedida à Gestão Documental não está indicada.", "accao");
        }

        private string InsereDocumento(NpgsqlConnection conn, NpgsqlTransaction tx, string accao, string idRegisto, Documento documento)
        {
            if (documento == null || string.IsNullOrEmpty(documento.NomeDocumento) || documento.Conteudo == null)
                throw new ArgumentException("O documento não tem nome ou conteúdo.");
            string id = Guid.NewGuid().ToString();
            Executa(conn, tx, @"INSERT INTO gd.documentos (id, registo, nome, tipo, mime_type, conteudo, accao, login)
                                VALUES (@id, @registo, @nome, @tipo, @mime, @conteudo, @accao, @login)",
                    "id", id, "registo", idRegisto, "nome", documento.NomeDocumento, "tipo", documento.TipoDocumento,
                    "mime", MimeMapping.GetMimeMapping(documento.NomeDocumento), "conteudo", documento.Conteudo, "accao", accao, "login", login);
            documento.GUID = id;
            return id;
        }

        private static List<Documento> LeDocumentos(NpgsqlConnection conn, string filtro, bool soMetadados, params object[] parametros)
        {
            var documentos = new List<Documento>();
            using (NpgsqlCommand cmd = Comando(conn, null, "SELECT id, nome, tipo, mime_type, " + (soMetadados ? "NULL::bytea" : "conteudo")
                                                           + " FROM gd.documentos WHERE removido_em IS NULL AND " + filtro + " ORDER BY n", parametros))
            using (NpgsqlDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    documentos.Add(new Documento
                    {
                        GUID = r.GetString(0),
                        NomeDocumento = r.GetString(1),
                        TipoDocumento = r.IsDBNull(2) ? null : r.GetString(2),
                        MimeType = r.GetString(3),
                        Conteudo = r.IsDBNull(4) ? null : (byte[])r.GetValue(4)
                    });
            return documentos;
        }

        private void AtualizaProcesso(string idProcesso, string alteracao, params object[] parametros)
        {
            using (NpgsqlConnection conn = Abre())
                if (Executa(conn, null, "UPDATE gd.processos SET " + alteracao + " WHERE id = @idProcesso",
                            parametros.Concat(new object[] { "idProcesso", idProcesso }).ToArray()) == 0)
                    throw new ArgumentException("O processo " + idProcesso + " não existe na Gestão Documental.");
        }

        private static bool ExisteRegisto(NpgsqlConnection conn, NpgsqlTransaction tx, string idRegisto)
        {
            return Valor(conn, tx, "SELECT 1 FROM gd.registos WHERE id = @id", "id", idRegisto) != null;
        }

        private NpgsqlConnection Abre()
        {
            var conn = new NpgsqlConnection(connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>parametros: name, value, name, value, …</summary>
        private static NpgsqlCommand Comando(NpgsqlConnection conn, NpgsqlTransaction tx, string sql, object[] parametros)
        {
            var cmd = new NpgsqlCommand(sql, conn, tx);
            for (int i = 0; i < parametros.Length; i += 2)
                cmd.Parameters.AddWithValue((string)parametros[i], parametros[i + 1] ?? DBNull.Value);
            return cmd;
        }

        private static int Executa(NpgsqlConnection conn, NpgsqlTransaction tx, string sql, params object[] parametros)
        {
            using (NpgsqlCommand cmd = Comando(conn, tx, sql, parametros))
                return cmd.ExecuteNonQuery();
        }

        private static object Valor(NpgsqlConnection conn, NpgsqlTransaction tx, string sql, params object[] parametros)
        {
            using (NpgsqlCommand cmd = Comando(conn, tx, sql, parametros))
            {
                object v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }
    }
}
