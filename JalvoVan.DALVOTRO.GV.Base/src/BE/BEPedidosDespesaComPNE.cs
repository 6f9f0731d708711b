/*
 * Extends BEPedidosDespesa with four stored values: TotalSemIVA, TotalComIVA, EmailAUsar and
 * NotaDevolucaoDFP. Each sits in a private field behind a getter and setter with no checks, so an
 * instance carries exactly what callers assign. The class is marked [Serializable], and its
 * Dispose body is empty.
 */
using System;
using JalvoVan.DALVOTRO.GV.Base.BE;
using JalvoVan.DALVOTRO.GV.Base.DS;

namespace JalvoVan.DALVOTRO.GV.Base.BE
{
    [Serializable]
    public class BEPedidosDespesaComPNE : BEPedidosDespesa, IDisposable{
        private decimal _totalSemIVA;
        private decimal _totalComIVA;
        private String _emailAUsar;
        private string _notaDevolucaoDFP;

        public BEPedidosDespesaComPNE() {
        }

        public void Dispose() {
        
        }

        public Decimal TotalSemIVA {
            get { return _totalSemIVA; }
            set { _totalSemIVA = value; }
        }
        public Decimal TotalComIVA {
            get { return _totalComIVA; }
            set { _totalComIVA = value; }
        }
        public String EmailAUsar {
            get { return _emailAUsar; }
            set { _emailAUsar = value; }
        }
        public String NotaDevolucaoDFP {
            get { return _notaDevolucaoDFP; }
            set { _notaDevolucaoDFP = value; }
        }
    }
}
