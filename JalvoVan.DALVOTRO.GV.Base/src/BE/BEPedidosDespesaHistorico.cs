/*
 * Holds one history entry for a request: the Ano and IDPedidoDespesa pair, a document reference
 * made of TipoDocumento plus IDDocumento, an Estado with its MotivoEstado, a Data and a Login.
 * Every property is a direct get/set of its field with no checks. Like the other records, the
 * class is serializable and has an empty Dispose.
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEPedidosDespesaHistorico : IDisposable
    {
        private Int32 id;
        private Int16 ano;
        private Int32 idPedidoDespesa;
        /// <summary>
        /// The same TipoDocumento and IDDocumento pair appears in
        /// BEPedidosDespesaHistorico_Documentos, so matching an entry to a document row means
        /// comparing both values, not just the id.
        /// </summary>
        private string tipoDocumento;
        private Int32 idDocumento;
        private string estado;
        private string motivoEstado;
        /// <summary>
        /// Data is a non-nullable DateTime, so an entry never given a time reads as
        /// DateTime.MinValue rather than null, and only a comparison with that value tells unset
        /// from set.
        /// </summary>
        private DateTime data;
        private string login;

        public BEPedidosDespesaHistorico()
            : base()
        {
        }

        public void Dispose()
        {
        }

        public Int32 ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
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

        public string TipoDocumento
        {
            get
            {
                return this.tipoDocumento;
            }
            set
            {
                this.tipoDocumento = value;
            }
        }

        public Int32 IDDocumento
        {
            get
            {
                return this.idDocumento;
            }
            set
            {
                this.idDocumento = value;
            }
        }

        public string Estado
        {
            get
            {
                return this.estado;
            }
            set
            {
                this.estado = value;
            }
        }

        public string MotivoEstado
        {
            get
            {
                return this.motivoEstado;
            }
            set
            {
                this.motivoEstado = value;
            }
        }

        public DateTime Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        public string Login
        {
            get
            {
                return this.login;
            }
            set
            {
                this.login = value;
            }
        }
    }
}
