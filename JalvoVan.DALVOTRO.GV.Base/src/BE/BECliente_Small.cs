/*
 * Holds three strings, ClienteCodigoGIAF, ClienteNIF and ClienteNome, each in its own private
 * field with no checks, so unset values stay null; unlike BECliente, it lacks [Serializable].
 */
using System;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    public class BECliente_Small
    {
        private String _ClienteCodigoGIAF;

        public String ClienteCodigoGIAF
        {
            get { return this._ClienteCodigoGIAF; }
            set { this._ClienteCodigoGIAF = value; }
        }

        private String _ClienteNIF;

        public String ClienteNIF
        {
            get { return this._ClienteNIF; }
            set { this._ClienteNIF = value; }
        }
        
        private String _ClienteNome;

        public String ClienteNome
        {
            get { return this._ClienteNome; }
            set { this._ClienteNome = value; }
        }
    }
}
