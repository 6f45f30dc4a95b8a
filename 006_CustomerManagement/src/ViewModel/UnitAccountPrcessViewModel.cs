// 补写：首次提交缺少 UnitAccountPrcessViewModel，按调用方（040 ReceptionSettingViewModel：按名 "UnitAccountPrcessViewModel" 取出、
// 页签标题 "单位账务处理"、Refresh(页码, 页大小)）写出，样式仿 IntermediarAccountProcessViewModel，分页查询用 041 的 UserConnect.QueryUnitAttcounPage。
// 看不出：展开单位后的挂账、收款、账套各页（无调用方，未写）；044 的 UnitAccHandleVM 是同一界面的另一版本（基类不同）。
using System.Collections.ObjectModel;
using Common;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.HotelModels;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 单位账务处理：按单位名称分页列出协议单位的挂账账户
    /// </summary>
    public class UnitAccountPrcessViewModel : BaseViewModel
    {
        IUnityContainer _unity;
        private DataPage<UnitAccountModel> _page;
        private string unit_name;
        private ObservableCollection<UnitAccountModel> unitaccountlist;

        /// <summary>
        /// No query runs here; the list stays empty until a caller invokes Refresh.
        /// </summary>
        public UnitAccountPrcessViewModel(IUnityContainer unity)
        {
            this.DisPlayName = "单位账务处理";
            _unity = unity;
        }

        /// <summary>
        /// Same loading pattern as the intermediary list, without a category. It calls
        /// QueryUnitAttcounPage with the unit name and the user's hotel code, both captured before
        /// loading starts.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            // Cleared only in the completion delegate, which runs even when no page came back.
            this.IsBusy = true;
            TUMedi medi = new TUMedi() { MediName = _unit_name };
            medi.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            DataPage<UnitAccountModel> page = null;
            new AsyncLoadData().LoadData(() =>
            {
                page = ServiceConnect.UserConnect.QueryUnitAttcounPage(medi, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            },
            () =>
            {
                // A null result keeps the previous page and rows on screen.
                if (page != null)
                {
                    Page = page;
                    // The rows are replaced as a whole and share one collection with Page.List.
                    _UnitAcccountList = page.List;
                }
                this.IsBusy = false;
            });
        }

        public DataPage<UnitAccountModel> Page
        {
            // Lazy default so the pager binds to an empty page before any query.
            get { return _page ?? (_page = new DataPage<UnitAccountModel>()); }
            set { _page = value; this.RaisePropertyChanged("Page"); }
        }

        public string _unit_name
        {
            get { return unit_name; }
            set { unit_name = value; this.RaisePropertyChanged("_unit_name"); }
        }

        public ObservableCollection<UnitAccountModel> _UnitAcccountList
        {
            get { return unitaccountlist ?? (unitaccountlist = new ObservableCollection<UnitAccountModel>()); }
            set { unitaccountlist = value; this.RaisePropertyChanged("_UnitAcccountList"); }
        }
    }
}
