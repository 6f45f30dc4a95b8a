// 补写：首次提交缺少 IntermediarAccountProcessViewModel，按调用方（IntermediarAccountProcessView 代码后台、040 ReceptionSettingViewModel）写出，
// 样式与各页查询仿 OTAAccountPrcessVm，分页查询用 041 的 UserConnect.QuerUMediAccountPage、HotelConnect.SelectUnitAccountPage。
// 看不出：中介列表除类别、名称外的筛选条件；收款、账套两页是否分页（此处同 OTAAccountPrcessVm，不分页）。
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.ViewModelBase;
using CustomerManagement.Bussiness;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.HotelModels;

namespace CustomerManagement.ViewModel
{
    /// <summary>
    /// 中介账务处理：分页列出中介账户，展开一行后按页签查未结算、已结算（分页）、收款、账套。
    /// </summary>
    public class IntermediarAccountProcessViewModel : BaseViewModel
    {
        IUnityContainer _unity;
        IRegionManager _region;
        /// <summary>
        /// Staff list loaded once in the constructor. Creater and SettleMen values are user IDs,
        /// and the unsettled, settled, gathering and account-book loads look them up here to show
        /// names. A user added after this view model is built is not found, so the raw ID stays on
        /// screen.
        /// </summary>
        private ObservableCollection<THUser> ThUserObc;
        private DataPage<UnitAccountModel> _page;
        /// <summary>
        /// The unsettled and settled tabs keep separate pages, so paging one tab leaves the other's
        /// pager as it was. Both pages belong to whichever row was last expanded, which is
        /// SelectedItemModel.
        /// </summary>
        private DataPage<AClearingModel> _unsettledpage;
        private DataPage<AClearingModel> _settledpage;
        /// <summary>
        /// Cache for the category list. It stays null until the first read of _MediTypeList fills
        /// it.
        /// </summary>
        private System.Collections.Generic.List<TUUnitMediType> _meditypelist;
        private TUUnitMediType _meditypeitem;
        private string unit_name;
        private ObservableCollection<UnitAccountModel> unitaccountlist;
        private UnitAccountModel _selecteditemmodel;

