// 补写：首次提交缺少会员模块补卡窗口 ReissueCardView 的视图模型 ReissueCardVM，按调用方（ReissueCardView 读写 MemberItem；XAML 无绑定）写出。
// 照 027 ALMERO.FrontManage.ViewModel.ReissueCardVM（餐饮版补卡窗口的同名视图模型）写成本模块的一份（只取窗口用到的 MemberItem）。
using ALMERO.SvcModel.Member;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    public class ReissueCardVM : BaseViewModel
    {
        public ReissueCardVM()
        {
        }

        private MemberModel _memberItem;

        public MemberModel MemberItem
        {
            // The first read creates an empty MemberModel and keeps it, so readers get an object
            // rather than null; if null is assigned, the next read creates a new one.
            get { return _memberItem ?? (_memberItem = new MemberModel()); }
            // PropertyChanged is raised on every assignment, even when the same instance is set
            // again.
            set { _memberItem = value; RaisePropertyChanged("MemberItem"); }
        }
    }
}
