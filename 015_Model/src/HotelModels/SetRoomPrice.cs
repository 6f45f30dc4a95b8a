/*
 * Bindable state for setting a room type's current-day price: a TRRoomType, a price source and
 * adjustment chosen from fixed string lists, a rounding option, nullable price figures and one
 * nullable price per weekday. The constructor fills the three choice lists, selects the first
 * entry of each, collapses the two visibility-bound sections and sets Type to 1, so a fresh
 * instance is ready to bind. No price is calculated here; values are only stored and announced
 * through RaisePropertyChanged from BaseViewModel.
 */
namespace Model.HotelModels
{
    //房价管理-当日房价
    public class SetRoomPrice:MELREVIO.Shared.BaseModel.BaseViewModel
    {
        private MELREVIO.Server.Models.Room.TRRoomType _Trrommtype;
        /// <summary>
        /// Set to 1 by the constructor rather than left at 0. Its meaning is not defined in this
        /// class.
        /// </summary>
        private int _type;

        public MELREVIO.Server.Models.Room.TRRoomType Trrommtype
        {
            get { return _Trrommtype; }
            set { _Trrommtype = value; RaisePropertyChanged("Trrommtype"); }
        }

        public int Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }


        /// <summary>
        /// All values are assigned through the properties, so each assignment also raises
        /// RaisePropertyChanged, although nothing is listening yet during construction.
        /// </summary>
        public SetRoomPrice()
        {
            Trrommtype = new MELREVIO.Server.Models.Room.TRRoomType();
            // Both optional sections start collapsed. The code that changes PriceTypeVis or
            // OptionVis later lives outside this class.
            PriceTypeVis = System.Windows.Visibility.Collapsed;
            OptionVis = System.Windows.Visibility.Collapsed;
            PriceList = new System.Collections.Generic.List<string>() {"固定价格","引用门市价" };
            PriceType = new System.Collections.Generic.List<string>() {"不变","上调金额", "下调金额", "下浮比例", "上浮比例" };
            Option = new System.Collections.Generic.List<string>() { "保留到分", "舍零取整", "四舍五入" };
            // The selections index the lists assigned just above. Moving these lines before the
            // list assignments would throw a NullReferenceException, and an empty list would throw
            // ArgumentOutOfRangeException.
            SelectPriceList = PriceList[0];
            SelectPriceType = PriceType[0];
            SelectOption = Option[0];
            // Type is set last and ends at 1 for every new instance.
            Type = 1;

        }


        private System.Collections.Generic.List<string> _PriceList;
        /// <summary>
        /// Replacing the list does not reset SelectPriceList. The selection is a string, so after a
        /// replacement it may name an entry that is no longer in the list.
        /// </summary>
        public System.Collections.Generic.List<string> PriceList
        {
            get { return _PriceList; }
            set
            { _PriceList = value; RaisePropertyChanged("PriceList"); }
        }


        private string _SelectPriceList;
        public string SelectPriceList
        {
            get { return _SelectPriceList; }
            set { _SelectPriceList = value; RaisePropertyChanged("SelectPriceList"); }
        }


        private System.Collections.Generic.List<string> _PriceType;
        public System.Collections.Generic.List<string> PriceType
        {
            get { return _PriceType; }
            set
            { _PriceType = value; RaisePropertyChanged("PriceType"); }
        }


        private System.Windows.Visibility _PriceTypeVis;
        public System.Windows.Visibility PriceTypeVis
        {
            get { return _PriceTypeVis; }
            set
            { _PriceTypeVis = value; RaisePropertyChanged("PriceTypeVis"); }
        }


        private string _SelectPriceType;
        public string SelectPriceType
        {
            get { return _SelectPriceType; }
            set { _SelectPriceType = value; RaisePropertyChanged("SelectPriceType"); }
        }


        private decimal? _Price;
        /// <summary>
        /// Price, OriPrice and PriceVal are independent nullable values. None of them is derived
        /// from the others here, and all stay null until set.
        /// </summary>
        public decimal? Price
        {
            get { return _Price; }
            set { _Price = value; RaisePropertyChanged("Price"); }
        }


