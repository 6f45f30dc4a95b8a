/*
 * Backs a hotel breakfast-voucher screen. It holds the filter choices (status, preset date range,
 * room number and optional custom begin/end dates), queries the user service for one page of
 * vouchers plus the unpaged result, and sums voucher quantities per status. The constructor runs
 * Refresh, which builds the filter lists, picks the defaults, reads whether printing is allowed
 * and runs a first search. The commands and the public per-voucher methods (discard, print, type
 * toggle) open dialogs or call the service, then search again so the grid reflects the change.
 * BreakfastSearch keeps its last filter in tubreakfast, and export reuses that filter to fetch
 * every matching voucher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ViewModelBase;
using System.Windows.Input;
using Common.Command;
using Model.UserModels;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.User;
using System.Windows;
using log4net;
using static Common.Event.CustomShowMessage;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using PrintDocument;
using Common;
using MELREVIO.Server.Models.Hotel;
using Model.Common;
using MELREVIO.Shared.Utils;
using System.Data;
using Telerik.Windows.Controls;
using Common.Event;
using Microsoft.Practices.Prism.Commands;

namespace CheckIn.ViewModel
{
    public class BreakfastManagementVM : BaseViewModel
    {

        #region 属性/字段
        /// <summary>
        /// Status filter the last search ran with. SelectedBreakfastType falls back to it when its
        /// own field is null.
        /// </summary>
        private BreakfastType breakfastType;
        /// <summary>
        /// Date choice the last search ran with. SelectedTime falls back to it when its own field
        /// is null.
        /// </summary>
        private BreakfastDate breakfastDate;
        /// <summary>
        /// Filter built by the most recent BreakfastSearch. CreateExportDataSoure reruns it, so an
        /// export follows the last search rather than the current picker values.
        /// </summary>
        private TUBreakfastVoucher tubreakfast;
        /// <summary>
        /// Picker values last filled in from a preset range. Comparing the pickers against them
        /// tells whether the user has since entered a custom range.
        /// </summary>
        private DateTime? _filledBeginTime;
        private DateTime? _filledEndTime;
        RelayCommand _SearchCommand;
        RelayCommand _RecycleCommand;
        RelayCommand _MakeCommand;
        private Visibility _recycleVisibility = Visibility.Collapsed;
        BreakfastType _selectedBreakfastType;
        /// <summary>
        /// 获取或设置选中的类型
        /// </summary>
        public BreakfastType SelectedBreakfastType
        {
            // Once a search has run, a null selection falls back to the status that search used,
            // so BreakfastSearch can read BreakType from it.
            get
            {
                if (_selectedBreakfastType == null)
                {
                    _selectedBreakfastType = breakfastType;
                }
                return _selectedBreakfastType;
            }
            set
            {
                _selectedBreakfastType = value;
                this.RaisePropertyChanged("SelectedBreakfastType");
            }
        }
        ObservableCollection<BreakfastType> _breakfastTypeList;
        /// <summary>
        /// 获取类型集合
        /// </summary>
        public ObservableCollection<BreakfastType> BreakfastTypeList
        {
            get
            {
                return _breakfastTypeList ?? (_breakfastTypeList = new ObservableCollection<BreakfastType>());
            }
            set
            {
                _breakfastTypeList = value;
                this.RaisePropertyChanged("BreakfastTypeList");
            }
        }
        BreakfastDate _selectedTime;
        /// <summary>
        /// 获取或设置选中的时间
        /// </summary>
        public BreakfastDate SelectedTime
        {
            get
            {
                // Same fallback as SelectedBreakfastType, here to the date choice of the last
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
                this.RaisePropertyChanged("SelectedTime");
            }
        }
        ObservableCollection<BreakfastDate> _time;
        /// <summary>
        /// 获取时间集合
        /// </summary>
        public ObservableCollection<BreakfastDate> Time
        {
            get
            {
                return _time ?? (_time = new ObservableCollection<BreakfastDate>());
            }
            set
            {
                _time = value;
                this.RaisePropertyChanged("Time");
            }
        }
        string _isremark = "更多>>";
        /// <summary>
        /// 显示隐藏更多信息
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }
            set { _isremark = value; this.RaisePropertyChanged("IsRemark"); }
        }
        bool _isBreakfast;
        /// <summary>
        /// 查询试图是单间还是多间
        /// </summary>
        public bool IsBreakfast
        {
            get { return _isBreakfast; }
            set { _isBreakfast = value; this.RaisePropertyChanged("IsBreakfast"); }
        }
        DateTime? _beginTime;
        /// <summary>
        /// 获取或设置查询的开始时间
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; this.RaisePropertyChanged("BeginTime"); }
        }
        DateTime? _endTime;
        /// <summary>
        /// 获取或设置查询的结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; this.RaisePropertyChanged("EndTime"); }
        }
        string _roomno;
        /// <summary>
        /// 获取或设置房号
        /// </summary>
        public string Roomno
        {
            get { return _roomno; }
            set { _roomno = value; this.RaisePropertyChanged("Roomno"); }
        }
        ObservableCollection<TUBreakfastVoucher> _breakfastList;
        /// <summary>
        /// 获取或设置早餐券集合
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
                this.RaisePropertyChanged("BreakfastList");
            }
        }
        int _grantCount;
        /// <summary>
        /// 发放数量
        /// </summary>
        public int GrantCount
        {
            get { return _grantCount; }
            set { _grantCount = value; this.RaisePropertyChanged("GrantCount"); }

        }
        int _recycleCount;
        /// <summary>
        /// 回收数量
        /// </summary>
        public int RecycleCount
        {
            get { return _recycleCount; }
            set { _recycleCount = value; this.RaisePropertyChanged("RecycleCount"); }

        }
        int _discardCount;
        /// <summary>
        ///废弃数量
        /// </summary>
        public int DiscardCount
        {
            get { return _discardCount; }
            set { _discardCount = value; this.RaisePropertyChanged("DiscardCount"); }

        }
        bool _searchType;

        /// <summary>
        /// Exposes the flag the command handlers assign before each search. Those handlers write
        /// the field directly, so their assignments raise no change notification.
        /// </summary>
        public bool _SearchType
        {
            get { return _searchType; }
            set { _searchType = value; this.RaisePropertyChanged("_SearchType"); }
        }
        bool isCanPrint;

        /// <summary>
        /// Set in Refresh from the P-ZCJ system constant.
        /// </summary>
        public bool IsCanPrint
        {
            get { return isCanPrint; }
            set { isCanPrint = value; this.RaisePropertyChanged("IsCanPrint"); }
        }

        DataPage<TUBreakfastVoucher> _page;
        /// <summary>
        /// 获取或设置分页数据
        /// </summary>
        public DataPage<TUBreakfastVoucher> Page
        {
            get
            {
                // Created on first read, so bindings never see null before the first search
                // replaces it.
                return _page ?? (_page = new DataPage<TUBreakfastVoucher>());
            }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Construction already calls the services through Refresh, including the first voucher
        /// search.
        /// </summary>
        public BreakfastManagementVM()
        {
            this.Refresh();
        }
        #endregion
        public ICommand SearchCommand
        {
            get
            {
                // The command is created on first access and reused afterwards.
                return _SearchCommand ?? (_SearchCommand = new RelayCommand(param =>
                    {
                        this._SearchCom();
                    }));
            }
        }

        /// <summary>
        /// 点击查询
        /// </summary>
        private void _SearchCom()
        {
            // The assignment both stores true in _searchType and passes true, so the picker
            // begin/end dates take part in this search. Paging restarts at Constants.PageIndex.
            this.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, _searchType = true);
        }

        public ICommand RecycleCommand
        {
            get
            {
                return _RecycleCommand ?? (_RecycleCommand = new RelayCommand(param =>
                {
                    this._RecycleCom();
                }));
            }
        }
        private void _RecycleCom()
        {
            // The dialog is modal. The search runs after it closes, whatever its result, and
            // passes false, so the preset date range applies and the pickers are left as they are.
            ChildWindow.BreakfastRecycle bre = new CheckIn.ChildWindow.BreakfastRecycle();
            bre.ShowDialog();
            this.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, _searchType = false);
        }

        public ICommand MakeCommand
        {
            get
            {
                return _MakeCommand ?? (_MakeCommand = new RelayCommand(param =>
                {
                    this._MakeCom();
                }));
            }
        }
        private void _MakeCom()
        {
            // Same pattern as recycling: a modal reissue dialog, then a search from the first page
            // with the preset range.
            ChildWindow.ReissueBreakfast reissure = new CheckIn.ChildWindow.ReissueBreakfast();
            reissure.ShowDialog();
            this.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, _searchType = false);
        }

        /// <summary>
        /// Only vouchers with Type 1 may be discarded; others get a message. The user also needs
        /// the TSQX00FQZCQ role permission. The list reloads only when the remark dialog returns
        /// true.
        /// </summary>
        public void Abandon(TUBreakfastVoucher item)
        {
            if (item.Type != 1)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "纸质券不能废弃" });
                return;
            }
            if (Common.User.VerifyRolePerm(Constants.TSQX00FQZCQ))
            {
                ChildWindow.Remark2BfAbandon remark = new ChildWindow.Remark2BfAbandon(item);
                remark.ShowDialog();
                if (remark.DialogResult == true)
                {
                    this.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, _searchType = false);
                }
            }
            else
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "该用户没有手工废弃早餐券的权限" });
            }
        }

        public void ExecPrint(TUBreakfastVoucher tubfv)
        {
            // Printing is refused for the two listed states, for Type 1 vouchers, and when
            // SearchUOrder finds no order with the voucher's order number. Only after all three
            // checks pass is the print data fetched by order number, voucher number and the
            // current hotel code.
            if (tubfv.State == "回收" || tubfv.State == "废弃")
            {

                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "只有发放状态早餐券才能打印！" });

                return;
            }
            if (tubfv.Type == 1)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "纸质券才能打印！" });

                return;
            }
            if (ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = tubfv.OrderNo }).Count == 0)
            {
                ShowMessage.Invoke(null, new EventHandlerArgs { Message = "在住房间才能打印！" });
                return;
            }
            var umo = new BreakFastPrintMode();
            CommonPrintNew.Print<BreakFastPrintMode>(ServiceConnect.HotelConnect.GetBreakFastDataSource(tubfv.OrderNo, tubfv.BreakfastNo, Common.User.GetHotel().HotelCode));
        }
        public void ExecEdit(TUBreakfastVoucher tubfv)
        {
            // Toggles the type: 1 becomes 0, and any other value becomes 1 (for example 0 becomes
            // 1). The change is saved first. The current page index is then reloaded with type
            // true, so a custom picker range stays in force.
            if (tubfv.Type == 1)
            {
                tubfv.Type = 0;
            }
            else
            {
                tubfv.Type = 1;
            }
            ServiceConnect.UserConnect.UpdateBreakfastVoucher(tubfv);
            this.BreakfastSearch(Page.PageUtil.PageIndex, Constants.Pagesize, true);
        }
        #region 早餐查询
        /// <summary>
        /// Builds a filter from the selected status, the preset date range, the room number and,
        /// when type is true, the picker dates. It then loads one page for the grid and the full
        /// result for the totals. IsBusy stays true until the second delegate passed to LoadData
        /// resets it.
        /// </summary>
        public void BreakfastSearch(int pageindex, int pagesize, bool type)
        {
            IsBusy = true;
            new AsyncLoadData().LoadData(() =>
            {
                // Remember the selections used, for the getter fallbacks.
                breakfastType = this.SelectedBreakfastType;
                breakfastDate = SelectedTime;
                // The default range is today: it starts at midnight and ends, exclusively, at the
                // next midnight. Example: on the 10th, bdt is the 10th at 00:00 and bed is the
                // 11th at 00:00.
                DateTime? bdt = DateTime.Now.Date;
                DateTime? bed = bdt.Value.AddDays(1);
                BreakfastList.Clear();
                // Orderdate7 removes both bounds. Orderdate2 shifts the day back by one.
                // Orderdate13 spans this Monday to next Monday, and Orderdate15 spans last Monday
                // to this Monday. Any other choice, Orderdate1 included, keeps today.
                if (SelectedTime.Date == Constants.Orderdate7)
                {
                    bdt = null;
                    bed = null;
                }
                else if (SelectedTime.Date == Constants.Orderdate2)
                {
                    bdt = bdt.Value.AddDays(-1);
                    bed = bed.Value.AddDays(-1);
                }
                else if (SelectedTime.Date == Constants.Orderdate13)
                {
                    bdt = GetThisWeekStartTime();
                    bed = GetThisWeekStartTime().AddDays(7);
                }
                else if (SelectedTime.Date == Constants.Orderdate15)
                {
                    bdt = GetThisWeekStartTime().AddDays(-7);
                    bed = GetThisWeekStartTime();
                }
                tubreakfast = new TUBreakfastVoucher
                {
                    RoomNo = Roomno,
                    Validdate1 = bdt,
                    Valid_date = bed
                };

                // With Constants.QBU selected no State is set, so vouchers of every state match.
                if (SelectedBreakfastType.BreakType != Constants.QBU)
                {
                    tubreakfast.State = SelectedBreakfastType.BreakType;
                }
                // With type false the preset range is used as it is and the pickers are not
                // touched.
                if (type)
                {
                    // If both pickers are empty, or still hold the range filled in last time, they
                    // are filled with the preset range so the screen shows the range that was
                    // actually searched. The end shown is the inclusive last day.
                    if ((!BeginTime.HasValue && !EndTime.HasValue) || (BeginTime == _filledBeginTime && EndTime == _filledEndTime))
                    {
                        BeginTime = bdt;
                        EndTime = bed.HasValue ? bed.Value.AddDays(-1) : bed;
                        _filledBeginTime = BeginTime;
                        _filledEndTime = EndTime;
                    }
                    else
                    {
                        // Custom range: the picked end day counts as included, so one day is added
                        // to get the exclusive bound. For example, an end of the 12th gives
                        // Valid_date the 13th at 00:00. A null EndTime leaves the upper bound
                        // open.
                        tubreakfast.Validdate1 = BeginTime;
                        tubreakfast.Valid_date = EndTime != null ? EndTime.Value.AddDays(1) : default(DateTime?);
                    }
                }
                // The first call is paged for the grid. Its result replaces Page, and its List
                // becomes BreakfastList.
                Page = ServiceConnect.UserConnect.SearchBreakfastVoucherPage(tubreakfast,
                                                                                new MELREVIO.Server.Models.Utils.PageUtil { PageIndex = pageindex, Pagesize = pagesize });
                BreakfastList = Page.List;

                // The same filter without paging returns every match, so the totals cover all
                // pages and not just the one shown.
                var allData = ServiceConnect.UserConnect.SearchBreakfastVoucherPage(tubreakfast);

                int? grantCount = 0;
                int? recycleCount = 0;
                int? discardCount = 0;
                List<TUBreakfastVoucher> bfvlist = allData.List.ToList();
                // Each total adds up Num, not the row count, of the vouchers in one state. For
                // example, two FFANG rows with Num 2 and 3 give GrantCount 5.
                bfvlist.Where(p => p.State == Constants.FFANG).ToList().ForEach(x => { grantCount += x.Num; });
                GrantCount = grantCount.Value;
                bfvlist.Where(p => p.State == Constants.HSHOU).ToList().ForEach(x => { recycleCount += x.Num; });
                RecycleCount = recycleCount.Value;
                bfvlist.Where(p => p.State == Constants.FEIQI).ToList().ForEach(cc => { discardCount += cc.Num; });
                DiscardCount = discardCount.Value;
            }, () =>
            {
                IsBusy = false;
            });
        }
        #endregion

        #region 获取本周的开始日期

        /// <summary>
        /// 获取本周的开始日期
        /// </summary>
        /// <returns></returns>
        private DateTime GetThisWeekStartTime()
        {
            DateTime today = DateTime.Now.Date;
            //今天是星期几（以星期一为1）
            int intervalStart = (int)today.DayOfWeek;
            // DayOfWeek counts Sunday as 0, so Sunday becomes 7 to make Monday the first day. On a
            // Wednesday, 3 gives today minus 2 days. On a Sunday, 7 gives today minus 6 days. Both
            // land on Monday at midnight.
            if (intervalStart == 0) //如果是星期天的话，按7计算
                intervalStart = 7;
            DateTime firstDayOfWeek = today.AddDays(1 - intervalStart); //本周第一天
            DateTime lastDayOfWeek = today.AddDays(7 - intervalStart);  //本周的最后一天
            return firstDayOfWeek;
        }
        #endregion

        /// <summary>
        /// 重新加载
        /// </summary>
        public void Refresh()
        {
            // Both option lists are rebuilt in place and the defaults selected before searching,
            // because BreakfastSearch reads SelectedBreakfastType and SelectedTime.
            BreakfastTypeList.Clear();
            BreakfastTypeList.Add(new BreakfastType { BreakType = Constants.QBU });
            BreakfastTypeList.Add(new BreakfastType { BreakType = Constants.FFANG });
            BreakfastTypeList.Add(new BreakfastType { BreakType = Constants.HSHOU });
            BreakfastTypeList.Add(new BreakfastType { BreakType = Constants.FEIQI });
            this.SelectedBreakfastType = BreakfastTypeList.FirstOrDefault(x => x.BreakType==Constants.QBU);
            Time.Clear();
            Time.Add(new BreakfastDate { Date = Constants.Orderdate7 });
            Time.Add(new BreakfastDate { Date = Constants.Orderdate1 });
            Time.Add(new BreakfastDate { Date = Constants.Orderdate2 });
            Time.Add(new BreakfastDate { Date = Constants.Orderdate13 });
            Time.Add(new BreakfastDate { Date = Constants.Orderdate15 });
            this.SelectedTime = Time.FirstOrDefault(x=>x.Date==Constants.Orderdate1);
            #region 判断打印
            // The P-ZCJ system constant for the user's hotel controls printing. A FirstValue of
            // "1" enables it and any other value disables it. If no constant is found, IsCanPrint
            // keeps its current value, which is false on first load.
            THSysConstant current = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-ZCJ", HotelCode = ((THUser)Common.User.GetUser()).HotelCode }).FirstOrDefault(); //查询，获取当前是否允许打印状态
            if (current != null)
            {
                if (current.FirstValue == "1")  //是允许打印
                {
                    IsCanPrint = true;
                }
                else
                {
                    IsCanPrint = false;
                }
            }
            #endregion
            // The first load passes false, so the preset range for today is searched and the
            // pickers stay empty.
            this.BreakfastSearch(Constants.PageIndex, Constants.Pagesize, false);
        }
        #region 试图控制属性
        /// <summary>
        /// 获取或设置是否显示回收
        /// </summary>
        public Visibility RecycleVisibility
        {
            get
            {
                // The getter recomputes from the local setting on every read, so a value set
                // through the setter is replaced the next time it is read. The setter mainly
                // raises the change notification.
                if (LocalConfigProperties.GetLocalSettingBreakfastIsActived() == "1")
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
                this.RaisePropertyChanged("RecycleVisibility");
            }
        }
        #endregion

        #region 初期导出功能按钮，导出已有数据

        //初期，将导出功能直接嵌在已有的页面上，只导出已经查询出来的数据。以后如果需要单独做页面，则调整。
        public DelegateCommand<Object> ExportCommand
        {
            get
            {
                // A new command is created on each read, and CanExecExport always allows it to
                // run.
                return new DelegateCommand<Object>(this.ExecExport, this.CanExecExport);
            }
        }

        private void ExecExport(Object o)
        {
            this.ExportData();
        }

        /// <summary>
        /// Nothing is exported unless SetSavePath returns true. The rows come from a fresh unpaged
        /// query, the columns and headers come from CreateDic, and DataTransformFunc is handed to
        /// GenerateExcel.
        /// </summary>
        private void ExportData()
        {
            //导出Excel
            ExportToExcelByNPOI<TUBreakfastVoucher, List<TUBreakfastVoucher>> export = new ExportToExcelByNPOI<TUBreakfastVoucher, List<TUBreakfastVoucher>>();
            //设置导出路径
            if (export.SetSavePath("早餐券查询"))
            {
                //设置要导出的数据源
                export.dataToExport = CreateExportDataSoure();
                //设置要导出的列以及列的抬头
                export.customExportData = CreateDic();
                export.GenerateExcel(DataTransformFunc);
            }
        }

        private object DataTransformFunc(string name, object value)
        {
            object reValue = null;
            // For the name "_type", 1 becomes the electronic-voucher label, 0 the paper-voucher
            // label, and any other number its string form. Values under other names pass through
            // unchanged. The cast expects an int under that name.
            if (name == "_type")
            {
                if ((int)value == 1)
                {
                    reValue = "电子券";
                }
                else if ((int)value == 0)
                {
                    reValue = "纸质券";
                }
                else
                {
                    reValue = Convert.ToString(value);
                }
            }
            else
            {
                reValue = value;
            }

            return reValue;
        }
        /// <summary>
        /// 生成一个字典，用于指定导出的列与表格抬头
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            //key是实体类的属性名
            //value是导出的表格的抬头中描述该列的字段名
            Dictionary<string, string> dic = new Dictionary<string, string>()
            {
                {"Valid_date","有效日期"},
                {"RoomNo","房号"},
                {"RoomPrice","房价"},
                {"StandardName","入住标准"},
                {"State","状态"},
                {"Type","类型"},
                {"Num","数量"},
                {"Price","价格"},
                {"SumMoney","金额"},
                {"CreateTime","发放时间"},
                {"CreaterName","发放人"},
                {"Remark","备注"}
            };
            // Keys are TUBreakfastVoucher property names and values are the column headers written
            // to the sheet.
            return dic;
        }

        /// <summary>
        /// 最后生成的数据源
        /// </summary>
        /// <returns></returns>
        private List<TUBreakfastVoucher> CreateExportDataSoure()
        {
            // Runs the unpaged query with the filter from the last BreakfastSearch, so the file
            // holds every match of that search rather than only the current page. Each row is
            // copied into a new list in the order the service returned them.
            List<TUBreakfastVoucher> dataSrouce = new List<TUBreakfastVoucher>();
            var tubreakfast2 = ServiceConnect.UserConnect.SearchBreakfastVoucherPage(tubreakfast);
                                                                                                         
            for (int i = 0; i < tubreakfast2.List.Count(); i++)
            {
                TUBreakfastVoucher tubfv = new TUBreakfastVoucher();
                tubfv = tubreakfast2.List[i];
                dataSrouce.Add(tubfv);
            }
            return dataSrouce;
        }

        private bool CanExecExport(Object o)
        {
            return true;
        }
        #endregion
    }
}
