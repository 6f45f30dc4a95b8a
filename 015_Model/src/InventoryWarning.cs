/*
 * Holds one row of a stock warning: goods and unit titles, maximum and minimum levels, and the
 * current stock, with a notification on each set.
 */
namespace Model
{
    /// <summary>
    /// Inherits IDataErrorInfo from ModelsBase, which reports no errors.
    /// </summary>
    public class InventoryWarning:ModelsBase
    {

        private string _goods_title;

        private string _unit_title;

        /// <summary>
        /// Limits and stock are decimal, so fractional quantities are allowed.
        /// </summary>
        private decimal _maximum;

        private decimal _minimum;

        private decimal _store_num;

        public string GoodsTitle
        {
            get
            {
                return this._goods_title;
            }
            set
            {
                this._goods_title = value;
                RaisePropertyChanged("GoodsTitle");
            }
        }

        public string UnitTitle
        {
            get
            {
                return this._unit_title;
            }
            set
            {
                this._unit_title = value;
                RaisePropertyChanged("UnitTitle");
            }
        }

        /// <summary>
        /// Stored as given: nothing checks that Minimum is at most Maximum, and deciding whether
        /// StoreNum falls outside the range is left to callers.
        /// </summary>
        public decimal Maximum
        {
            get
            {
                return this._maximum;
            }
            set
            {
                this._maximum = value;
                RaisePropertyChanged("Maximum");
            }
        }

        public decimal Minimum
        {
            get
            {
                return this._minimum;
            }
            set
            {
                this._minimum = value;
                RaisePropertyChanged("Minimum");
            }
        }

        public decimal StoreNum
        {
            get
            {
                return this._store_num;
            }
            set
            {
                this._store_num = value;
                RaisePropertyChanged("StoreNum");
            }
        }

    }
}
