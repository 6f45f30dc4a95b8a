/*
 * Bundles a TUMember and a TUHistoryOrder. Each getter builds a new empty instance when its field
 * is null, even after null was assigned. Only the setters call RaisePropertyChanged.
 */
using MELREVIO.Server.Models.User;
using Model;

namespace Model.Member
{
    public class MemberCust: ModelsBase
    {
        #region local
        private TUMember _tuMember;
        private TUHistoryOrder _tuHistoryOrder;
     
        #endregion
        #region local property
        public TUMember TuMember
        {
            get { return _tuMember ?? (_tuMember = new TUMember()); }
            set { _tuMember = value; RaisePropertyChanged("TuMember"); }
        }
        public TUHistoryOrder TuHistoryOrder
        {
            get { return _tuHistoryOrder ?? (_tuHistoryOrder = new TUHistoryOrder()); }
            set { _tuHistoryOrder = value; RaisePropertyChanged("TuHistoryOrder"); }
        }
        #endregion

    }
}
