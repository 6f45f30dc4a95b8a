/*
 * Prepayment print data built on BasePrintModelS. Beforehand, BeforehandType and
 * PreReceivableSurplus turn null, empty or whitespace input into an empty string, so their getters
 * never return null once they have been set. The other properties store values exactly as given.
 */
namespace MELREVIO.Server.NewModel.Hotel.PrintModel
{
    public class PrePaymentPrintModelS:BasePrintModelS
    {
        public string Name { get; set; }

        public string Contacts { get; set; }

        public string Phone { get; set; }

        public string TransactionId { get; set; }

        /// <summary>
        /// This uses WPF's System.Windows.Visibility, so the model depends on the WPF assembly.
        /// </summary>
        public System.Windows.Visibility TransactionVisibility { get; set; }

        public string Address { get; set; }
        private string _beforehand;
        public string Beforehand
        {
            get { return _beforehand; }
            set
            {
                // For example, "  " or null stores "", while " 100 " is stored unchanged, keeping
                // its spaces, because no trimming is done.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _beforehand = value;
                }
                else { _beforehand = ""; }
            }
        }
        /// <summary>
        /// Before its first set this field is still null, so the empty-string rule only holds after
        /// assignment.
        /// </summary>
        private string _beforehandType;

        public string BeforehandType
        {
            get { return _beforehandType; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _beforehandType = value;
                }
                else { _beforehandType = ""; }
            }
        }
        private string _preReceivableSurplus;
        public string PreReceivableSurplus
        {
            get { return _preReceivableSurplus; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _preReceivableSurplus = value;
                }
                else { _preReceivableSurplus = ""; }
            }
        }
        /// <summary>
        /// PreReceivable has no such guard, so it keeps null or whitespace exactly as given.
        /// </summary>
        public string PreReceivable { get; set; }

        public string Cashier { get; set; }

        public string Time { get; set; }
    }
}
