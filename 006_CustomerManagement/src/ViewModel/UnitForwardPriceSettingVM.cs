/*
 * Builds the month and day columns for a forward-price grid of protocol units and loads the price
 * rows for one month, one page at a time. The constructor calls initdata, which fills six months,
 * selects the first, counts room types, loads the classification filter and builds the day
 * columns. SearchCommand goes through ExecSearch to search. search calls the hotel service on a
 * background load, stores the rows and paging data, then rebuilds the day columns. SelectMonth
 * must be set before ChangeDateColumn or search runs, because both read its date range without a
 * null check.
 */
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using log4net;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ALMERO.SvcModel.User;

namespace CustomerManagement.ViewModel
{
    public class UnitForwardPriceSettingVM : BaseViewModel
    {
        //日志
        ILog log = LogManager.GetLogger(typeof(MemberForwardPriceSettingVM));
        #region 字段


        #region 分页
        /// <summary>
        /// Created on first read of Page as PageUtil(1), then replaced after each search.
        /// </summary>
        private MELREVIO.Server.Models.Utils.PageUtil _page;

        #endregion

        private string _isremark = "更多<<";
        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }
        /// <summary>
        /// Passed to search as its type flag, so when true the name and classification filters are
        /// sent with the query.
        /// </summary>
        private bool _isVisible = true;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }
        private YUSubjectionClassify select_classify;
        private ObservableCollection<MonthInfo> _MonthList;
        private ObservableCollection<DateInfo> _DateList;
        private MonthInfo _SelectMonth;
        private MELREVIO.Server.Models.User.TUProtocolUnit _SelectProtocolUnit;
        /// <summary>
        /// Each Hashtable is one row exactly as HotelConnect returns it; this class never reads its
        /// keys.
        /// </summary>
        private List<Hashtable> _ForwardPriceList;
        private Hashtable _SelectedForwardPrice;
        private string _UnitName;
        /// <summary>
        /// Starts at 1 and is put back to 1 when no room types exist, so the page size worked out
        /// in ExecSearch is never zero.
        /// </summary>
        private int _Roomcount = 1;

        #endregion

        #region 属性
        public List<YUSubjectionClassify> Classifys { get; set; }
        public YUSubjectionClassify SelectClassify
        {
            get
            {
                return select_classify;
            }

            set
            {
                select_classify = value;
                this.RaisePropertyChanged("SelectClassify");
            }
        }
        public MELREVIO.Server.Models.Utils.PageUtil Page
        {
            get { return _page ?? (_page = new PageUtil(1)); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        public ObservableCollection<MonthInfo> MonthList
        {
            get { return _MonthList ?? (_MonthList = new ObservableCollection<MonthInfo>()); }
            set
            {
                _MonthList = value;
                RaisePropertyChanged("MonthList");
            }
        }

        public ObservableCollection<DateInfo> DateList
        {
            get { return _DateList ?? (_DateList = new ObservableCollection<DateInfo>()); }
            set
            {
                _DateList = value;
                RaisePropertyChanged("DateList");
            }
        }

        public MonthInfo SelectMonth
        {
            get { return _SelectMonth; }
            set
            {
                _SelectMonth = value;
                RaisePropertyChanged("SelectMonth");
            }
        }

        public MELREVIO.Server.Models.User.TUProtocolUnit SelectProtocolUnit
        {
            // Creates an empty unit on first read, so search can read ArchivesNo before any unit
            // has been chosen.
            get { return _SelectProtocolUnit ?? (_SelectProtocolUnit = new MELREVIO.Server.Models.User.TUProtocolUnit()); }
            set { _SelectProtocolUnit = value; RaisePropertyChanged("SelectProtocolUnit"); }
        }

        public List<Hashtable> ForwardPriceList
        {
            get { return _ForwardPriceList; }
            set { _ForwardPriceList = value; RaisePropertyChanged("ForwardPriceList"); }
        }
        public Hashtable SelectedForwardPrice
        {
            get { return _SelectedForwardPrice; }
            set { _SelectedForwardPrice = value; RaisePropertyChanged("SelectedForwardPrice"); }
        }

        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; RaisePropertyChanged("UnitName"); }
        }
        public int Roomcount
        {
            get { return _Roomcount; }
            set
            {
                _Roomcount = value;
                RaisePropertyChanged("Roomcount");
            }
        }
        #endregion

        #region 构造及初始方法

        public UnitForwardPriceSettingVM()
        {

            // Runs initdata synchronously, so its service calls happen while the view model is
            // being constructed.
            initdata();

        }

        #region 初始化
        /// <summary>
        /// 初始化数据
        /// </summary>
        public void initdata()
        {

            #region 初始化月份列表
            MonthList.Clear();
            var currdate = DateTime.Now;
            // AddMonths rolls over the year, so starting in November the list runs from November
            // through April of the next year.
            for (var i = 0; i < 6; i++)//初始化当月及后5个月的月份，例如当前月是4月，则初始化4、5、6、7、8、9月的月份数据
            {
                var date1 = currdate.AddMonths(i);
                var month = date1.Month;
                // Only the year and month of date1 are used, so a day clamped by AddMonths (for
                // example the 31st moved to the 30th) has no effect.
                var firstdayofmonth = DateTime.Parse(date1.ToString("yyyy-MM-") + "01");
                // The first day of the next month minus one day, so February gives the 28th, or
                // the 29th in a leap year.
                var lastdayofmonth = DateTime.Parse(date1.AddMonths(1).ToString("yyyy-MM-01")).AddDays(-1);
                MonthList.Add(new MonthInfo() { FirstDateOfMonth = firstdayofmonth, LaseDateOfMonth = lastdayofmonth, MonthsInfo = month + "月" });

            }
            // Index 0 is always the current month.
            SelectMonth = MonthList[0];//默认选中第一个
            #endregion
            //计算子房型数量
            Roomcount = RoomConnect.SearchRRoomType(new TRRoomType()).Length;
            if (Roomcount == 0)
            {
                Roomcount = 1;
            }
            //初始化分类列表
            Classifys = UserConnect.SearchYUSubjectionClassifyList(new YUSubjectionClassify() { SubjectType = Common.Constants.DWLX }, false);
            // The inserted entry has a null TypeCode, so choosing it sends a null ClassifyCode and
            // no classification filter is applied.
            Classifys.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            //默认选定全部
            SelectClassify = Classifys.FirstOrDefault();

            //根据选中的月份更新查询的列表   
            ChangeDateColumn();
        }
        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="flag">查询远期房价的方式标记</param>
        /// <param name="type">是否为更多查询</param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        public void search(int flag, bool type, int pageindex, int pagesize)
        {
            // Cleared only in the completion callback, after the load has finished.
            IsBusy = true;
            Common.AsyncLoadData loaddata = new AsyncLoadData();
            loaddata.LoadData(() =>
            {
                var parmas = new THForwardPriceParams()
                {
                    Flag = flag,
                    Begindate = SelectMonth.FirstDateOfMonth,
                    Enddate = SelectMonth.LaseDateOfMonth,
                    Code = SelectProtocolUnit.ArchivesNo,
                    PageSize = pagesize,
                    PageIndex = pageindex
                };
                // When type is false, Name and ClassifyCode stay unset and only the unit code,
                // date range and paging are sent.
                if (type)
                {
                    parmas.Name = UnitName;
                    parmas.ClassifyCode = SelectClassify.TypeCode;
                }
                // parmas is passed by ref, and the service writes PageCount and RecordCount into
                // it, which the next statement reads back.
                ForwardPriceList = HotelConnect.SelectTHForwardPriceByMonthPage(ref parmas);
                // Page is replaced as a whole object, so the setter raises a change notification
                // for the pager.
                Page = new PageUtil(1)
                {
                    PageCount = parmas.PageCount,
                    PageIndex = pageindex,
                    Pagesize = pagesize,
                    TotalCount = parmas.RecordCount
                };
                // Rebuilds the columns so they match the month that was just queried.
                ChangeDateColumn();

            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 根据当前选中的月份生成日期列，不足31个的补充不可见的日列
        /// </summary>
        public void ChangeDateColumn()
        {
            // Fills a new list and assigns it once, so the bound grid gets a single DateList
            // change.
            ObservableCollection<DateInfo> list1 = new ObservableCollection<DateInfo>();
            var firstdayofmonth = SelectMonth.FirstDateOfMonth;//第一天
            var lastdayofmonth = SelectMonth.LaseDateOfMonth;//最后一天
            var currdate = System.DateTime.Now;
            // DateTime is a value type, so stepping this local copy leaves SelectMonth unchanged.
            for (; firstdayofmonth <= lastdayofmonth; firstdayofmonth = firstdayofmonth.AddDays(1))
            {
                list1.Add(new DateInfo()
                {
                    DateForDisplay = firstdayofmonth.ToString("MM.dd") + "(" + GetChineseDayOfWeek(firstdayofmonth.DayOfWeek.ToString()) + ")",
                    DateForSql = firstdayofmonth.ToString("yyyy-MM-dd"),
                    IsVisible = firstdayofmonth.Date < currdate.Date ? false : true
                });
            }
            // Pads to a fixed 31 columns, for example one hidden blank for a 30-day month and
            // three for a 28-day February.
            while (list1.Count != 31)
            {
                list1.Add(new DateInfo()
                {
                    DateForDisplay = "",
                    DateForSql = "",
                    IsVisible = false
                });
            }

            DateList = list1;
        }

        /// <summary>
        /// 将英文星期名转换为中文
        /// </summary>
        private string GetChineseDayOfWeek(string dayofweek)
        {
            string week = "";
            // Matches the enum names produced by DayOfWeek.ToString(); any other input returns an
            // empty string.
            switch (dayofweek)
            {
                case "Monday":
                    week = "一";
                    break;
                case "Tuesday":
                    week = "二";
                    break;
                case "Wednesday":
                    week = "三";
                    break;
                case "Thursday":
                    week = "四";
                    break;
                case "Friday":
                    week = "五";
                    break;
                case "Saturday":
                    week = "六";
                    break;
                case "Sunday":
                    week = "日";
                    break;
            }
            return week;
        }

        public DelegateCommand SearchCommand
        {
            get
            {
                // A new command is created on every read, and it can always run.
                return new DelegateCommand(ExecSearch, CanSearch);
            }
        }
        private void ExecSearch()
        {
            // Uses flag 2 and a page size scaled by the room-type count, so a Pagesize of 10 with
            // 5 room types asks for 50 rows.
            search(2, IsVisible, Constants.PageIndex, Constants.Pagesize * Roomcount);
        }
        private bool CanSearch()
        {
            return true;
        }
        
        public DelegateCommand BatchSetPriceCommand
        {
            get
            {
                // Created anew on each read; CanExecBatchSetPrice always allows it to run.
                return new DelegateCommand(ExecBatchSetPrice, CanExecBatchSetPrice);
            }
        }
        private void ExecBatchSetPrice()
        {

        }
        private bool CanExecBatchSetPrice()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// One entry in MonthList; LaseDateOfMonth holds the last day of that month and bounds both
        /// the query and the day columns.
        /// </summary>
        public class MonthInfo
        {
            public DateTime FirstDateOfMonth { get; set; }
            public DateTime LaseDateOfMonth { get; set; }
            public string MonthsInfo { get; set; }
        }
        /// <summary>
        /// One day column; the padding entries have empty strings and are never visible.
        /// </summary>
        public class DateInfo
        {
            public string DateForDisplay { get; set; }
            public string DateForSql { get; set; }
            public bool IsVisible { get; set; }
        }
    }
}
