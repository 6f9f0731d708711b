// Stand-in for the document-management client's interface: the members ZalreVanProxy (005) calls.
// accao names the action (record class and permission) each call is made under.
using System;
using System.Collections.Generic;
using JalvoVan.ZalreVanIntegration.Entities;

namespace JalvoVan.ZalreVanIntegration.Integration
{
    public interface IZalreVanIntegration
    {
        /// <summary>Archives a new, committed record with its documents; returns the record id and, in idDocumentos, one id per document.</summary>
        string Arquivar(string accao, string[] metadataNames, string[] metadataValues,
                        List<KeyValuePair<string, string>> indicesTexto, List<KeyValuePair<string, string>> indicesNumericos,
                        DateTime data, string observacoes, ref List<Documento> documentos, out string[] idDocumentos);

        /// <summary>As Arquivar, leaving the record uncommitted until CommitRegistos.</summary>
        string ArquivarSemCommit(string accao, string[] metadataNames, string[] metadataValues,
                                 List<KeyValuePair<string, string>> indicesTexto, List<KeyValuePair<string, string>> indicesNumericos,
                                 DateTime data, string observacoes, ref List<Documento> documentos, out string[] idDocumentos);

        bool ExisteRegisto(string accao, string idRegisto);

        /// <summary>Adds a document to a record; returns the document's id.</summary>
        string AdicionarDocumento(string accao, string idRegisto, Documento documento);

        void RemoveDocumento(string passPhrase, string accao, string idRegisto, string idDocumento);

        List<Documento> ObtemDocumentosNoRegisto(string accao, string idRegisto, bool soMetadados);

        /// <summary>The document, or null when there is none.</summary>
        Documento ObtemDocumento(string accao, string idRegisto, string idDocumento, bool soMetadados);

        void AssociarRegistoAProcesso(string accao, string idRegisto, string idProcesso);

        void AbreProcesso(string accao, string idProcesso, string motivo);

        void EncerraProcesso(string accao, string idProcesso, string motivo);

        /// <summary>Creates an open process; returns its id.</summary>
        string CriarProcesso(string accao, string assunto, string descricao, DateTime? data, string[] metadataNames, string[] metadataValues);

        /// <summary>The id of the process holding the metadata pair, or null when there is none.</summary>
        string ObtemProcessoPorEntidade(string accao, string metadataName, string metadataValue);

        void AtualizaAssuntoDoProcesso(string accao, string idProcesso, string assunto);

        List<Registo> CommitRegistos(string accao, string[] guidRegistos);

        /// <summary>Each pair is an action (key) and a record id (value).</summary>
        List<Registo> CommitRegistos(List<KeyValuePair<string, string>> accoesGuidsRegisto);
    }
}