        public IntermediarAccountProcessViewModel(IUnityContainer unity, IRegionManager region)
        {
            // The staff list is fetched synchronously before the first query, so creator names can
            // be looked up as soon as rows are expanded.
            this.DisPlayName = "中介账务处理";
            _unity = unity;
            _region = region;
            ThUserObc = ServiceConnect.WareHouseConnect.SearchHUserAll(new THUser());
            // The first page loads at once with no name filter and no category, because both are
            // still null at this point.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 分页查询中介账户；类别 "MEDI-ALL" 为全部，不按类别筛选
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            // IsBusy is cleared only in the completion delegate. That delegate runs whether or not
            // a page came back.
            this.IsBusy = true;
            // The filter is built before loading starts and holds the name and category as they
            // are now. Edits made to them during the load do not change this query.
            TUMedi medi = new TUMedi() { MediName = _unit_name };
            medi.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            // Example: if no category is selected, or the selected one has Code "MEDI-ALL",
            // TypeCode is empty and no category filter is applied. Any other code, such as a
            // specific type code, filters by that code.
            medi.TypeCode = (_MediTypeItem != null && _MediTypeItem.Code != "MEDI-ALL") ? _MediTypeItem.Code : string.Empty;
            DataPage<UnitAccountModel> page = null;
            // LoadData takes the query as its first delegate and the result handling as its
            // second. The captured local page carries the result from the first to the second.
            new AsyncLoadData().LoadData(() =>
            {
                // The page index and size come from the caller. The constructor passes the
                // Constants defaults; a pager would pass its current page.
                page = ServiceConnect.UserConnect.QuerUMediAccountPage(medi, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            },
            () =>
            {
                // A null result keeps the previous Page and list on screen; only the busy flag
                // changes.
                if (page != null)
                {
                    Page = page;
                    // The grid's list is replaced with the new page's list instead of being
                    // merged, so it shares a collection with Page.List.
                    _UnitAcccountList = page.List;
                }
                this.IsBusy = false;
            });
        }

        /// <summary>
        /// 展开行的页签切换：0 未结算、1 已结算、2 收款、3 账套
        /// </summary>
        public void RefreshItem(UnitAccountModel unit, int index)
        {
            // A null row is ignored, and SelectedItemModel keeps its old value.
            if (unit == null) return;
            // The row is recorded before anything loads, so later paging of the unsettled or
            // settled tab knows which account to query.
            SelectedItemModel = unit;
            // An index outside 0–3 loads nothing but still changes SelectedItemModel. Tabs 0 and 1
            // always reopen at the first page.
            switch (index)
            {
                case 0:
                    RefreshUnSettled(unit, Constants.PageIndex, Constants.Pagesize); return;
                case 1:
                    RefreshSettled(unit, Constants.PageIndex, Constants.Pagesize); return;
                case 2:
                    RefreshGathering(unit); return;
                case 3:
                    RefreshAccount(unit); return;
            }
        }

        /// <summary>
        /// 未结算挂账（IsSettle 0）分页
        /// </summary>
        public void RefreshUnSettled(UnitAccountModel unit, int pageindex, int pagesize)
        {
            // Unlike Refresh, this runs synchronously. The page's list is also stored on the row,
            // so the expanded row and the pager show the same collection.
            UnSettledPage = SelectAccountPage(unit, 0, pageindex, pagesize);
            unit._UnSettledMediAccountList = UnSettledPage.List;
        }

        /// <summary>
        /// 已结算挂账（IsSettle 1）分页
        /// </summary>
        public void RefreshSettled(UnitAccountModel unit, int pageindex, int pagesize)
        {
            // Same as the unsettled load, with IsSettle 1; the row's settled list and SettledPage
            // share one collection.
            SettledPage = SelectAccountPage(unit, 1, pageindex, pagesize);
            unit._SettledMediAccountList = SettledPage.List;
        }

        /// <summary>
        /// 同 OTAAccountPrcessVm.RefreshUnSettled 的条件，按页查询，操作员代码换成姓名
        /// </summary>
        private DataPage<AClearingModel> SelectAccountPage(UnitAccountModel unit, short issettle, int pageindex, int pagesize)
        {
            // Entries are filtered by the intermediary's code in CustomAcc, the settle state
            // chosen by the caller, and the fixed business type YYXM_JS_GZ_ZJ.
            THUnitAccount u = new THUnitAccount() { CustomAcc = unit._medi_code, IsSettle = issettle, BusinessType = Constants.YYXM_JS_GZ_ZJ };
            // The hotel filter is added only when the current user has a hotel code; otherwise
            // entries from every hotel are returned.
            if (!String.IsNullOrEmpty(((THUser)Common.User.GetUser()).HotelCode))
            {
                u.HotelCode = ((THUser)Common.User.GetUser()).HotelCode;
            }
            DataPage<AClearingModel> page = ServiceConnect.HotelConnect.SelectUnitAccountPage(u, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            // Creater is rewritten in place from a user ID to a name. "System" and empty values
            // are left alone. An ID with no matching staff row keeps the ID. Example: "u01"
            // becomes that user's Name when ThUserObc holds a row with UserId "u01".
            foreach (var rows in page.List)
            {
                string creater = rows._UnitAccount.Creater;
                if (!String.IsNullOrEmpty(creater) && creater != "System")
                {
                    // If two staff rows share a UserId, the first one wins.
                    THUser us = ThUserObc.Where(x => x.UserId == creater).FirstOrDefault();
                    if (null != us)
                    {
                        rows._UnitAccount.Creater = us.Name;
                    }
                }
            }
            return page;
        }

        /// <summary>
        /// 收款记录，类型同 OTAAccountPrcessVm.RefreshGathering
        /// </summary>
        public void RefreshGathering(UnitAccountModel unit)
        {
            // The list is cleared first, so switching back to this tab does not append the same
            // receipts again. The query filters by CustomAcc only; business types are filtered in
            // the loop below.
            unit._GatheringAccountList.Clear();
            THUnitAccount u = new THUnitAccount();
            u.CustomAcc = unit._medi_code;
            ObservableCollection<THUnitAccount> HUnitAccountList = ServiceConnect.HotelConnect.SearchHUnitAccount(u);
            foreach (THUnitAccount d in HUnitAccountList)
            {
                // Only receipt-style records are kept: the listed YW-DWJS types, plus any type
                // containing "YW-JS-ZDY". Every other record is skipped.
                if (!(d.BusinessType.Equals("YW-DWJS-SK-XJ") || d.BusinessType.Equals("YW-DWJS-SK-YHK") || d.BusinessType.Equals("YW-DWJS-ZP") ||
                   d.BusinessType.Equals("YW-DWJS-MD") || d.BusinessType.Equals("YW-DWJS-ZFYJ") || d.BusinessType.Equals("YW-DWJS-SK-AliPay") || d.BusinessType.Equals("YW-DWJS-SK-WeChatPay") || d.BusinessType.Contains("YW-JS-ZDY")))
                {
                    continue;
                }
                AClearingModel model = new AClearingModel() { _UnitAccount = d };
                // The label comes from the exact business type. Custom "YW-JS-ZDY" types use their
                // BusinessDetail text. A kept type with no branch here leaves _business_type
                // unset.
                if (d.BusinessType.Equals("YW-DWJS-SK-XJ")) model._business_type = "中介结算-现金";
                else if (d.BusinessType.Equals("YW-DWJS-SK-YHK")) model._business_type = "中介结算-银行卡";
                else if (d.BusinessType.Equals("YW-DWJS-ZP")) model._business_type = "中介结算-支票";
                else if (d.BusinessType.Equals("YW-DWJS-MD")) model._business_type = "中介结算-免单";
                else if (d.BusinessType.Equals("YW-DWJS-ZFYJ")) model._business_type = "单位结算-佣金";
                else if (d.BusinessType.Contains("YW-JS-ZDY")) model._business_type = d.BusinessDetail;
                // Here the ID stays in Creater and the display name goes into CreaterName. For
                // "System" or null, that value is copied into CreaterName as is.
                if (d.Creater == "System" || d.Creater == null)
                {
                    d.CreaterName = d.Creater;
                }
                else
                {
                    // An unknown ID leaves CreaterName as the service returned it.
                    THUser us = ThUserObc.Where(x => x.UserId == d.Creater).FirstOrDefault();
                    if (null != us)
                    {
                        d.CreaterName = us.Name;
                    }
                }
                unit._GatheringAccountList.Add(model);
            }
        }

        /// <summary>
        /// 该中介的账套（CustomeType 0 为中介账套）
        /// </summary>
        public void RefreshAccount(UnitAccountModel unit)
        {
            // Cleared first so that reopening the tab does not duplicate account books.
            unit.AccSetManageList.Clear();
            THAccountBook u = new THAccountBook();
            // The hotel code comes from GetHotel() here, while the other queries read it from
            // GetUser().
            u.HotelCode = Common.User.GetHotel().HotelCode;
            u.ArchivesNo = unit._medi_code;
            u.CustomeType = 0;
            // The second argument is passed as null, and only the List of the result is used.
            ObservableCollection<THAccountBook> dataTable = ServiceConnect.HotelConnect.SearchHAccountBook(u, null).List;
            foreach (var rows in dataTable)
            {
                // Creator handling matches the gathering tab: a known ID becomes a name in
                // CreaterName, and an unknown ID keeps the existing CreaterName.
                if (rows.Creater != "System" && rows.Creater != null)
                {
                    THUser us = ThUserObc.Where(x => x.UserId == rows.Creater).FirstOrDefault();
                    rows.CreaterName = us != null ? us.Name : rows.CreaterName;
                }
                else
                {
                    rows.CreaterName = rows.Creater;
                }
                // SettleMen is overwritten in place, so after this load the record holds the
                // settler's name instead of the ID. Unknown IDs, "System" and null stay as they
                // are.
                if (rows.SettleMen != "System" && rows.SettleMen != null)
                {
                    THUser usr = ThUserObc.Where(x => x.UserId == rows.SettleMen).FirstOrDefault();
                    if (null != usr)
                    {
                        rows.SettleMen = usr.Name;
                    }
                }
                // Each book is wrapped in AClearingModel through _AccountBook, the same row type
                // the other tabs use.
                unit.AccSetManageList.Add(new AClearingModel() { _AccountBook = rows });
            }
        }

        public DataPage<UnitAccountModel> Page
        {
            // Created lazily so bindings never read null before the first query finishes.
            get { return _page ?? (_page = new DataPage<UnitAccountModel>()); }
            set { _page = value; this.RaisePropertyChanged("Page"); }
        }

        public DataPage<AClearingModel> UnSettledPage
        {
            // Same lazy default as Page, so the pager for this tab binds before any row is
            // expanded.
            get { return _unsettledpage ?? (_unsettledpage = new DataPage<AClearingModel>()); }
            set { _unsettledpage = value; this.RaisePropertyChanged("UnSettledPage"); }
        }

        public DataPage<AClearingModel> SettledPage
        {
            get { return _settledpage ?? (_settledpage = new DataPage<AClearingModel>()); }
            set { _settledpage = value; this.RaisePropertyChanged("SettledPage"); }
        }

        /// <summary>
        /// 中介类别
        /// </summary>
        public System.Collections.Generic.List<TUUnitMediType> _MediTypeList
        {
            get
            {
                if (_meditypelist == null)
                {
                    // Fetched synchronously with Type "MEDI" on first read. Assigning null through
                    // the setter makes the next read fetch the list again.
                    _meditypelist = ServiceConnect.UserConnect.SearchUUnitMediType(new TUUnitMediType() { Type = "MEDI" });
                }
                return _meditypelist;
            }
            set { _meditypelist = value; this.RaisePropertyChanged("_MediTypeList"); }
        }

        /// <summary>
        /// Selecting a category does not requery; Refresh reads it when it is next called.
        /// </summary>
        public TUUnitMediType _MediTypeItem
        {
            get { return _meditypeitem; }
            set { _meditypeitem = value; this.RaisePropertyChanged("_MediTypeItem"); }
        }

        /// <summary>
        /// Passed to the query as MediName even when null or empty. It is read only when Refresh
        /// builds its filter.
        /// </summary>
        public string _unit_name
        {
            get { return unit_name; }
            set { unit_name = value; this.RaisePropertyChanged("_unit_name"); }
        }

        public ObservableCollection<UnitAccountModel> _UnitAcccountList
        {
            // Lazy empty collection so the grid has a source before the first page arrives.
            get { return unitaccountlist ?? (unitaccountlist = new ObservableCollection<UnitAccountModel>()); }
            set { unitaccountlist = value; this.RaisePropertyChanged("_UnitAcccountList"); }
        }

        /// <summary>
        /// 当前展开的中介账户，账单翻页时用
        /// </summary>
        public UnitAccountModel SelectedItemModel
        {
            get { return _selecteditemmodel; }
            set { _selecteditemmodel = value; this.RaisePropertyChanged("SelectedItemModel"); }
        }
    }
}
