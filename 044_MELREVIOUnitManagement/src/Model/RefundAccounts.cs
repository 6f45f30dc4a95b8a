using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Hotel;

namespace MELREVIO.UnitManagement.Model
{
    /// <summary>
    /// Groups, for display, a hotel account record, a unit account record and the amount still
    /// refundable from it. Each setter raises a change notice under the property's name, so bound
    /// views refresh.
    /// </summary>
    public class RefundAccounts : MELREVIO.Shared.BaseModel.BaseViewModel
    {
        private THAccounts _thAccount;
        public THAccounts ThAccount
        {
            get
            { return _thAccount; }
            set
            {
                _thAccount = value;
                RaisePropertyChanged("ThAccount");
            }
        }

        private HUnitAccount _thUnitAccount;
        public HUnitAccount ThUnitAccount
        {
            get
            { return _thUnitAccount; }
            set
            {
                _thUnitAccount = value;
                RaisePropertyChanged("ThUnitAccount");
            }
        }

        /// <summary>
        /// Nullable, so a row can carry no refundable amount at all rather than zero.
        /// </summary>
        private decimal? _canRefund;
        public decimal? CanRefund
        {
            get
            { return _canRefund; }
            set
            {
                _canRefund = value;
                RaisePropertyChanged("CanRefund");
            }
        }
    }
}
