// 补写：首次提交缺少 MainMemberViewModel，按调用方（040 ReceptionSettingViewModel：按名 "MainMemberViewModel" 取出、页签标题 "会员管理"，
// 不调 Refresh——“自行加载”）写出：构造时按页查会员，用 041 的 UserConnect.QueryUMemberList（同 003 SelectKyViewMode）。
// 看不出：会员维护（增改、挂失、换卡）的界面与筛选条件；042 的 MemberInfoManageVM 是同一界面的另一版本（基类不同）。
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.UserModels;

namespace MemberManagement.ViewModel
{
    /// <summary>
    /// 会员信息维护：按卡号分页列出会员
    /// </summary>
    public class MainMemberViewModel : BaseViewModel
    {
        IUnityContainer _unity;
        private DataPage<MemberAndGuest> _page;
        private string cardno;

        public MainMemberViewModel(IUnityContainer unity)
        {
            this.DisPlayName = "会员管理";
            _unity = unity;
            // The first page loads as soon as the view model is built, before any card number has
            // been entered, so _CardNo is still null for this query.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        public void Refresh(int pageindex, int pagesize)
        {
            // IsBusy is set before the load starts and cleared only in the completion delegate.
            this.IsBusy = true;
            // The filter is captured here, before the load starts, so later edits to _CardNo do
            // not affect this query.
            TUMember member = new TUMember() { CardNo = _CardNo };
            DataPage<MemberAndGuest> page = null;
            // The first delegate runs the service call and stores its result in the captured local
            // page; the second applies that result.
            new AsyncLoadData().LoadData(() =>
            {
                page = ServiceConnect.UserConnect.QueryUMemberList(member, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            },
            () =>
            {
                // A null result keeps the previous Page; IsBusy is cleared either way.
                if (page != null)
                {
                    Page = page;
                }
                this.IsBusy = false;
            });
        }

        public DataPage<MemberAndGuest> Page
        {
            // Lazily creates an empty page, so a binding reads an empty list rather than null
            // before the first result arrives.
            get { return _page ?? (_page = new DataPage<MemberAndGuest>()); }
            set { _page = value; this.RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// 卡号（查询条件）
        /// </summary>
        public string _CardNo
        {
            get { return cardno; }
            set { cardno = value; this.RaisePropertyChanged("_CardNo"); }
        }
    }
}
