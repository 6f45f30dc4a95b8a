/*
 * Pairs one TMemberCousume record with a collection of Accounts rows. Both getters create their
 * object on first read whenever the field is null, so a read never returns null. Assigning a value
 * replaces the object and calls RaisePropertyChanged; the lazy creation inside a getter makes no
 * such call.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Member;
using Model.HotelModels;

namespace Model.Member
{
    public class MemberConsumer:ModelsBase
    {
        #region local
        private TMemberCousume _tuMemberCousume;
        private ObservableCollection<Accounts> _thAccountsObc;
        #endregion
        #region local property
        public TMemberCousume TuMemberCousume
        {
            get { return _tuMemberCousume ?? (_tuMemberCousume = new TMemberCousume()); }
            set { _tuMemberCousume = value; RaisePropertyChanged("TuMemberCousume"); }
        }

        public ObservableCollection<Accounts> ThAccountsObc
        {
            get { return _thAccountsObc ?? (_thAccountsObc = new ObservableCollection<Accounts>()); }
            set { _thAccountsObc = value; RaisePropertyChanged("ThAccountsObc"); }
        }

        #endregion
    }
}
