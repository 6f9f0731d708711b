/*
 * Holds one supplier's identification and contact data as a plain mutable record. Each property
 * reads or writes its own backing field, with no validation, trimming or formatting. It carries
 * the same Ano and IDPedidoDespesa pair found in the line and history records, plus an Ordem
 * value, so it can sit beside them under the same request keys. Strings start null and numbers
 * start at zero until a caller assigns them. Nothing checks that the key values were ever set.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    /// <summary>
    /// [Serializable] lets the runtime serializers copy the private fields directly, so renaming or
    /// retyping a field changes the serialized shape even when the public properties stay the same.
    /// </summary>
    [Serializable]
    public class BEPedidosDespesaFornecedor : IDisposable
    {
        /// <summary>
        /// Int16, so Ano holds only -32768 to 32767; a caller converting a wider integer must cast,
        /// and an unchecked cast of 40000 wraps to -25536.
        /// </summary>
        private Int16 ano;
        private Int32 idPedidoDespesa;
        private string fornecedorCodigoFornecedor;
        private string nIFFornecedor;
        private string fornecedorMorada;
        private string fornecedorNome;
        private string fornecedorLocalidade;
        private string fornecedorCodigoPostal;
        private string fornecedorPais;
        private string fornecedorTelefone;
        private string fornecedorFax;
        private string fornecedorEMail;
        private string fornecedorHttp;
        private string fornecedorAreaGeografica;
        /// <summary>
        /// Ordem is stored exactly as given; nothing here sorts by it or keeps it unique across
        /// instances.
        /// </summary>
        private Int32 ordem;

        /// <summary>
        /// Leaves every field at its default: all strings null, Ano, IDPedidoDespesa and Ordem at
        /// 0.
        /// </summary>
        public BEPedidosDespesaFornecedor()
            : base()
        {
        }

        /// <summary>
        /// Dispose has an empty body: it frees nothing and leaves the object fully usable, so
        /// wrapping an instance in a using block only scopes the variable.
        /// </summary>
        public void Dispose()
        {
        }

        public Int16 Ano
        {
            get
            {
                return this.ano;
            }
            set
            {
                this.ano = value;
            }
        }

        public Int32 IDPedidoDespesa
        {
            get
            {
                return this.idPedidoDespesa;
            }
            set
            {
                this.idPedidoDespesa = value;
            }
        }

        public string FornecedorCodigoFornecedor
        {
            get
            {
                return this.fornecedorCodigoFornecedor;
            }
            set
            {
                this.fornecedorCodigoFornecedor = value;
            }
        }

        public string NIFFornecedor
        {
            get
            {
                return this.nIFFornecedor;
            }
            set
            {
                this.nIFFornecedor = value;
            }
        }

        public string FornecedorMorada
        {
            get
            {
                return this.fornecedorMorada;
            }
            set
            {
                this.fornecedorMorada = value;
            }
        }

        public string FornecedorNome
        {
            get
            {
                return this.fornecedorNome;
            }
            set
            {
                this.fornecedorNome = value;
            }
        }

        public string FornecedorLocalidade
        {
            get
            {
                return this.fornecedorLocalidade;
            }
            set
            {
                this.fornecedorLocalidade = value;
            }
        }

        public string FornecedorCodigoPostal
        {
            get
            {
                return this.fornecedorCodigoPostal;
            }
            set
            {
                this.fornecedorCodigoPostal = value;
            }
        }

        public string FornecedorPais
        {
            get
            {
                return this.fornecedorPais;
            }
            set
            {
                this.fornecedorPais = value;
            }
        }

        public string FornecedorTelefone
        {
            get
            {
                return this.fornecedorTelefone;
            }
            set
            {
                this.fornecedorTelefone = value;
            }
        }

        public string FornecedorFax
        {
            get
            {
                return this.fornecedorFax;
            }
            set
            {
                this.fornecedorFax = value;
            }
        }

        public string FornecedorEMail
        {
            get
            {
                return this.fornecedorEMail;
            }
            set
            {
                this.fornecedorEMail = value;
            }
        }

        public string FornecedorHttp
        {
            get
            {
                return this.fornecedorHttp;
            }
            set
            {
                this.fornecedorHttp = value;
            }
        }

        public string FornecedorAreaGeografica
        {
            get
            {
                return this.fornecedorAreaGeografica;
            }
            set
            {
                this.fornecedorAreaGeografica = value;
            }
        }

        public Int32 Ordem
        {
            get
            {
                return this.ordem;
            }
            set
            {
                this.ordem = value;
            }
        }
    }
}
