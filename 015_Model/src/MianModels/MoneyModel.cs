/*
 * Holds three text values for a consumption, payment and balance display, each stored as a string,
 * so no number parsing or arithmetic happens here. Every setter assigns its field and then calls
 * the inherited RaisePropertyChanged with the property's name as a literal, even when the new
 * value equals the old one.
 */
namespace Model.MianModels
{
    public class MoneyModel : ModelsBase
    {
        private string _consumption;
        /// <summary>
        /// 消费
        /// </summary>
        public string Consumption
        {
            get { return _consumption; }
            set
            {
                _consumption = value;
                RaisePropertyChanged("Consumption");
            }
        }
        private string _payment;
        /// <summary>
        /// 支付
        /// </summary>
        public string Payment
        {
            get { return _payment; }
            set
            {
                _payment = value;
                RaisePropertyChanged("Payment");
            }
        }
        private string _balance;
        /// <summary>
        /// 余额
        /// </summary>
        public string Balance
        {
            get { return _balance; }
            set
            {
                _balance = value;
                RaisePropertyChanged("Balance");
            }
        }

    }
}
