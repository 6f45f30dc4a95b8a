/*
 * Pairs a THAccounts entry and a THUnitAccount entry with a nullable CanRefund amount, raising a
 * change notification on each set; nothing links the amount to either entry.
 */
using MELREVIO.Server.Models.Hotel;

namespace Model.HotelModels
{
    public class RefundAccounts : ModelsBase
    {
        public THAccounts ThAccount
        {
            get { return _thAccount; }
            set { _thAccount = value; RaisePropertyChanged("ThAccount"); }
        }
        public THUnitAccount ThUnitAccount
        {
            get { return _thUnitAccount; }
            set { _thUnitAccount = value; RaisePropertyChanged("ThUnitAccount"); }
        }
        private THAccounts _thAccount;
        private THUnitAccount _thUnitAccount;

        public decimal? CanRefund
        {
            get { return _canRefund; }
            set { _canRefund = value;RaisePropertyChanged("CanRefund"); }
        }

        /// <summary>
        /// Null stays distinct from a refundable amount of zero.
        /// </summary>
        private decimal? _canRefund;


               
    }
}
