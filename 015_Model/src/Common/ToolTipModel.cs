// 补写：首次提交缺少此类（Model.Common.ToolTipModel），按调用方（053 RoomStateViewModel 的
// SetRoomPriceToolTip/ShowOrderDailyRoomPrice、019 ShowRoomDetailPriceVM/ShowRoomDetailPriceWin）写出。
namespace Model.Common
{
    /// <summary>
    /// 订单每日房价浮动框：六个固定的日期（MM-dd）与价格位，未填的位为 null
    /// </summary>
    public class ToolTipModel : ModelsBase
    {
        /// <summary>
        /// The six date and price slots are separate fields. Nothing here keeps a date in step with
        /// its price or fills the slots in order.
        /// </summary>
        private string _firstDate;
        /// <summary>
        /// 第一天日期
        /// </summary>
        public string FirstDate
        {
            get { return _firstDate; }
            set
            {
                // Each setter stores the value and then raises its own property name, so only the
                // text bound to that slot refreshes. The notice fires even when the value is the
                // same.
                _firstDate = value;
                this.RaisePropertyChanged("FirstDate");
            }
        }

        /// <summary>
        /// The price is held as text, not a number, so the box shows whatever formatting the caller
        /// applied, and no arithmetic is done here.
        /// </summary>
        private string _firstPrice;
        /// <summary>
        /// 第一天价格
        /// </summary>
        public string FirstPrice
        {
            get { return _firstPrice; }
            set
            {
                _firstPrice = value;
                this.RaisePropertyChanged("FirstPrice");
            }
        }

        private string _secondDate;
        /// <summary>
        /// 第二天日期
        /// </summary>
        public string SecondDate
        {
            get { return _secondDate; }
            set
            {
                // The string passed to RaisePropertyChanged must match the property name exactly,
                // or the bound text stays stale after the value changes.
                _secondDate = value;
                this.RaisePropertyChanged("SecondDate");
            }
        }

        private string _secondPrice;
        /// <summary>
        /// 第二天价格
        /// </summary>
        public string SecondPrice
        {
            get { return _secondPrice; }
            set
            {
                // Setting null clears this slot's value and still raises the notice, so a bound
                // field is told to update.
                _secondPrice = value;
                this.RaisePropertyChanged("SecondPrice");
            }
        }

        /// <summary>
        /// From the third slot onward, names use Three, Four, Five and Six rather than ordinals,
        /// and bindings must use these spellings as they stand.
        /// </summary>
        private string _threeDate;
        /// <summary>
        /// 第三天日期
        /// </summary>
        public string ThreeDate
        {
            get { return _threeDate; }
            set
            {
                _threeDate = value;
                this.RaisePropertyChanged("ThreeDate");
            }
        }

        private string _threePrice;
        /// <summary>
        /// 第三天价格
        /// </summary>
        public string ThreePrice
        {
            get { return _threePrice; }
            set
            {
                // The third price is independent of ThreeDate; assigning only one of the pair
                // leaves the other with its previous value.
                _threePrice = value;
                this.RaisePropertyChanged("ThreePrice");
            }
        }

        private string _fourDate;
        /// <summary>
        /// 第四天日期
        /// </summary>
        public string FourDate
        {
            get { return _fourDate; }
            set
            {
                // The date is kept as preformatted text; no parsing or validation of the month and
                // day happens here.
                _fourDate = value;
                this.RaisePropertyChanged("FourDate");
            }
        }

        private string _fourPrice;
        /// <summary>
        /// 第四天价格
        /// </summary>
        public string FourPrice
        {
            get { return _fourPrice; }
            set
            {
                // A reused model keeps the fourth price from the last fill unless the caller
                // overwrites it or sets it to null.
                _fourPrice = value;
                this.RaisePropertyChanged("FourPrice");
            }
        }

        private string _fiveDate;
        /// <summary>
        /// 第五天日期
        /// </summary>
        public string FiveDate
        {
            get { return _fiveDate; }
            set
            {
                // The fifth slot follows the same store-then-notify pattern; nothing here derives
                // it from the earlier slots.
                _fiveDate = value;
                this.RaisePropertyChanged("FiveDate");
            }
        }

        private string _fivePrice;
        /// <summary>
        /// 第五天价格
        /// </summary>
        public string FivePrice
        {
            get { return _fivePrice; }
            set
            {
                // Like the other price slots, it is stored as given, so an empty string and null
                // both leave the shown price empty.
                _fivePrice = value;
                this.RaisePropertyChanged("FivePrice");
            }
        }

        private string _sixDate;
        /// <summary>
        /// 第六天日期
        /// </summary>
        public string SixDate
        {
            get { return _sixDate; }
            set
            {
                // The sixth slot is the last one; this model has no field for a seventh day.
                _sixDate = value;
                this.RaisePropertyChanged("SixDate");
            }
        }

        private string _sixPrice;
        /// <summary>
        /// 第六天价格
        /// </summary>
        public string SixPrice
        {
            get { return _sixPrice; }
            set
            {
                // The notice name "SixPrice" ties this setter to its binding, and so do the names
                // in all the other setters.
                _sixPrice = value;
                this.RaisePropertyChanged("SixPrice");
            }
        }
    }
}
