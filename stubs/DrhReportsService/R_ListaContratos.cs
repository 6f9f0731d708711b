// Stand-in for the DRH reports WCF service: a contract the report is asked for. A [Serializable] class
// with auto-properties, in this namespace, is what gives the names the client sends
// ("<NContrato>k__BackingField", ... in http://schemas.datacontract.org/2004/07/Reporting.PDF.Templates).
using System;

namespace Reporting.PDF.Templates
{
    [Serializable]
    public class R_ListaContratos
    {
        public int NContrato { get; set; }

        public int NMec { get; set; }

        public string Nome { get; set; }
    }
}
