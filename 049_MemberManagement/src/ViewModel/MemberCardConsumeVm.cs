// 补写：首次提交缺少 MemberCardConsumeVm，按调用方（040 ReceptionSettingViewModel：按名 "MemberCardConsumeVm" 取出、
// 页签标题 "会员卡消费查询"、Refresh()）写出，查询用 041 的 MemberConnect.QueryTuMembeCardConsume。
// 看不出：卡号以外的筛选条件（日期段等）；042 的 CardConsumeVM 是同一界面的另一版本（基类不同）。
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Unity;
using Model.Common;

namespace MemberManagement.ViewModel
{
    /// <summary>
    /// 会员卡消费查询：按卡号分页列出会员卡消费
    /// </summary>
    public class MemberCardConsumeVm : BaseViewModel
    {
        IUnityContainer _unity;
        private DataPage<TMemberCardConsume> _page;
        private string cardno;

        public MemberCardConsumeVm(IUnityContainer unity)
        {
            // Unlike the member list, the constructor does not query; nothing loads until Refresh
            // is called.
            this.DisPlayName = "会员卡消费查询";
            _unity = unity;
        }

        /// <summary>
        /// 从第一页重新查询
        /// </summary>
        public void Refresh()
        {
            this.IsBusy = true;
            // The card number is captured into the filter before the load starts, so typing during
            // a query does not change it.
            TUMember member = new TUMember() { CardNo = _CardNo };
            DataPage<TMemberCardConsume> page = null;
            new AsyncLoadData().LoadData(() =>
            {
                // The page index is always Constants.PageIndex, so each Refresh starts again from
                // that page with the current card number.
                page = ServiceConnect.MemberConnect.QueryTuMembeCardConsume(member, new PageUtil(1) { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
            },
            () =>
            {
                // A null result keeps the current Page; IsBusy is reset whether or not data came
                // back.
                if (page != null)
                {
                    Page = page;
                }
                this.IsBusy = false;
            });
        }

        public DataPage<TMemberCardConsume> Page
        {
            // Returns an empty page on first read, so bindings never see null.
            get { return _page ?? (_page = new DataPage<TMemberCardConsume>()); }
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
