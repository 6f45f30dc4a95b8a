/*
 * Holds one supplier's row in a ledger report: the supplier name and six decimal amount columns,
 * starting from the initial balance.
 */
using System;

namespace Reports.ReportModels
{
    public class SuplierLedgerRptModel
    {
        public String Suplier { get; set; }
        public Decimal InitialBanlance { get; set; }
        public Decimal Purchases { get; set; }
        public Decimal Returns { get; set; }
        public Decimal DuesPay { get; set; }
        public Decimal SuplierReturns { get; set; }
        public Decimal EndingReturns { get; set; }
    }
}
