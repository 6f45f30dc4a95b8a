// 补写：首次提交缺少桌台管理视图模型 TableManageVm，按调用方（View/TableManageView.xaml.cs）写出：
// AddTableAreaModel（交给添加/批量添加窗口预选区域）、Refresh()、SelectBusinessSiteInfo 与 SelectBusinessSite()（切换业态）、
// SelectTableAreaModel 与 SelectBusinessByTableArea()（切换区域）。业态与区域的取法照同模块的 AreaManageViewVM（“全部”业态取用户各业态），
// 桌台取法照 ImportTableViewVM/AddAreaManageVM 的 SearchTableForList；列表属性名（TableList、TableAreaList 等）为补写所取，原名无从得知。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;

namespace ALMERO.SysConfig.ViewModel
{
    /// <summary>
    /// 桌台管理
    /// </summary>
    public class TableManageVm : BaseViewModel
    {
        #region 属性

        /// <summary>
        /// Each list getter creates an empty collection on first read, so bindings never see null.
        /// The setters replace the whole collection and raise change notification, which is how
        /// every reload reaches the grid.
        /// </summary>
        private ObservableCollection<TableModel> _tableList;
        /// <summary>
        /// 桌台信息
        /// </summary>
        public ObservableCollection<TableModel> TableList
        {
            get { return _tableList ?? (_tableList = new ObservableCollection<TableModel>()); }
            set
            {
                _tableList = value;
                base.RaisePropertyChanged("TableList");
            }
        }

        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 所属业态列表
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                base.RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 当前选中业态
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // A null selection is replaced by an empty YUSubjectionBusiness on read, so the
            // methods below can read SiteCode without a null reference.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                base.RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        private ObservableCollection<TableAreaModel> _tableAreaList;
        /// <summary>
        /// 区域列表
        /// </summary>
        public ObservableCollection<TableAreaModel> TableAreaList
        {
            get { return _tableAreaList ?? (_tableAreaList = new ObservableCollection<TableAreaModel>()); }
            set
            {
                _tableAreaList = value;
                base.RaisePropertyChanged("TableAreaList");
            }
        }

        private TableAreaModel _selectTableAreaModel;
        /// <summary>
        /// 当前选中区域
        /// </summary>
        public TableAreaModel SelectTableAreaModel
        {
            get { return _selectTableAreaModel ?? (_selectTableAreaModel = new TableAreaModel()); }
            set
            {
                _selectTableAreaModel = value;
                base.RaisePropertyChanged("SelectTableAreaModel");
            }
        }

        /// <summary>
        /// Unlike the other properties, this one has no lazy default: null here means no area is
        /// preselected.
        /// </summary>
        private TableAreaModel _addTableAreaModel;
        /// <summary>
        /// 添加桌台时预选的区域（选“全部”时为空）
        /// </summary>
        public TableAreaModel AddTableAreaModel
        {
            get { return _addTableAreaModel; }
            set
            {
                _addTableAreaModel = value;
                base.RaisePropertyChanged("AddTableAreaModel");
            }
        }

        /// <summary>
        /// Read-only and filled only by init. When "全部" is selected, it both builds the area query
        /// and filters the table results.
        /// </summary>
        private List<string> _siteCodeList;
        /// <summary>
        /// 用户各业态的营业点编码，“全部”时按它过滤
        /// </summary>
        public List<string> SiteCodeList
        {
            get { return _siteCodeList ?? (_siteCodeList = new List<string>()); }
        }

        #endregion

        /// <summary>
        /// init must run first: SelectBusinessSite needs the site list, SiteCodeList and the "全部"
        /// selection that init sets up.
        /// </summary>
        public TableManageVm()
        {
            init();
            SelectBusinessSite();
        }

        /// <summary>
        /// 初始化业态信息
        /// </summary>
        private void init()
        {
            // The user's UserId is passed in BusinessCode and the HotelCode scopes the query to
            // the current hotel.
            BusinessSiteInfoList = UserConnect.SearchYUSubjectionBusinessForList(
                new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)EnumBusinessType.YD,
                    HotelCode = User.GetUser().HotelCode
                });
            // The codes are collected before the "全部" placeholder is inserted, so its null
            // SiteCode never enters SiteCodeList.
            BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
            // A null SiteCode is the marker the other methods use to recognise "全部"; the
            // placeholder goes into the collection the service returned.
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness
            {
                SiteName = "全部",
                SiteCode = null
            });
            // The placeholder was just inserted at index 0, so the list is non-empty here and the
            // starting selection is always "全部".
            SelectBusinessSiteInfo = BusinessSiteInfoList.First();
        }

        /// <summary>
        /// 切换业态：重取该业态的区域，区域回到“全部”，再刷新桌台
        /// </summary>
        public void SelectBusinessSite()
        {
            // Builds a quoted, comma-separated code list. For example, sites A01 and B02 under
            // "全部" give 'A01','B02', and a single site A01 gives 'A01'. If SiteCodeList is empty,
            // the result is ''.
            var siteCode = SelectBusinessSiteInfo.SiteCode == null
                ? "'" + string.Join("','", SiteCodeList) + "'"
                : "'" + SelectBusinessSiteInfo.SiteCode + "'";
            TableAreaList = SysConnect.SearchTableAreaForList(new TableAreaModel { IsDelete = 0, HotelCode = User.GetUser().HotelCode, WhereSietCode = siteCode });
            // The area placeholder follows the same rule as the site one: a null AreaCode stands
            // for all areas.
            TableAreaList.Insert(0, new TableAreaModel
            {
                AreaName = "全部",
                AreaCode = null
            });
            // Switching site always resets the area to "全部" and clears the preselected area before
            // the tables reload, so no area from the previous site survives.
            SelectTableAreaModel = TableAreaList.First();
            AddTableAreaModel = null;
            Refresh();
        }

        /// <summary>
        /// 切换区域：选中的区域作添加时的预选区域，再刷新桌台
        /// </summary>
        public void SelectBusinessByTableArea()
        {
            // The "全部" placeholder (null AreaCode) yields no preselection; any real area is handed
            // to the add dialogs as it is.
            AddTableAreaModel = SelectTableAreaModel.AreaCode == null ? null : SelectTableAreaModel;
            Refresh();
        }

        /// <summary>
        /// 刷新桌台
        /// </summary>
        public void Refresh()
        {
            // With "全部" chosen, SiteCode and TableAreaCode are sent as null.
            var result = SysConnect.SearchTableForList(new TableModel
            {
                IsDelete = 0,
                HotelCode = User.GetUser().HotelCode,
                SiteCode = SelectBusinessSiteInfo.SiteCode,
                TableAreaCode = SelectTableAreaModel.AreaCode
            });
            // A specific site keeps every returned row. Under "全部", only tables whose SiteCode is
            // one of the user's sites are kept; for example, with SiteCodeList {A01, B02}, a table
            // of C03 is dropped.
            TableList = result.Where(x => SelectBusinessSiteInfo.SiteCode != null || SiteCodeList.Contains(x.SiteCode)).ToObservableCollection();
        }
    }
}
