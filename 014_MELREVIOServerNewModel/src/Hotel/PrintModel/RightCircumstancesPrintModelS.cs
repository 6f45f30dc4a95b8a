/*
 * Check-in circumstances print data built on BasePrintModelS. It covers order, guest, room, price,
 * dates, contact, cashier, service guide lines and transaction fields. Only Deposit normalises
 * blank input; the others store values as given.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    public class RightCircumstancesPrintModelS:BasePrintModelS
    {
        public string  OrderNo { get; set; }

        public string Name { get; set; }
        private string _deposit;

        public string Deposit 
        {
            get 
            {
                return _deposit;
            }
            set
            {
                // Null, empty or whitespace input is stored as "", so once set Deposit is never
                // null. A value such as " 50 " keeps its spaces.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _deposit = value;
                }
                else { _deposit = ""; }
            }
        }

        public string Team { get; set; }

        public string RoomNo { get; set; }

        public string PayWay { get; set; }

        public string IdNo { get; set; }

        public string Price { get; set; }

        public string InStandard { get; set; }

        public string RoomNum { get; set; }

        public string RoomType { get; set; }

        public string Arrival { get; set; }

        public string Departure { get; set; }

        public string Phone { get; set; }

        public string Remark { get; set; }

        public string Cashier { get; set; }
        /// <summary>
        /// This list is not created here, so ServiceGuides is null until a caller assigns one.
        /// </summary>
        private List<string> _serviceGuides;

        public List<string> ServiceGuides
        {
            get { return _serviceGuides; }
            set { _serviceGuides = value; }
        }


        public string Custonmer { get; set; }

        public string TransactionId { get; set; }

        /// <summary>
        /// This uses WPF's Visibility type, tying the model to the WPF assembly.
        /// </summary>
        public System.Windows.Visibility TransactionVisibility { get; set; }

    }
}
