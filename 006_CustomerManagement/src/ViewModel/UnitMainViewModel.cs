// 补写：首次提交缺少 UnitMainViewModel，按调用方（040 ReceptionSettingViewModel：按名 "UnitMainViewModel" 取出、页签标题 "协议单位信息维护"、Refresh()）写出，
// 样式仿 IntermediaryViewModel，分页查询用 041 的 UserConnect.SearchUProtocolUnitPageByguestsource（同 019 SelectDWVm）。
// 看不出：单位列表除名称外的筛选条件、维护（增删改）的界面；044 的 GuaUnitManageViewVM 是同一界面的另一版本（基类不同）。
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Unity;
using Model.Common;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 协议单位信息维护：按名称分页列出本店协议单位
    /// </summary>
    public class UnitMainViewModel : BaseViewModel
    {
        IUnityContainer _unity;
        private DataPage<TUProtocolUnit> _page;
        private string unit_name;

        /// <summary>
        /// No query runs on construction; the list stays empty until Refresh is called.
        /// </summary>
        public UnitMainViewModel(IUnityContainer unity)
        {
            this.DisPlayName = "协议单位信息维护";
            _unity = unity;
        }

        /// <summary>
        /// 从第一页重新查询
        /// </summary>
        public void Refresh()
        {
            // Takes no page arguments and always requests Constants.PageIndex, so every call goes
            // back to the first page with the current name filter.
            this.IsBusy = true;
            // The name is passed as is, even when it is null or empty, together with the user's
            // hotel code.
            TUProtocolUnit unit = new TUProtocolUnit() { Name = _unit_name };
            unit.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            DataPage<TUProtocolUnit> page = null;
            new AsyncLoadData().LoadData(() =>
            {
                page = ServiceConnect.UserConnect.SearchUProtocolUnitPageByguestsource(unit, new PageUtil(1) { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
            },
            () =>
            {
                // A null result keeps the previous page on screen; only IsBusy clears.
                if (page != null)
                {
                    Page = page;
                }
                this.IsBusy = false;
            });
        }

        public DataPage<TUProtocolUnit> Page
        {
            // Lazy default so the grid binds to an empty page before the first result.
            get { return _page ?? (_page = new DataPage<TUProtocolUnit>()); }
            set { _page = value; this.RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// 单位名称（查询条件）
        /// </summary>
        public string _unit_name
        {
            get { return unit_name; }
            set { unit_name = value; this.RaisePropertyChanged("_unit_name"); }
        }
    }
}
