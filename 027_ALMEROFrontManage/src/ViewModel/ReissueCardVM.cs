/*
 * Holds the data for a card-reissue form: the member shown, the new card number and a remark, each
 * raising change notifications for binding.
 */
using ALMERO.SvcModel.Member;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.FrontManage.ViewModel
{
    public class ReissueCardVM : BaseViewModel
    {
        public ReissueCardVM()
        {
        }

        private MemberModel _memberItem;

        public MemberModel MemberItem
        {
            // Created on first read so bindings never see null.
            get { return _memberItem ?? (_memberItem = new MemberModel()); }
            set { _memberItem = value; RaisePropertyChanged("MemberItem"); }
        }

        private string _newCardNo;

        public string NewCardNo
        {
            get { return _newCardNo; }
            set { _newCardNo = value; RaisePropertyChanged("NewCardNo"); }
        }

        private string _remark;

        public string Remark
        {
            get { return _remark; }
            set { _remark = value; RaisePropertyChanged("Remark"); }
        }
    }
}
