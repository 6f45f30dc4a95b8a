/*
 * Carries the fields of one payment-entry form as a bindable model. Each setter stores its value
 * and then calls the inherited RaisePropertyChanged with the property's own name, so a bound view
 * refreshes straight away. Times stay strings and amounts are non-nullable decimals, and the class
 * does no parsing, validation or arithmetic on any of them.
 */
namespace Model.UserModels
{
    public class AddAccountForPay : ModelsBase
    {
        private string _RoomNo;
        private string _Name;
        private string _CheckInTime;
        private string _DueCheckOutTime;
        /// <summary>
        /// Money, GiftMoney and TotalMoney start at 0 and are independent: assigning one never
        /// recalculates another, so whoever sets the amounts must set the total too.
        /// </summary>
        private decimal _Money;
        private string _Remark;
        private string _CardNo;
        private decimal _GiftMoney;
        private decimal _TotalMoney;
        private string _acc_no;

        public string RoomNo
        {
            get { return _RoomNo; }
            set { _RoomNo = value; RaisePropertyChanged("RoomNo"); }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged("Name"); }
        }
        public string CheckInTime
        {
            get { return _CheckInTime; }
            set { _CheckInTime = value; RaisePropertyChanged("CheckInTime"); }
        }
        public string DueCheckOutTime
        {
            get { return _DueCheckOutTime; }
            set { _DueCheckOutTime = value; RaisePropertyChanged("DueCheckOutTime"); }
        }
        public decimal Money
        {
            get { return _Money; }
            set { _Money = value; RaisePropertyChanged("Money"); }
        }
        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value; RaisePropertyChanged("Remark"); }
        }
        public string CardNo
        {
            get { return _CardNo; }
            set { _CardNo = value; RaisePropertyChanged("CardNo"); }
        }
        public decimal GiftMoney
        {
            get { return _GiftMoney; }
            set { _GiftMoney = value; RaisePropertyChanged("GiftMoney"); }
        }
        public decimal TotalMoney
        {
            get { return _TotalMoney; }
            set { _TotalMoney = value; RaisePropertyChanged("TotalMoney"); }
        }

        /// <summary>
        /// AccNo is backed by _acc_no. The string passed to RaisePropertyChanged must match the
        /// property name, not the field name, or bindings will miss the change.
        /// </summary>
        public string AccNo
        {
            get { return _acc_no; }
            set { _acc_no = value; RaisePropertyChanged("AccNo"); }
        }
    }
}
