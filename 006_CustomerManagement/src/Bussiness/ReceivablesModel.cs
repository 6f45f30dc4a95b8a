/*
 * Holds the editable state of a receivables entry for data binding. It carries a rebate, an
 * amount, an account number, a card number, an account attribute and the related unit account.
 * Each setter stores the value and then raises PropertyChanged with the property's name. There is
 * no equality check, so every assignment notifies bound controls, even when it assigns the same
 * value again. The name passed to RaisePropertyChanged is a literal that must match the property
 * name, or bound controls will not refresh.
 */
namespace CustomerManagement.Bussiness
{
    using MELREVIO.Client.Services.ServiceConnect;
    using MELREVIO.Server.Models;
    using MELREVIO.Server.Models.Hotel;
    using System.Linq.Expressions;
    using Telerik.Windows.Data;

    public class ReceivablesModel : global::Model.ModelsBase
    {
        /// <summary>
        /// Starts as true, so the bound controls are enabled until something sets this to false.
        /// </summary>
        private bool _isCanEnable = true;
        private RebateModel rebate;
        private decimal money;
        private string accNo;
        private string cardNo;
        private string _AccAttr;
        private MELREVIO.Server.Models.Hotel.THUnitAccount _unitAccount;

        /// <summary>
        /// The rebate chosen for this entry; null until it is assigned.
        /// </summary>
        public RebateModel _Rebate
        {
            get
            {
                return this.rebate;
            }
            set
            {
                this.rebate = value;
                base.RaisePropertyChanged("_Rebate");
            }
        }

        /// <summary>
        /// The amount of the entry; it is 0 until set.
        /// </summary>
        public decimal _Money
        {
            get
            {
                return this.money;
            }
            set
            {
                this.money = value;
                base.RaisePropertyChanged("_Money");
            }
        }

        /// <summary>
        /// Account number, stored as text.
        /// </summary>
        public string _AccNo
        {
            get
            {
                return this.accNo;
            }
            set
            {
                this.accNo = value;
                base.RaisePropertyChanged("_AccNo");
            }
        }

        /// <summary>
        /// Card number, stored as text.
        /// </summary>
        public string _CardNo
        {
            get
            {
                return this.cardNo;
            }
            set
            {
                this.cardNo = value;
                base.RaisePropertyChanged("_CardNo");
            }
        }

        /// <summary>
        /// Lowercase name kept as is; bindings refer to it by this exact spelling.
        /// </summary>
        public bool isCanEnable
        {
            get
            {
                return this._isCanEnable;
            }
            set
            {
                this._isCanEnable = value;
                base.RaisePropertyChanged("isCanEnable");
            }
        }


        public string AccAttr
        {
            get
            {
                return this._AccAttr;
            }
            set
            {
                this._AccAttr = value;
                base.RaisePropertyChanged("AccAttr");
            }
        }
  /// <summary>
  /// The unit-account record this entry belongs to; setting it replaces the reference and notifies
  /// bindings.
  /// </summary>
  public MELREVIO.Server.Models.Hotel.THUnitAccount UnitAccount
        {
            get
            {
                return _unitAccount;
            }
            set
            {
                _unitAccount = value;
                base.RaisePropertyChanged("UnitAccount");
            }
        }
    }
}
