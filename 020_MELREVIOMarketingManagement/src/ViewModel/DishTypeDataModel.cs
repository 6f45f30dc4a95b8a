/*
 * Holds one row of figures for a dish type for binding: a type label, a nullable decimal amount,
 * nullable long money and discount money, and a percentage kept as text. Each setter stores the
 * value and then raises a change notification through the base view model under the property's own
 * name. No setter checks for equality, so assigning the same value again still notifies.
 */
namespace MELREVIO.MarketingManagement.ViewModel
{
    using MELREVIO.Shared.BaseModel;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    public class DishTypeDataModel : BaseViewModel
    {
        private string _dish_type;
        private decimal? _amount;
        private long? _money;
        private long? _discount_money;
        /// <summary>
        /// Percent is a string, so any formatting or parsing of the figure happens outside this
        /// class.
        /// </summary>
        private string _percent;

        public decimal? Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
                base.RaisePropertyChanged("Amount");
            }
        }

        public string DishType
        {
            get
            {
                return this._dish_type;
            }
            set
            {
                this._dish_type = value;
                base.RaisePropertyChanged("DishType");
            }
        }

        public long? DiscountMoney
        {
            get
            {
                return this._discount_money;
            }
            set
            {
                this._discount_money = value;
                base.RaisePropertyChanged("DiscountMoney");
            }
        }

        public long? Money
        {
            get
            {
                return this._money;
            }
            set
            {
                this._money = value;
                base.RaisePropertyChanged("Money");
            }
        }

        public string Percent
        {
            get
            {
                return this._percent;
            }
            set
            {
                this._percent = value;
                base.RaisePropertyChanged("Percent");
            }
        }
    }
}
