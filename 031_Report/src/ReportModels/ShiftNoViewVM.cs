/*
 * View model for a paged list of shifts, filtered by shift number, employee name, end date and
 * store. The constructor loads the stores the current user may operate, records their codes, puts
 * an all-stores entry with a null code at the top, selects it, and runs the first query. Refresh
 * builds a YUShift filter, with the store condition from StrSiteCode, and hands it to
 * AsyncLoadData. The result replaces Page and YUShiftList, and IsBusy is cleared in the completion
 * callback. SearchComm reruns the query from Constants.PageIndex.
 */
namespace Report.ReportModels
{
    using ALMERO.Common;
    using ALMERO.SvcModel.PageSplit;
    using ALMERO.SvcModel.User;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using MELREVIO.Shared.BaseModel;
    using ALMERO.Services;
    using MELREVIO.Shared.Thread;
    using System;

    /// <summary>
    /// 店内班次视图模型
    /// </summary>
    public class ShiftNoViewVM : BaseViewModel
    {
        /// <summary>
        /// Refresh first clears this collection, then replaces it as a whole with Page.List.
        /// </summary>
        private ObservableCollection<YUShift> _YUShiftList = new ObservableCollection<YUShift>();
        /// <summary>
        /// Starts as an empty object, not null, so bindings have something to read before the user
        /// picks a row.
        /// </summary>
        private YUShift _SelectedShiftItem = new YUShift();//选中的对象
        // 展示类型标志
        private bool _isShift;//为true时展示所有班次
        private RelayCommand _SearchComm;//查询命令

        private bool _IsBusy;
        private DateTime? _EndTime;
        private DataPage<YUShift> _page;
        private string _searchShiftNo;//查询班次号
        private string _shiftName;//查询班次员工姓名
        private string _SelectShiftNo;//班次号
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;//门店集合
        private YUSubjectionBusiness _selectBusinessSiteInfo;//当前选中门店
        private List<string> _siteCodeList;//门店编码集合

        /// <summary>
        /// The steps run in a set order. Store codes are copied into SiteCodeList before the
        /// all-stores entry is inserted, so its null code never reaches the store filter. _isShift
        /// is set before Refresh(1), so the first query already uses it.
        /// </summary>
        public ShiftNoViewVM(bool isShift)
        {
            //初始化当前用户可操作的门店
            BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
            {
                BusinessCode = User.GetUser().UserId,
                BusinessType = (short)1,
                HotelCode = User.GetUser().HotelCode,
                State = 1
            });
            // If the service returns null, the BusinessSiteInfoList getter replaces it with an
            // empty collection, and this loop adds nothing.
            BusinessSiteInfoList.ToList().ForEach(x =>
            {
                SiteCodeList.Add(x.SiteCode);
            });
            // After this insert, FirstOrDefault selects the all-stores entry, and its null
            // SiteCode makes StrSiteCode include every recorded store.
            BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            SelectBusinessSiteInfo = BusinessSiteInfoList.FirstOrDefault();
            // The default end date is today at midnight.
            EndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            _isShift = isShift;
            Refresh(1);
        }

        /// <summary>
        /// 查询刷新
        /// </summary>
        public void Refresh(int pageIndex)
        {
            YUShiftList.Clear();
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // By default the filter sets IsShift to 1. The branch below replaces it with null
                // when all shift types are wanted.
                var model = new YUShift
                {
                    ShiftNo = SearchShiftNo,
                    IsShift = (short)1,
                    EndTime = EndTime,
                    UserName = ShiftName,//查询姓名
                    WhereSiteCode = StrSiteCode()//包含可操作门店
                };
                //IsShift为null时不按班次类型过滤
                if (_isShift)
                {
                    model.IsShift = null;
                }
                // Page holds the returned page of at most Constants.PageSize rows, and its List
                // becomes the bound collection.
                Page = ServiceConnect.FrontConnect.SearchShiftForList(model, new PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                YUShiftList = Page.List;

            }, () => { IsBusy = false; });
        }

        /// <summary>
        /// 处理门店查询条件
        /// </summary>
        /// <returns></returns>
        private string StrSiteCode()
        {
            // Builds a quoted, comma-separated list for the store condition. With codes A and B'1
            // and all stores selected, the result is 'A','B''1'. With no recorded codes it is ''.
            string result = "";
            //为空时给所有门店时
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                result = "'" + string.Join("','", SiteCodeList.Select(EscapeQuote)) + "'";
            }
            else
            {
                result = "'" + EscapeQuote(SelectBusinessSiteInfo.SiteCode) + "'";
            }
            return result;
        }

        /// <summary>
        /// 转义门店编码中的单引号
        /// </summary>
        private static string EscapeQuote(string code)
        {
            // A null code becomes an empty string. Each single quote is doubled so it stays inside
            // the quoted value.
            return (code ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 查询班次命令
        /// </summary>
        public ICommand SearchComm
        {
            // The command is created once, on first read, and it ignores its parameter.
            get { return _SearchComm ?? (_SearchComm = new RelayCommand(param => SelectMethod())); }
        }

        /// <summary>
        /// 查询班次
        /// </summary>
        private void SelectMethod()
        {
            // A new search always starts again from Constants.PageIndex, not from the page
            // currently shown.
            Refresh(Constants.PageIndex);
        }

        /// <summary>
        /// 班次集合
        /// </summary>
        public ObservableCollection<YUShift> YUShiftList
        {
            get { return _YUShiftList; }
            set
            {
                _YUShiftList = value;
                RaisePropertyChanged("YUShiftList");
            }
        }

        /// <summary>
        /// 选中的班次
        /// </summary>
        public YUShift SelectedShiftItem
        {
            get { return _SelectedShiftItem; }
            set
            {
                _SelectedShiftItem = value;
                RaisePropertyChanged("SelectedShiftItem");
            }
        }

        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises a change only when the value really changes, so setting the same value
                // twice is silent.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        public DataPage<YUShift> Page
        {
            // Before the first load this returns an empty DataPage, so paging bindings never read
            // null.
            get { return _page ?? (_page = new DataPage<YUShift>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 查询班次号
        /// </summary>
        public string SearchShiftNo
        {
            get { return _searchShiftNo; }
            set
            {
                _searchShiftNo = value;
                RaisePropertyChanged("SearchShiftNo");
            }
        }

        /// <summary>
        /// 查询班次员工姓名
        /// </summary>
        public string ShiftName
        {
            get { return _shiftName; }
            set
            {
                _shiftName = value;
                RaisePropertyChanged("ShiftName");
            }
        }

        /// <summary>
        /// 选择班次号
        /// </summary>
        public string SelectShiftNo
        {
            get { return _SelectShiftNo; }
            set
            {
                _SelectShiftNo = value;
                RaisePropertyChanged("SelectShiftNo");
            }
        }

        /// <summary>
        /// 门店选择框集合
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        /// <summary>
        /// 选择的门店场景对象
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Creates an empty object when none is set, so StrSiteCode can read SiteCode without a
            // null check.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// 门店编码集合
        /// </summary>
        public List<string> SiteCodeList
        {
            // The first read assigns through the setter, so it also raises a SiteCodeList change.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }
    }
}
