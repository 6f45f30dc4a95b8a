/*
 * Drives a breakfast-voucher management screen: it builds the filter choices, queries vouchers
 * page by page, and fills the bound list and the per-state totals. Refresh runs from the
 * constructor, so the first search fires at construction. BreakfastSearch stores the filter it
 * built in tubreakfast, and ExportData later reuses that filter to pull the full unpaged result.
 * The commands check a voucher's state and type and either print a receipt through FrontRealPrint
 * or flip the voucher's type on the server and re-query. Printing reads the hotel constant "P-ZCJ"
 * twice: Refresh takes IsCanPrint from its FirstValue, and Print takes the receipt remark from its
 * SecondValue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.CommonBusiness.Model;
using Model.UserModels;
using MELREVIO.Server.Models.Utils;
using MELREVIO.CommonBusiness.ServiceConnect;
using MELREVIO.CommonBusiness;
using MELREVIO.Server.Models.User;
using System.Linq;
using ALMERO.Common;
using MELREVIO.CommonWindows;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using System.Printing;
using System.Windows.Xps;
using System.Windows;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.FrontPrint;
using System.Windows.Xps.Packaging;
using MELREVIO.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Text.RegularExpressions;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.Thread;
using MELREVIO.CommonBusiness.ChildWindow;
using MELREVIO.CommonBusiness.PrintDocument;
namespace MELREVIO.CommonBusiness.ViewModel
{
    /// <summary>
    /// 早餐券管理viewmodel
    /// </summary>
    public class BreakfastManagementVM : BaseViewModel
    {
        /// <summary>
        /// Copy of SelectedBreakfastType taken at the start of each search. The
        /// SelectedBreakfastType getter returns it when the bound selection becomes null.
        /// </summary>
        BreakfastType breakfastType;
        /// <summary>
        /// Copy of SelectedTime taken at the start of each search. The SelectedTime getter uses it
        /// as the same kind of fallback.
        /// </summary>
        BreakfastDate breakfastDate;
        /// <summary>
        /// The last filter built by BreakfastSearch. CreateExportDataSoure queries with it and no
        /// paging, so an export holds every row of the most recent search, not only the visible
        /// page.
        /// </summary>
        TUBreakfastVoucher tubreakfast;//生成验证条件

        /// <summary>
        /// Refresh sets the default filters and runs the first search, so the list is already
        /// loading when the view binds.
        /// </summary>
        public BreakfastManagementVM()
        {
            Refresh();
        }

        #region Commond
        private MELREVIO.Shared.BaseModel.RelayCommand _SearchCommand;
        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                // The command is created once and cached. PrintCommand, EditCommand and
                // ExportCommand instead return a new instance on every read.
                return _SearchCommand ?? (_SearchCommand = new MELREVIO.Shared.BaseModel.RelayCommand(param =>
                {
                    _SearchCom(); }));
            }
        }
        private void _SearchCom()
        {
            // The argument `_searchType = true` stores true in the backing field without raising
            // _SearchType's notification and passes true, so the totals are recounted. The search
            // always restarts at the first configured page.
            BreakfastSearch(BusinessConstants.PageIndex, BusinessConstants.PageSize, _searchType = true);
        }
        private MELREVIO.Shared.BaseModel.RelayCommand _RecycleCommand;
        public System.Windows.Input.ICommand RecycleCommand
        {
            get
            {
                return _RecycleCommand ?? (_RecycleCommand = new MELREVIO.Shared.BaseModel.RelayCommand(param =>
                {
                    _RecycleCom();
                }));
            }
        }
        private void _RecycleCom()
        {
            // The dialog is modal, so the re-query only runs after it closes and can show any
            // state changes made in it.
            BreakfastRecycle br = new BreakfastRecycle();
            br.ShowDialog();
            BreakfastSearch(BusinessConstants.PageIndex, BusinessConstants.PageSize, _searchType = true);
        }
        /// <summary>
        /// 打印命令
        /// </summary>
        public RelayCommand<object> PrintCommand
        {
            get
            {

                return new RelayCommand<object>(ExecPrint);
            }
        }
        /// <summary>
        /// 执行打印
        /// </summary>
        private void ExecPrint(object obj)
        {
            // The voucher arrives as the command parameter, normally the row the command is bound
            // on.
            var tubfv = obj as TUBreakfastVoucher;
            // Only a voucher in neither of these two states gets past this check.
            if (tubfv.State == "回收" || tubfv.State == "废弃")
            {
                NotificationShow.ShowWarningBox("只有发放状态早餐券才能打印！");
                return;
            }
            // Type 1 is the electronic kind, matching DataTransformFunc, so only type 0 (paper)
            // continues.
            if (tubfv.Type == 1)
            {
                NotificationShow.ShowWarningBox("纸质券才能打印！");
                return;
            }
            var uorder = new TUOrder()
            {
                OrderNo = tubfv.OrderNo,
                Hotelcode = StockUsers.GetStockUser().HotelCode
            };
            // This lookup only checks that a matching order exists for the current hotel. Print
            // runs the same query again to read the guest and stay details.
            var order = BusinessConnect.SearchUOrder(uorder);
            if (order.Count == 0)
            {
                NotificationShow.ShowWarningBox("在住房间才能打印！");
                return;
            }
            Print(tubfv);
        }
        /// <summary>
        /// 编辑命令
        /// </summary>
        public RelayCommand<object> EditCommand
        {
            get
            {

                return new RelayCommand<object>(ExecEdit);
            }
        }
        private void ExecEdit(object obj)
        {
            var tubfv = obj as TUBreakfastVoucher;
            // Toggles between the two types: 1 becomes 0, and any other value, including 0,
            // becomes 1.
            if (tubfv.Type == 1)
            {
                tubfv.Type = 0;
            }
            else
            {
                tubfv.Type = 1;
            }

            BusinessConnect.UpdateBreakfastVoucher(tubfv);//更改类型

            // Re-queries at the current page index taken from the last result, so the user stays
            // on the same page and the totals are recounted.
            BreakfastSearch(Page.PageUtil.PageIndex, BusinessConstants.PageSize, true);
        }

        /// <summary>
        /// 导出命令
        /// </summary>
        public RelayCommand<object> ExportCommand
        {
            get
            {

                return new RelayCommand<object>(ExecExport);
            }
        }
        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 将早餐券导出为Excel
        /// </summary>
        private void ExportData()
        {
            ExportToExcelByNPOI<TUBreakfastVoucher, List<TUBreakfastVoucher>> export = new ExportToExcelByNPOI<TUBreakfastVoucher, List<TUBreakfastVoucher>>();
            // Nothing is queried or written unless SetSavePath returns true.
            if (export.SetSavePath("早餐券查询"))
            {
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                // GenerateExcel receives DataTransformFunc, which is applied per name and value
                // pair so cell values can be replaced before writing.
                export.GenerateExcel(DataTransformFunc);
            }
            
            

        }
        /// <summary>
        /// 导出时修改数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            object ret = null;
            // Only the "_type" value is rewritten; every other value passes through unchanged.
            if (name == "_type")
            {
                // Example: a boxed 1 becomes the electronic label, 0 becomes the paper label, and
                // 5 becomes the text "5". The cast assumes the boxed value is an int.
                if ((int)value == 1)
                {
                    ret = "电子券";
                }
                else if ((int)value == 0)
                {
                    ret = "纸质券";
                }
                else
                {
                    ret = Convert.ToString(value);
                }
            }
            else
            {
                ret = value;
            }
            return ret;
        }

        /// <summary>
        /// 重命名表头信息
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys are TUBreakfastVoucher member names and values are the column headers written
            // to the sheet. Only the members listed here get a header.
            return new Dictionary<string, string>() 
            { 
                { "Valid_date","有效日期"},               
                { "RoomNo","房号"},
                { "RoomPrice","房价"},
                { "StandardName","入住标准"},
                { "State","状态"},
                { "Type","类型"},
                { "Num","数量"},
                { "Price","价格"},
                { "SumMoney","金额"},
                { "CreateTime","发放时间"},
                { "CreaterName","发放人"},
                { "Remark","备注"}
            };
        }
        /// <summary>
        /// 生成将要导出的数据源
        /// </summary>
        /// <returns></returns>
        private List<TUBreakfastVoucher> CreateExportDataSoure()
        {
            List<TUBreakfastVoucher> ret = new List<TUBreakfastVoucher>();
            // A null PageUtil asks for the whole result set. BreakfastSearch uses the same call
            // for its totals.
            DataPage<TUBreakfastVoucher> data = BusinessConnect.SearchBreakfastVoucherPage(tubreakfast, null);

            for (int i = 0; i < data.List.Count(); i++)
            {
                // The new instance is replaced at once, so the list holds the same objects as
                // data.List, not copies.
                TUBreakfastVoucher s = new TUBreakfastVoucher();
                s = data.List[i];
                ret.Add(s);
            }
            return ret;
        }
        #endregion
        /// <summary>
        /// 搜索早餐券
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        public void BreakfastSearch(int pageindex, int pagesize, bool NeedRefreshCount)
        {
            // Clears the collection currently bound to the view, so stale rows vanish before the
            // new query replaces BreakfastList.
            BreakfastList.Clear();
            // IsBusy is set before the work starts. The second delegate given to LoadData resets
            // it.
            IsBusy = true;
            AsyncLoadData loadingTask = new AsyncLoadData();
            loadingTask.LoadData(delegate
            {
                // The selections are copied into the fallback fields that the
                // SelectedBreakfastType and SelectedTime getters use when their bound value is
                // null.
                breakfastType = SelectedBreakfastType;
                breakfastDate = SelectedTime;

                // Default range is today at midnight up to tomorrow at midnight. Any range choice
                // that matches no branch below keeps this range.
                DateTime? date1 = DateTime.Now.Date;
                DateTime? date2 = date1.Value.AddDays(1);

                //所有
                if (SelectedTime.Date == BusinessConstants.Alldate)
                {
                    // Null bounds leave the valid-date range out of the filter.
                    date1 = null;
                    date2 = null;
                }//昨天
                else if (SelectedTime.Date == BusinessConstants.date2)
                {
                    // Both bounds move back one day, giving a single full day.
                    date1 = date1.Value.AddDays(-1);
                    date2 = date2.Value.AddDays(-1);
                }//本周
                else if (SelectedTime.Date == BusinessConstants.date3)
                {

                    date1 = GetThisWeekStartTime();
                    // From this week's Monday at midnight up to the next Monday. Example: on a
                    // Wednesday the range starts two days back and ends five days ahead.
                    date2 = GetThisWeekStartTime().AddDays(7);
                }//上周
                else if (SelectedTime.Date == BusinessConstants.date4)
                {
                    // The seven days ending at this week's Monday at midnight.
                    date1 = GetThisWeekStartTime().AddDays(-7);
                    date2 = GetThisWeekStartTime();
                }
                else if (SelectedTime.Date == BusinessConstants.date5)
                {
                    // Takes the user-entered bounds as they are. Either one may be null.
                    date1 = BeginTime;
                    date2 = EndTime;
                }

                // date1 becomes the lower bound (Validdate1) and date2 the upper bound
                // (Valid_date).
                var hftu = new TUBreakfastVoucher()
                {

                    RoomNo = Roomno,
                    Validdate1 = date1,
                    Valid_date = date2
                };
                // The QBU entry, first in the type list, adds no state filter. Any other entry
                // filters on its BreakType.
                if (SelectedBreakfastType.BreakType != BusinessConstants.QBU)
                {
                    hftu.State = SelectedBreakfastType.BreakType;
                }
                hftu.HotelCode = StockUsers.GetStockUser().HotelCode;

                // Saved here so an export uses exactly this filter.
                tubreakfast = hftu;

                // Only the requested page is fetched for display. Page also keeps the PageUtil
                // that ExecEdit reads to re-query the same page.
                Page = BusinessConnect.SearchBreakfastVoucherPage(hftu,
                    new PageUtil() { PageIndex = pageindex, Pagesize = pagesize });
                BreakfastList = Page.List;
                // Totals cover the whole filtered result, not just the current page, so they need
                // a second, unpaged query.
                if (NeedRefreshCount)
                {
                    DataPage<TUBreakfastVoucher> alldata = BusinessConnect.SearchBreakfastVoucherPage(hftu, null);
                    int? grantCount = 0; int? recycleCount = 0; int? discardCount = 0;                    
                    List<TUBreakfastVoucher> dada = alldata.List.ToList();
                    // Each total adds up Num over all matching rows, not a count of rows. Example:
                    // two granted vouchers with Num 2 and 3 give GrantCount 5.
                    dada.ToList().Where(p => p.State == BusinessConstants.FFANG).ToList().ForEach(x => { grantCount += x.Num; });//发放
                    this.GrantCount = grantCount.Value;
                    dada.ToList().Where(p => p.State == BusinessConstants.HSHOU).ToList().ForEach(x => { recycleCount += x.Num; });//回收
                    this.RecycleCount = recycleCount.Value;
                    dada.ToList().Where(p => p.State == BusinessConstants.FEIQI).ToList().ForEach(cc => { discardCount += cc.Num; });//废弃
                    this.DiscardCount = discardCount.Value;
                    
                }
            },
            delegate
            {
                IsBusy = false;
            });
        }
        /// <summary>
        /// 获取本周第一天 周一
        /// </summary>
        /// <returns></returns>
        private DateTime GetThisWeekStartTime()
        {
            DateTime dt = DateTime.Now.Date.Date;
            // DayOfWeek runs from Sunday = 0 to Saturday = 6.
            int ints = (int)dt.DayOfWeek;//$week is today;
            if (ints == 0)
            {
                ints = 7;       //because of Sunday is 0.but we want to let Sunday as the last day of week.
            }
            // Example: Wednesday is 3, so Monday is today plus (1 - 3), two days back. On Sunday,
            // 0 is turned into 7, giving six days back, so Sunday counts as the last day of the
            // week. Only Monday is returned.
            DateTime monday = dt.AddDays(1 - ints);//we can get monday
            DateTime sunday = dt.AddDays(7 - ints);//we can get sunday
            return monday;
        }

        /// <summary>
        /// 页面初始话
        /// </summary>
        public void Refresh()
        {
            #region 查询条件
            // The lists are rebuilt from scratch, so calling Refresh again does not add duplicate
            // entries.
            BreakfastTypeList.Clear();
            BreakfastTypeList.Add(new BreakfastType() { BreakType = BusinessConstants.QBU });
            BreakfastTypeList.Add(new BreakfastType() { BreakType = BusinessConstants.FFANG });
            BreakfastTypeList.Add(new BreakfastType() { BreakType = BusinessConstants.HSHOU });
            BreakfastTypeList.Add(new BreakfastType() { BreakType = BusinessConstants.FEIQI });
            // The default type filter is the FFANG entry, the same state that GrantCount sums.
            SelectedBreakfastType = BreakfastTypeList.FirstOrDefault(x => x.BreakType == BusinessConstants.FFANG);

            Time.Clear();
            Time.Add(new BreakfastDate() { Date = BusinessConstants.Alldate });
            Time.Add(new BreakfastDate() { Date = BusinessConstants.date1 });
            Time.Add(new BreakfastDate() { Date = BusinessConstants.date2 });
            Time.Add(new BreakfastDate() { Date = BusinessConstants.date3 });
            Time.Add(new BreakfastDate() { Date = BusinessConstants.date4 });
            Time.Add(new BreakfastDate() { Date = BusinessConstants.date5 });
            // The default range is date1, which matches none of the branches in BreakfastSearch
            // and so uses today's range.
            SelectedTime = Time.FirstOrDefault(x => x.Date == BusinessConstants.date1);
            #endregion

            // FirstValue "1" of this hotel constant enables printing, and any other value disables
            // it. If the constant is missing, IsCanPrint keeps its current value, which starts as
            // false.
            var optionVersion = BusinessConnect.SearchHSysConstant(new THSysConstant() { Code = "P-ZCJ", HotelCode = StockUsers.GetStockUser().HotelCode }).FirstOrDefault();
            if (optionVersion != null)
            {
                if (optionVersion.FirstValue == "1")
                {
                    IsCanPrint = true;
                }
                else
                {
                    IsCanPrint = false;
                }
            }

            IsShowDateTime = System.Windows.Visibility.Collapsed;
            // Runs with the defaults chosen above and recounts the totals.
            this.BreakfastSearch(BusinessConstants.PageIndex, BusinessConstants.PageSize, true);

        }
        private Visibility _recycleVisibility = Visibility.Collapsed;
        /// <summary>
        /// 是否开启回收功能
        /// </summary>
        public Visibility RecycleVisibility
        {
            // The getter rereads the local setting on every read and overwrites the backing field,
            // so a value stored through the setter only lasts until the next read. Only "1" makes
            // the recycle control visible.
            get
            {
                //下面这句是判断是否开启回收功能

                if (PrintSetConfig.GetLocalSettingBreakfastIsActived() == "1")
                {
                    _recycleVisibility = Visibility.Visible;
                }
                else
                {
                    _recycleVisibility = Visibility.Collapsed;
                }
                return _recycleVisibility;
            }
            set
            {
                _recycleVisibility = value;
                RaisePropertyChanged("RecycleVisibility");
            }

        }

        /// <summary>
        /// 打印小票
        /// </summary>
        private void Print(TUBreakfastVoucher tubfv)
        {
            BreakFastPrintMode printMode = new BreakFastPrintMode();
            // The valid date is taken from a fresh read of the voucher by its number, not from the
            // row the user passed in. If that read finds nothing, UserDate stays unset.
            if (tubfv.BreakfastNo != null)
            {
                var tubreakfast = BusinessConnect.SearchBreakfastVoucher(new TUBreakfastVoucher() { BreakfastNo = tubfv.BreakfastNo, HotelCode = StockUsers.GetStockUser().HotelCode }).FirstOrDefault();
                if (tubreakfast != null)
                {
                    printMode.UserDate = tubreakfast.Valid_date;
                }
            }
            var uorder = BusinessConnect.SearchUOrder(new TUOrder()
            {
                OrderNo = tubfv.OrderNo,
                Hotelcode = StockUsers.GetStockUser().HotelCode
            }).FirstOrDefault();
            // Guest name, room and stay times come from the matching order. If there is none,
            // those fields stay unset.
            if (uorder != null)
            {
                printMode.GuestName = uorder.Name;
                printMode.RoomNo = uorder.RoomNo;
                printMode.InTime = uorder.CheckInTime;
                printMode.OutTime = uorder.DueCheckOutTime;
            }

            printMode.SiteName = User.GetSiteCode().SiteName;
            var constant = BusinessConnect.SearchHSysConstant(new THSysConstant() { Code = "P-ZCJ", HotelCode = StockUsers.GetStockUser().HotelCode }).FirstOrDefault();
            if (constant != null)
            {
                // SecondValue of the same constant that gates printing supplies the receipt
                // remark.
                printMode.Remark = constant.SecondValue;
            }
            printMode.Creater = StockUsers.GetStockUser().Name;
            // Set again further down in a fixed format, and that later value is the one printed.
            printMode.PrintTime = DateTime.Now.ToString();


            printMode.DocName = "BreakFastDoc";
            printMode.SiteName = User.GetSiteCode().SiteName;
            printMode.NumberCopies = PrintSetConfig.GetOrderCopies();

            // The checks run in order "76", then "58", then "A4", and the first substring found
            // wins. Example: "76mm" gives 1, "A4 paper" gives 2. If none matches, PrintFormat
            // keeps its default.
            if (PrintSetConfig.GetOrderPrintFormat().Contains("76"))
            {
                printMode.PrintFormat = 1;
            }
            else if (PrintSetConfig.GetOrderPrintFormat().Contains("58"))
            {
                printMode.PrintFormat = 0;
            }
            else if (PrintSetConfig.GetOrderPrintFormat().Contains("A4"))
            {
                printMode.PrintFormat = 2;
            }
            printMode.DataID = new List<String>() { tubfv.BreakfastNo };
            printMode.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Removes every run of characters that are not uppercase A to Z. Example: "ZC0012"
            // gives "ZC".
            printMode.PrintBillType = Regex.Replace(tubfv.BreakfastNo, "[^A-Z]+", "");
            try
            {
                //打印
                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetOrderPrint()))
                {
                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                    return;
                }
                FrontRealPrint.FrontPrint<BreakFastPrintMode>(printMode, "BreakfastRenderer");

            }
            catch (Exception ex)
            {
                // Any exception from the print call is shown as a warning rather than thrown out
                // of the command.
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox(ex.Message);
            }
        }

        #region
        /// <summary>
        /// 要显示的条件
        /// </summary>
        public BreakfastType SelectedBreakfastType
        {
            get
            {
                // A null selection, for example after the list is rebuilt, falls back to the value
                // captured at the last search.
                if (_selectedBreakfastType == null)
                {
                    _selectedBreakfastType = breakfastType;
                }
                return _selectedBreakfastType;
            }
            set
            {
                _selectedBreakfastType = value;

                RaisePropertyChanged("SelectedBreakfastType");
            }
        }
        private BreakfastType _selectedBreakfastType;
        public ObservableCollection<BreakfastType> BreakfastTypeList
        {
            get { return _breakfastTypeList ?? (_breakfastTypeList = new ObservableCollection<BreakfastType>()); }
            set
            {
                _breakfastTypeList = value;
                RaisePropertyChanged("BreakfastTypeList");
            }
        }

        private ObservableCollection<BreakfastType> _breakfastTypeList;

        public BreakfastDate SelectedTime
        {
            get
            {
                // Same fallback as SelectedBreakfastType, using the range captured at the last
                // search.
                if (_selectedTime == null)
                {
                    _selectedTime = breakfastDate;
                }
                return _selectedTime;
            }
            set
            {
                _selectedTime = value;

                RaisePropertyChanged("SelectedTime");
            }
        }
        private BreakfastDate _selectedTime;
        public ObservableCollection<BreakfastDate> Time
        {
            get { return _time ?? (_time = new ObservableCollection<BreakfastDate>()); }
            set
            {
                _time = value;
                RaisePropertyChanged("Time");
            }
        }

        private ObservableCollection<BreakfastDate> _time;

        public string IsRemark
        {
            get { return _isremark; }
            set { _isremark = value; RaisePropertyChanged("IsRemark"); }
        }

        private string _isremark = "更多>>";

        /// <summary>
        /// 早餐券类型
        /// </summary>
        public bool IsBreakfast
        {
            get { return _isBreakfast; }
            set { _isBreakfast = value; RaisePropertyChanged("IsBreakfast"); }
        }

        private bool _isBreakfast;
        /// <summary>
        /// 取消日期的逻辑
        /// </summary>
        public DateTime? BeginTime
        {
            // Only read by BreakfastSearch when the date5 range is selected.
            get { return _beginTime; }
            set
            {
                _beginTime = value; RaisePropertyChanged("BeginTime");

            }
        }
        private DateTime? _beginTime;
        public DateTime? EndTime
        {
            // Upper bound used together with BeginTime for the date5 range.
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }
        private DateTime? _endTime;

        /// <summary>
        /// 房号
        /// </summary>
        public string Roomno
        {
            get
            {
                // Passed unchanged as the RoomNo filter on every search.
                return _roomno;
            }

            set
            {
                _roomno = value; RaisePropertyChanged("Roomno");
            }
        }
        private string _roomno;

        #region 对话框


        /// <summary>
        /// 用于给控件数据异步绑定时候用，正在加载数据时候为True,一旦加载数据完成，则为
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notification fires only when the value actually changes, so repeated sets do not
                // trigger redundant UI updates.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        private bool _IsBusy = false;
        #endregion

        #region 查询结果ObservableCollection
        /// <summary>
        /// BreakfastSearch clears this collection and then replaces it with the page's list. A view
        /// bound to it gets a new collection after each search.
        /// </summary>
        public ObservableCollection<TUBreakfastVoucher> BreakfastList
        {
            get
            {
                if (_breakfastList == null)
                {
                    _breakfastList = new ObservableCollection<TUBreakfastVoucher>();
                }
                return _breakfastList;
            }

            set
            {
                _breakfastList = value;
                RaisePropertyChanged("BreakfastList");
            }
        }
        private ObservableCollection<TUBreakfastVoucher> _breakfastList;
        #endregion

        #region 结果显示
        /// <summary>
        /// 发放
        /// </summary>
        public int GrantCount
        {
            // Sum of Num over rows in the FFANG state. It is only recalculated when a search asks
            // for counts.
            get
            {
                return _grantCount;
            }

            set
            {
                _grantCount = value;
                RaisePropertyChanged("GrantCount");
            }
        }
        private int _grantCount = 0;


        /// <summary>
        /// 回收
        /// </summary>
        public int RecycleCount
        {
            // Sum of Num over rows in the HSHOU state, updated alongside GrantCount.
            get
            {
                return _recycleCount;
            }

            set
            {
                _recycleCount = value;
                RaisePropertyChanged("RecycleCount");
            }
        }
        private int _recycleCount = 0;

        /// <summary>
        /// 废弃
        /// </summary>
        public int DiscardCount
        {
            // Sum of Num over rows in the FEIQI state, updated alongside GrantCount.
            get
            {
                return _discardCount;
            }

            set
            {
                _discardCount = value;
                RaisePropertyChanged("DiscardCount");
            }
        }
        private int _discardCount = 0;
        #endregion

        /// <summary>
        /// The property and its change notification both use the name "_SearchType". _SearchCom
        /// writes the backing field directly, which bypasses this setter.
        /// </summary>
        public bool _SearchType
        {
            get
            {
                return _searchType;
            }

            set
            {
                _searchType = value; RaisePropertyChanged("_SearchType");
            }
        }
        private bool _searchType = false;

        /// <summary>
        /// Set only by Refresh, from the hotel constant "P-ZCJ".
        /// </summary>
        public bool IsCanPrint
        {
            get
            {
                return isCanPrint;
            }

            set
            {
                isCanPrint = value; RaisePropertyChanged("IsCanPrint");
            }
        }
        private bool isCanPrint = false;

        public DataPage<TUBreakfastVoucher> Page
        {
            // Never returns null. Before the first search it is an empty DataPage.
            get
            {
                return _page ?? (_page = new DataPage<TUBreakfastVoucher>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private DataPage<TUBreakfastVoucher> _page;
        #endregion


        /// <summary>
        /// Refresh collapses this, and nothing in this class shows it again.
        /// </summary>
        public Visibility IsShowDateTime
        {
            get
            {
                return _IsShowDateTime;

            }

            set
            {
                _IsShowDateTime = value; RaisePropertyChanged("IsShowDateTime");
            }
        }
        private Visibility _IsShowDateTime;
    }
}
