/*
 * Holds a flat snapshot of one expense request and its supplier. It is built either empty, to be
 * filled field by field, or from a BEPedidosDespesa header, a BEPedidosDespesaFornecedor record
 * and an e-mail string. In the copying constructor most supplier fields are copied as they are,
 * FornecedorNacional is obtained from DSPedidosDespesa_PNE, and the totals are taken from the
 * header or fixed. Every property is a plain field with no validation. Neither constructor assigns
 * ID or NotaDevolucaoDFP, so they start as 0 and null.
 */
using System;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base.BE {
    [Serializable]
    public class BEPedidosDespesa_PNE : IDisposable {
        /// <summary>
        /// _ID is this record's own identifier, separate from _IDPedidoDespesa, which the copying
        /// constructor fills with the header's ID.
        /// </summary>
        private Int32 _ID;
        private Int16 _AnoPedidoDespesa;
        private Int32 _IDPedidoDespesa;
        private String _FornecedorCodigoFornecedor;
        private String _FornecedorNIF;
        private String _FornecedorMorada;
        private String _FornecedorNome;
        private String _FornecedorLocalidade;
        private String _FornecedorCodigoPostal;
        private String _FornecedorPais;
        private String _FornecedorTelefone;
        private String _FornecedorFax;
        private String _FornecedorEMail;
        private String _FornecedorHttp;
        private String _FornecedorAreaGeografica;
        private String _FornecedorNacional;
        private Decimal _TotalSemIVA;
        private Decimal _TotalComIVA;
        private String _EmailAUsar;
        private String _NotaDevolucaoDFP;
        public BEPedidosDespesa_PNE() { }
        /// <summary>
        /// cab and cabForn must not be null: their members are read directly, so a null argument
        /// throws NullReferenceException. emailAUsar is stored as given, null included. Note the
        /// renamed mappings: cabForn.NIFFornecedor goes to FornecedorNIF, cab.Ano goes to
        /// AnoPedidoDespesa, and cab.ID goes to IDPedidoDespesa.
        /// </summary>
        public BEPedidosDespesa_PNE(BEPedidosDespesa cab, BEPedidosDespesaFornecedor cabForn, String emailAUsar) {
            this.AnoPedidoDespesa = cab.Ano;
            this.EmailAUsar = emailAUsar;
            this.FornecedorAreaGeografica = cabForn.FornecedorAreaGeografica;
            this.FornecedorCodigoFornecedor = cabForn.FornecedorCodigoFornecedor;
            this.FornecedorCodigoPostal = cabForn.FornecedorCodigoPostal;
            this.FornecedorEMail = cabForn.FornecedorEMail;
            this.FornecedorFax = cabForn.FornecedorFax;
            this.FornecedorHttp = cabForn.FornecedorHttp;
            this.FornecedorLocalidade = cabForn.FornecedorLocalidade;
            this.FornecedorMorada = cabForn.FornecedorMorada;
            // FornecedorNacional is not copied from cabForn but returned by
            // DSPedidosDespesa_PNE.FornecedorENacional for the same area value stored in
            // FornecedorAreaGeografica above, so both depend on that one input.
            this.FornecedorNacional = DSPedidosDespesa_PNE.FornecedorENacional(cabForn.FornecedorAreaGeografica);
            this.FornecedorNIF = cabForn.NIFFornecedor;
            this.FornecedorNome = cabForn.FornecedorNome;
            this.FornecedorPais = cabForn.FornecedorPais;
            this.FornecedorTelefone = cabForn.FornecedorTelefone;
            this.IDPedidoDespesa = cab.ID;
            // TotalComIVA takes the header's ValorTotal while TotalSemIVA is set to 0 on the next
            // line; a caller that needs a non-zero TotalSemIVA must assign it after construction.
            this.TotalComIVA = cab.ValorTotal;
            this.TotalSemIVA = 0;
        }

        /// <summary>
        /// Empty body: disposing, for example at the end of a using block, releases nothing and
        /// leaves every value readable.
        /// </summary>
        public void Dispose() {
        
        }

        public Int32 ID {
            get { return _ID; }
            set { _ID = value; }
        }
        public Int16 AnoPedidoDespesa {
            get { return _AnoPedidoDespesa; }
            set { _AnoPedidoDespesa = value; }
        }
        public Int32 IDPedidoDespesa {
            get { return _IDPedidoDespesa; }
            set { _IDPedidoDespesa = value; }
        }
        public String FornecedorCodigoFornecedor {
            get { return _FornecedorCodigoFornecedor; }
            set { _FornecedorCodigoFornecedor = value; }
        }
        public String FornecedorNIF {
            get { return _FornecedorNIF; }
            set { _FornecedorNIF = value; }
        }
        public String FornecedorMorada {
            get { return _FornecedorMorada; }
            set { _FornecedorMorada = value; }
        }
        public String FornecedorNome {
            get { return _FornecedorNome; }
            set { _FornecedorNome = value; }
        }
        public String FornecedorLocalidade {
            get { return _FornecedorLocalidade; }
            set { _FornecedorLocalidade = value; }
        }
        public String FornecedorCodigoPostal {
            get { return _FornecedorCodigoPostal; }
            set { _FornecedorCodigoPostal = value; }
        }
        public String FornecedorPais {
            get { return _FornecedorPais; }
            set { _FornecedorPais = value; }
        }
        public String FornecedorTelefone {
            get { return _FornecedorTelefone; }
            set { _FornecedorTelefone = value; }
        }
        public String FornecedorFax {
            get { return _FornecedorFax; }
            set { _FornecedorFax = value; }
        }
        public String FornecedorEMail {
            get { return _FornecedorEMail; }
            set { _FornecedorEMail = value; }
        }
        public String FornecedorHttp {
            get { return _FornecedorHttp; }
            set { _FornecedorHttp = value; }
        }
        public String FornecedorAreaGeografica {
            get { return _FornecedorAreaGeografica; }
            set { _FornecedorAreaGeografica = value; }
        }
        /// <summary>
        /// Kept as a String rather than a Boolean; its possible values come only from
        /// DSPedidosDespesa_PNE.FornecedorENacional or from whoever sets it directly.
        /// </summary>
        public String FornecedorNacional {
            get { return _FornecedorNacional; }
            set { _FornecedorNacional = value; }
        }
        public Decimal TotalSemIVA {
            get { return _TotalSemIVA; }
            set { _TotalSemIVA = value; }
        }
        public Decimal TotalComIVA {
            get { return _TotalComIVA; }
            set { _TotalComIVA = value; }
        }
        public String EmailAUsar
        {
            get { return _EmailAUsar; }
            set { _EmailAUsar = value; }
        }
        public String NotaDevolucaoDFP {
            get { return _NotaDevolucaoDFP; }
            set { _NotaDevolucaoDFP = value; }
        }
    }
}