        private decimal? _OriPrice;
        public decimal? OriPrice
        {
            get { return _OriPrice; }
            set { _OriPrice = value; RaisePropertyChanged("OriPrice"); }
        }


        private decimal? _PriceVal;
        public decimal? PriceVal
        {
            get { return _PriceVal; }
            set { _PriceVal = value; RaisePropertyChanged("PriceVal"); }
        }


        private System.Collections.Generic.List<string> _Option;
        /// <summary>
        /// Rounding choices follow the same rule as the other lists: replacing the list leaves
        /// SelectOption unchanged.
        /// </summary>
        public System.Collections.Generic.List<string> Option
        {
            get { return _Option; }
            set
            { _Option = value; RaisePropertyChanged("Option"); }
        }


        private System.Windows.Visibility _OptionVis;
        public System.Windows.Visibility OptionVis
        {
            get { return _OptionVis; }
            set
            { _OptionVis = value; RaisePropertyChanged("OptionVis"); }
        }


        private string _SelectOption;
        public string SelectOption
        {
            get { return _SelectOption; }
            set { _SelectOption = value; RaisePropertyChanged("SelectOption"); }
        }

        private decimal? _StartPrice;
        /// <summary>
        /// StartPrice, AddUnitTimePrice, AddTopMoney and Deposit are not set by the constructor, so
        /// they start null, which stays distinct from an explicit zero.
        /// </summary>
        public decimal? StartPrice
        {
            get { return _StartPrice; }
            set { _StartPrice = value; RaisePropertyChanged("StartPrice"); }
        }


        private decimal? _AddUnitTimePrice;
        public decimal? AddUnitTimePrice
        {
            get { return _AddUnitTimePrice; }
            set { _AddUnitTimePrice = value; RaisePropertyChanged("AddUnitTimePrice"); }
        }


        private decimal? _AddTopMoney;
        public decimal? AddTopMoney
        {
            get { return _AddTopMoney; }
            set { _AddTopMoney = value; RaisePropertyChanged("AddTopMoney"); }
        }


        private decimal? _Deposit;
        public decimal? Deposit
        {
            get { return _Deposit; }
            set { _Deposit = value; RaisePropertyChanged("Deposit"); }
        }

        private decimal? _MondayPrice;
        /// <summary>
        /// The seven weekday prices start null. They are stored separately from Price, and nothing
        /// here fills them from one another or from the base price.
        /// </summary>
        public decimal? MondayPrice
        {
            get { return _MondayPrice; }
            set { _MondayPrice = value; RaisePropertyChanged("MondayPrice"); }
        }


        private decimal? _TuesdayPrice;
        public decimal? TuesdayPrice
        {
            get { return _TuesdayPrice; }
            set { _TuesdayPrice = value; RaisePropertyChanged("TuesdayPrice"); }
        }


        private decimal? _WednesdayPrice;
        public decimal? WednesdayPrice
        {
            get { return _WednesdayPrice; }
            set { _WednesdayPrice = value; RaisePropertyChanged("WednesdayPrice"); }
        }


        private decimal? _ThursdayPrice;
        public decimal? ThursdayPrice
        {
            get { return _ThursdayPrice; }
            set { _ThursdayPrice = value; RaisePropertyChanged("ThursdayPrice"); }
        }


        private decimal? _FridayPrice;
        public decimal? FridayPrice
        {
            get { return _FridayPrice; }
            set { _FridayPrice = value; RaisePropertyChanged("FridayPrice"); }
        }


        private decimal? _SaturdayPrice;
        public decimal? SaturdayPrice
        {
            get { return _SaturdayPrice; }
            set { _SaturdayPrice = value; RaisePropertyChanged("SaturdayPrice"); }
        }


        private decimal? _SundayPrice;
        public decimal? SundayPrice
        {
            get { return _SundayPrice; }
            set { _SundayPrice = value; RaisePropertyChanged("SundayPrice"); }
        }
    }
}
