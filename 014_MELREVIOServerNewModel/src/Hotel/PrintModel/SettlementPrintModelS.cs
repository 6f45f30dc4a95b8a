/*
 * Settlement print data built on BasePrintModelS. It holds guest contact fields, a list of
 * BillInfoS entries, a cashier, and three amounts: PreReceivableSurplus, Hang and Receivable. Each
 * of the three amounts turns blank input into an empty string.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    public class SettlementPrintModelS : BasePrintModelS
    {
        public string  Name { get; set; }

        public string Contacts { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }




        /// <summary>
        /// This list is not created here, so BillInfoList is null until assigned.
        /// </summary>
        public List<BillInfoS> BillInfoList { get; set; }

        public string Cashier { get; set; }
        private string _preReceivableSurplus;

        public string PreReceivableSurplus
        {
            get { return _preReceivableSurplus; }
            set
            {
                // Null, empty or whitespace input becomes "", while " 20 " is kept unchanged with
                // its spaces.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _preReceivableSurplus = value;
                }
                else { _preReceivableSurplus = ""; }
            }
        }
        private string _hang;

        public string Hang
        {
            get { return _hang; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _hang = value;
                }
                else { _hang = ""; }
            }
        }
        /// <summary>
        /// Before the first set this field is null, so Receivable returns null until it is
        /// assigned.
        /// </summary>
        private string _receivable;

        public string Receivable
        {
            get { return _receivable; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _receivable = value;
                }
                else { _receivable = ""; }
            }
        }
    }

   

   
}
