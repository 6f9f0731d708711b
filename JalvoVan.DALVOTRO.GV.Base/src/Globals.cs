/*
 * Holds settings shared by the application: fixed codes and labels, pipe-separated code lists,
 * state enums, and properties that read deployment values from configuration. Most enum members
 * carry a StringValueDescription label, which Extensions.GetStringDescriptionValue reads by
 * reflection to get display text. Some string fields are built from enum member names through
 * ToString, so they hold those names and not the labels. The configuration properties read on
 * every access and cache nothing.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace JalvoVan.DALVOTRO.GV.Base
{
    public class Globals
    {
        /// <summary>
        /// Readonly, unlike most of the other static strings here, which are plain mutable static
        /// fields that any code could reassign.
        /// </summary>
        public static readonly decimal LimiteContratoPublico = 5000;

        /// <summary>
        /// This holds the key of a connection string entry, not the connection string itself.
        /// </summary>
        public static string DALVOTROConnectionStringID = "SIFUMGVConnectionString";

        public static string ModalidadePagamento = "MB";
        public static string TipoDocumento_FaturaSimplificada = "FS";
        public static string ClienteFinal_NIF = "999999990";
        public static string ClienteFinal_NOME = "CONSUMIDOR FINAL";

        /// <summary>
        /// The members have explicit values 201 to 203. GetGrupoTerceiroFromArePais maps
        /// country-area letters to these values.
        /// </summary>
        public enum ReceitaGrupoTerceiro
        {
            [StringValueDescription("Mercado Nacional")]
            MercadoNacional = 201,
            [StringValueDescription("Mercado Intracomunitário")]
            MercadoIntracomunitario = 202,
            [StringValueDescription("Outros Mercados")]
            OutrosMercados = 203
        }

        /// <summary>
        /// Maps "N", "I" and "O" to the three groups, e.g. "I" gives MercadoIntracomunitario. The
        /// match is exact and case-sensitive, so "i", an empty string, null or any other value
        /// falls to default and returns null.
        /// </summary>
        public static ReceitaGrupoTerceiro? GetGrupoTerceiroFromArePais(string areaPais)
        {
            ReceitaGrupoTerceiro? res = null;
            switch (areaPais)
            {
                case "N":
                    res = ReceitaGrupoTerceiro.MercadoNacional;
                    break;
                case "I":
                    res = ReceitaGrupoTerceiro.MercadoIntracomunitario;
                    break;
                case "O":
                    res = ReceitaGrupoTerceiro.OutrosMercados;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// These pipe-separated lists use the member names of OrigemPDSP; for example, ACD_PI
        /// appears in every ACD list, while ACD_PN appears only in the first.
        /// </summary>
        public static string OrigensACD = "ACD_PI|ACD_PN|ACD_PP";
        public static string OrigensACDAdiantamentos = "ACD_PI";
        public static string OrigensACDNumDocAutomatico = "ACD_PI|ACD_PP";
        public static string OrigensACDDespesasProprias = "ACD_PI|ACD_PP";
        
        public static string DocAutomatico = "ProcessoACD";
        
        /// <summary>
        /// The numbers are explicit, so they stay the same if members are reordered; the
        /// descriptions give the upper-case display text.
        /// </summary>
        public enum EstadosRececaoBensServicos
        {
            [StringValueDescription("PENDENTE")]
            PENDENTE = 0,
            [StringValueDescription("PARCIALMENTE RECEBIDA")]
            PARCIALMENTE_RECEBIDA = 1,
            [StringValueDescription("RECEBIDA")]
            RECEBIDA = 2,
            [StringValueDescription("CANCELADA")]
            CANCELADA = 3
        }

        public enum EstadosValidacaoRececaoBensServicos
        {
            [StringValueDescription("PENDENTE")]
            PENDENTE = 0,
            [StringValueDescription("VALIDADA")]
            VALIDADA = 1,
            [StringValueDescription("ERRO NA FATURA")]
            ERRO_NA_FATURA = 2
        }

        public enum EstadosAutorizacaoPagamentoBensServicos
        {
            [StringValueDescription("POR AUTORIZAR")]
            POR_AUTORIZAR = 0,
            [StringValueDescription("AUTORIZADA")]
            AUTORIZADA = 1,
            [StringValueDescription("NÃO AUTORIZADO")]
            NAO_AUTORIZADO = 2,
            [StringValueDescription("AUTORIZADO")]
            AUTORIZADO = 3
        }

        /// <summary>
        /// OFICIO_INSERIDO and OFICIO_SINCRONIZADO_DESPESA continue the sequence at 4 and 5; the
        /// trailing comma after the last member is allowed in C#.
        /// </summary>
        public enum EstadosAutorizacaoSuperiorPagamento
        {
            [StringValueDescription("Aut. CG por Solicitar")]
            AUTORIZACAO_POR_SOLICITAR = 0,
            [StringValueDescription("Aut. CG Solicitada")]
            AUTORIZACAO_SOLICITADA = 1,
            [StringValueDescription("Aut. CG Concedida")]
            AUTORIZACAO_CONCEDIDA = 2,
            [StringValueDescription("Aut. CG Não Concedida")]
            AUTORIZACAO_NAO_CONCEDIDA = 3,

            [StringValueDescription("Aut. CG Concedida c/ Ofício")]
            OFICIO_INSERIDO = 4,
            [StringValueDescription("Ofício Anexado à Despesa")]
            OFICIO_SINCRONIZADO_DESPESA = 5,
        }

        /// <summary>
        /// ACD_PI, ACD_PP and ACD_PN are the names used in the OrigensACD strings above, and
        /// ToString on a member gives those names.
        /// </summary>
        public enum OrigemPDSP
        {
            [StringValueDescription("Gestão de Verbas")]
            VERBAS =  0,
            [StringValueDescription("Ajudas de Custo e Deslocação - Pagamento Imediato")]
            ACD_PI = 1,
            [StringValueDescription("Ajudas de Custo e Deslocação - Pagamento Programado")]
            ACD_PP = 2,
            [StringValueDescription("Ajudas de Custo e Deslocação - Pagamento Normal")]
            ACD_PN = 3
        }

        /// <summary>
        /// These are pipe-separated codes, like the ACD origin lists, and can be split on '|'.
        /// </summary>
        public static string TipoMovimentosAgregados = "N|SIBS";

        public enum TiposDeUnidade
        {
            [StringValueDescription("Escola")]
            ESC = 0,
            [StringValueDescription("Serviço")]
            SERV = 1
        }

        public enum PerfisGestaoVerbas
        {
            [StringValueDescription("Administrador Gestão de Verbas")]
            AdministradorGestaoVerbas = 0,
            [StringValueDescription("Administrador de Unidade")]
            AdministradorUnidade = 1,
            [StringValueDescription("Operador de Contabilidade")]
            OperadorContabilidade = 2,
            [StringValueDescription("Utilizador da Intranet")]
            UtilizadorIntranet = 3,
            [StringValueDescription("Utilizador da Gestão de Verbas")]
            UtilizadorGestaoVerbas = 4,
            [StringValueDescription("Responsável de Dimensão")]
            ResponsavelDimensao = 5,
            [StringValueDescription("Responsável pela Validação Bibliografica")]
            ValidacaoBibliografica = 6,
            [StringValueDescription("Responsável pela Autorização de Transferências Internas")]
            AutorizacaoTransferenciasInternas = 7,
            [StringValueDescription("Administrador de Plafond")]
            AdministradorPlafond = 8
        }

        /// <summary>
        /// Some descriptions contain &lt;br/&gt;, so GetStringDescriptionValue returns text with
        /// HTML line breaks, meant to be shown as markup.
        /// </summary>
        public enum EstadosPedidosDespesa
        {
            [StringValueDescription("Cabimento Emitido")]
            EMITIDO = 0,
            [StringValueDescription("Cabimento Corrigido")]
            CORRIGIDO = 1,
            [StringValueDescription("Cabimento Submetido à DFP")]
            SUBMETIDO_DFP = 2,
            [StringValueDescription("Cabimento Encerrado")]
            ENCERRADO = 3,
            [StringValueDescription("Nota de Encomenda Emitida")]
            NOTA_ENCOMENDA_EMITIDA = 4,
            [StringValueDescription("Nota de Encomenda Anulada")]
            NOTA_ENCOMENDA_ANULADA = 5,
            [StringValueDescription("Cabimento Devolvido pela DFP")]
            DEVOLVIDO_DFP = 6,
            [StringValueDescription("Cabimento em Autorização na DFP")]
            EM_AUTORIZACAO_DFP = 7,
            [StringValueDescription("Cabimento Autorizado na DFP")]
            AUTORIZADO_DFP = 8,
            [StringValueDescription("Plafond de Cabimento<br/>Autorizado na Unidade")]
            AUTORIZADO_UOEISERV = 9,
            [StringValueDescription("Plafond de Cabimento<br/>Não Autorizado na Unidade")]
            DEVOLVIDO_UOEISERV = 10,
            [StringValueDescription("Cabimento Submetido<br/>para Validação de Plafond na Unidade")]
            SUBMETIDO_UOEISERV = 11,
            [StringValueDescription("Cabimento Anulado")]
            ANULADO = 12
        }

        /// <summary>
        /// Several members share one description, e.g. EMITIDA_NE and NOTA_ENCOMENDA_EMITIDA both
        /// show "NE EMITIDA", and EM_AUTORIZACAO_DFP and EM_AUTORIZACAO both show "EM AUTORIZACAO
        /// DFP", so a description does not identify a single member.
        /// </summary>
        public enum EstadosPedidoDespesaHistorico
        {
            [StringValueDescription("Emitido")]
            EMITIDO = 0,
            [StringValueDescription("Corrigido")]
            CORRIGIDO = 1,
            [StringValueDescription("Submetido")]
            SUBMETIDO = 2,
            [StringValueDescription("DEVOLVIDO")]
            DEVOLVIDO = 3,
            [StringValueDescription("PROCESSADO")]
            PROCESSADO = 4,
            [StringValueDescription("RELACIONADO")]
            RELACIONADO = 5,
            [StringValueDescription("EM PAGAMENTO")]
            EM_PAG = 6,
            [StringValueDescription("PAGO")]
            PAGO = 7,
            [StringValueDescription("SUBMETIDO DFP")]
            SUBMETIDO_DFP = 8,
            [StringValueDescription("ENCERRADO")]
            ENCERRADO = 9,
            [StringValueDescription("NE EMITIDA")]
            EMITIDA_NE = 10,
            [StringValueDescription("NE EMITIDA")]
            NOTA_ENCOMENDA_EMITIDA = 11,
            [StringValueDescription("NE ANULADA")]
            ANULADA_NE = 12,
            [StringValueDescription("NE ANULADA")]
            NOTA_ENCOMENDA_ANULADA = 13,
            [StringValueDescription("NE ENVIO EMAIL")]
            NOTA_ENCOMENDA_ENVIO_EMAIL = 14,
            [StringValueDescription("DEVOLVIDO DFP")]
            DEVOLVIDO_DFP = 15,
            [StringValueDescription("EM AUTORIZACAO DFP")]
            EM_AUTORIZACAO_DFP = 16,
            [StringValueDescription("EM AUTORIZACAO DFP")]
            EM_AUTORIZACAO = 17,
            [StringValueDescription("AUTORIZADO DFP")]
            AUTORIZADO_DFP = 18,
            [StringValueDescription("AUTORIZADO UO")]
            AUTORIZADO_UOEISERV = 19,
            [StringValueDescription("DEVOLVIDO UO")]
            DEVOLVIDO_UOEISERV = 20,
            [StringValueDescription("SUBMETIDO UO")]
            SUBMETIDO_UOEISERV = 21,
            [StringValueDescription("ELIMINADO")]
            ELIMINADO = 22,
            [StringValueDescription("AUTORIZADA")]
            AUTORIZADA = 23,
            [StringValueDescription("NÃO AUTORIZADA")]
            NAO_AUTORIZADA = 24,
            [StringValueDescription("PNE EMITIDO")]
            PNE_EMITIDO = 25,
            [StringValueDescription("PNE AUTORIZADO")]
            AUTORIZADO = 26,
            [StringValueDescription("PNE NÃO AUTORIZADO")]
            NAO_AUTORIZADO = 27,
            [StringValueDescription("AUTORIZADO FORNECEDOR")]
            AUTORIZADO_FORN = 28,
            [StringValueDescription("EM PAGAMENTO")]
            EM_PAGAMENTO = 29,
            [StringValueDescription("VALIDADO")]
            VALIDADO = 30,
            [StringValueDescription("CATALOGADO")]
            CATALOGADO = 31
        }

        /// <summary>
        /// No values or descriptions are given, so the members number from 0 in declaration order
        /// (EMITIDO 0 to SUBMETIDO_DIM 9), reordering changes those numbers, and
        /// GetStringDescriptionValue returns null for every member.
        /// </summary>
        public enum EstadosPedidoFactura
        {
            EMITIDO,
            SUBMETIDO,
            EXECUTADO,
            PAGO,
            PARCIAL_PAGO,
            DEVOLVIDO,
            DEVOLVIDO_UO,
            DEVOLVIDO_DIM,
            SUBMETIDO_UO,
            SUBMETIDO_DIM
        }

        public enum EstadosPedidoDespesaLinha
        {
            [StringValueDescription("PENDENTE")]
            PENDENTE = 0,
            [StringValueDescription("AUTORIZADA")]
            AUTORIZADA = 1,
            [StringValueDescription("NÃO AUTORIZADA")]
            NAO_AUTORIZADA = 2
        }

        /// <summary>
        /// Has explicit values 0 to 7 but no descriptions, so GetStringDescriptionValue returns
        /// null for its members.
        /// </summary>
        public enum EstadosDespesa
        {
            EMITIDO = 0,
            CORRIGIDO = 1,
            SUBMETIDO = 2,
            DEVOLVIDO = 3,
            PROCESSADO = 4,
            RELACIONADO = 5,
            EM_PAGAMENTO = 6,
            PAGO = 7
        }

        public enum EstadosPedidosRecibos
        {
            [StringValueDescription("EMITIDO")]
            EMITIDO = 0,
            [StringValueDescription("SUBMETIDO")]
            SUBMETIDO = 1,
            [StringValueDescription("CONTABILIZADO")]
            CONTABILIZADO = 2,
            [StringValueDescription("DEVOLVIDO")]
            DEVOLVIDO = 3,
            [StringValueDescription("PAGO")]
            PAGO = 4
        }

        public enum EstadosPedidoCompromisso
        {
            [StringValueDescription("Pedido de Nota de Encomenda Pendente")]
            PENDENTE = 0,
            [StringValueDescription("Pedido de Nota de Encomenda Autorizado")]
            AUTORIZADO = 1,
            [StringValueDescription("Pedido de Nota de Encomenda Não Autorizado")]
            NAO_AUTORIZADO = 2,
            [StringValueDescription("Pedido de Nota de Encomenda Não Lançado")]
            NAO_LANCADO = 3
        }

        public enum EstadosCaixas_GIAF
        {
            [StringValueDescription("CAIXA ABERTO")]
            CAIXA_ABERTO = 0,
            [StringValueDescription("CAIXA FECHADO")]
            CAIXA_FECHADO = 1,
            [StringValueDescription("CAIXA REABERTO")]
            CAIXA_REABERTO = 2,
            [StringValueDescription("CAIXA VALIDADO")]
            CAIXA_VALIDADO = 3,
            [StringValueDescription("CAIXA DEVOLVIDO")]
            CAIXA_DEVOLVIDO = 4,
            [StringValueDescription("CAIXA REVALIDADO")]
            CAIXA_REVALIDADO = 5,
            [StringValueDescription("CAIXA CONTABILIZADO")]
            CAIXA_CONTABILIZADO = 6
        }

        /// <summary>
        /// Has no descriptions; ToString gives INS_UPD or ANUL.
        /// </summary>
        public enum OperacoesDepositos_GIAF
        {
            INS_UPD = 0,
            ANUL = 1
        }

        public enum DimensoesTipoContexto
        {
            Despesa = 0,
            Receita = 1,
            TransferenciasInternas = 2,
            Consulta = 3
        }

        public enum TiposTransferenciaInterna
        {
            [StringValueDescription("Distribuição Manual de Overheads")]
            GR_DISTR_OVH = 0,
            [StringValueDescription("Parques: Pagamento por Verbas de Dimensões")]
            PRQ_PAG_DIM = 1
        }

        public enum TiposProcessoCompra
        {
            [StringValueDescription("Imobilizado")]
            IMOBILIZADO = 0,
            [StringValueDescription("Bens e Serviços")]
            BENS_SERVICOS = 1,
            [StringValueDescription("Bens e Serviços e Imobilizado")]
            BENS_SERVICOS_IMOBILIZADO = 2
        }

        public enum EstadoTransferenciaInterna
        {
            [StringValueDescription("EMITIDO")]
            EMITIDO = 0,
            [StringValueDescription("CORRIGIDO")]
            CORRIGIDO = 1,
            [StringValueDescription("REJEITADO")]
            REJEITADO = 2,
            [StringValueDescription("ENCERRADO")]
            ENCERRADO = 3,
            [StringValueDescription("EXECUTADO")]
            EXECUTADO = 4,
            [StringValueDescription("SUBMETIDO<br/>PARA PROCESSAMENTO")]
            PARA_PROCESSAMENTO = 5,
            [StringValueDescription("SUBMETIDO<br/>PARA VALIDAÇÃO")]
            PARA_PROCESSAMENTO_VALIDACAO = 6,
            [StringValueDescription("SUBMETIDO<br/>PARA VALIDAÇÃO RESP. DIM")]
            PARA_PROCESSAMENTO_VALIDACAO_UO = 7
        }

        public enum EstadoReceitaMovimento
        {
            /// <summary>
            /// The member name contains a non-ASCII letter, which C# identifiers allow, and
            /// ToString returns it with that letter.
            /// </summary>
            LANÇADO = 0,
            INTEGRADO = 1,
            DEVOLVIDO = 2
        }

        /* Configurador de Circuitos */
        public static string DelegacaoDimensoes = "Delegação de Dimensão";
        /// <summary>
        /// Plain display strings, with no link to the enums above.
        /// </summary>
        public static string ResponsavelDimensoes = "Responsável de Dimensões";
        public static string TipoDocACD = "Comprovativo ACD";

        public static string TipoDocFatura = "Fatura";
        /// <summary>
        /// Has the same text as TipoDocFatura; IsTipoDocFatura checks this field and the supplier
        /// invoice value.
        /// </summary>
        public static string TipoDocFatura_Retrocompatibilidade = "Fatura";
        public static string TipoDocFatura_Fornecedor = "Fatura de Fornecedor";
        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "fatura" or null returns false;
        /// "Fatura" and "Fatura de Fornecedor" return true.
        /// </summary>
        public static bool IsTipoDocFatura(string _tipoDocumento) { return _tipoDocumento == TipoDocFatura_Retrocompatibilidade || _tipoDocumento == TipoDocFatura_Fornecedor; }

        public static string EstadoValidBiblio_NAOVALIDADO = "NAO_VALIDADO";

        /// <summary>
        /// ToString gives the member name "AUTORIZADO", not the description; the two happen to be
        /// the same text for this member.
        /// </summary>
        public static string EstadoPagamentoBensServicos_AUTORIZADO = EstadosAutorizacaoPagamentoBensServicos.AUTORIZADO.ToString();

        /// <summary>
        /// Holds the member name "VALIDADA", taken from the reception validation enum.
        /// </summary>
        public static string EstadoValidacao_VALIDADA = EstadosValidacaoRececaoBensServicos.VALIDADA.ToString();
        /// <summary>
        /// Evaluates to "EMITIDO|DEVOLVIDO|CORRIGIDO". It combines member names from two enums,
        /// EMITIDO and DEVOLVIDO from the receipt states and CORRIGIDO from the expense request
        /// states, and it does not use their numeric values or descriptions.
        /// </summary>
        public static string PermitirRemoverDespesa = EstadosPedidosRecibos.EMITIDO.ToString() + "|" + EstadosPedidosRecibos.DEVOLVIDO.ToString() + "|" + EstadosPedidosDespesa.CORRIGIDO.ToString();

        /* Alterados/Configuráveis por Unidade */
        public static string CodigoTesouraria
        {
            // Looks up the custom section "AuxData.Config" on each access and casts it to a
            // NameValueCollection. A missing section makes GetSection return null and the indexer
            // then throws; a missing key returns null.
            get
            {
                System.Collections.Specialized.NameValueCollection configReader =
                    (System.Collections.Specialized.NameValueCollection)ConfigurationManager.GetSection("AuxData.Config");
                return configReader["CodigoTesouraria"];
            }
        }

        // Recolha de Documentos
        public static string PathUploadDocumentosDomain
        {
            // AppSettings returns null when the key is absent, so callers get null rather than an
            // exception; the value is read again on every access.
            get
            {
                return ConfigurationManager.AppSettings["PathUploadDocumentosDomain"];
            }
        }

        public static string PathUploadDocumentosUser
        {
            // Read from AppSettings on each access, with null if the key is not configured.
            get
            {
                return ConfigurationManager.AppSettings["PathUploadDocumentosUser"];
            }
        }

        public static string PathUploadDocumentosPassword
        {
            // Read from AppSettings on each access, with null if the key is not configured.
            get
            {
                return ConfigurationManager.AppSettings["PathUploadDocumentosPassword"];
            }
        }

        // Plafonds
        public static string UploadFolderPlafondsGrupos
        {
            // Each plafond folder has its own key, so the three folders can be configured
            // separately, and each is read on every access.
            get
            {
                return ConfigurationManager.AppSettings["UploadFolderPlafondsGrupos"];
            }
        }
        public static string UploadFolderPlafondsCRs
        {
            get
            {
                return ConfigurationManager.AppSettings["UploadFolderPlafondsCRs"];
            }
        }
        public static string UploadFolderPlafondsDimensoes
        {
            get
            {
                return ConfigurationManager.AppSettings["UploadFolderPlafondsDimensoes"];
            }
        }

        // Ofícios CG
        public static string UploadFolderOficiosCG
        {
            // Returns null when "UploadFolderOficiosCG" is missing from AppSettings.
            get
            {
                return ConfigurationManager.AppSettings["UploadFolderOficiosCG"];
            }
        }

        /// <summary>
        /// A fixed supplier code held as a mutable static string.
        /// </summary>
        public static string CodigoFornecedorVirtual = "FORN_VIRTUAL";
    }

    /// <summary>
    /// Allow us to extract additional string info from enum members.
    /// </summary>
    public class StringValueAttribute : Attribute                                     
    {
        #region Properties

        /// <summary>
        /// Backing field for StringValue; it is set only through the constructor or a derived
        /// class, because the setter is protected.
        /// </summary>
        private string _stringValue;
        public string StringValue
        {
            get { return _stringValue; }
            protected set { _stringValue = value; }
        }

        #endregion

        /// <summary>
        /// Stores the value given in the attribute usage, e.g. [StringValue("x")] gives StringValue
        /// "x".
        /// </summary>
        public StringValueAttribute(string value)
        {
            this.StringValue = value;
        }
    }

    /// <summary>
    /// The attribute placed on most enum members above; GetStringDescriptionValue returns
    /// StringDescrValue from the first one on a member, or null if the member has none.
    /// </summary>
    public class StringValueDescriptionAttribute : Attribute
    {
        #region Properties

        private string _stringDescrValue;
        public string StringDescrValue
        {
            get { return _stringDescrValue; }
            // The protected setter leaves the constructor, or a derived class, as the only way to
            // set the description.
            protected set { _stringDescrValue = value; }
        }

        #endregion

        /// <summary>
        /// The text passed here, e.g. "Mercado Nacional", is exactly what GetStringDescriptionValue
        /// returns for the member it decorates.
        /// </summary>
        public StringValueDescriptionAttribute(string value)
        {
            this.StringDescrValue = value;
        }
    }
}
