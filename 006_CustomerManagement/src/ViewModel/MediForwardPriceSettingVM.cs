/*
 * Builds a month-by-day price grid for a selected Medi entry and loads its forward prices from the
 * hotel service page by page. The constructor runs initdata, which lists six month ranges starting
 * with the current month, selects the first one, reads the room-type count and builds the date
 * columns. SearchCommand calls search, which sends the selected month's range through
 * AsyncLoadData while IsBusy is raised. The service writes paging totals back into the request
 * object, and search uses them to fill Page and then rebuilds the columns. SelectMonth must be set
 * before ChangeDateColumn or search runs, and initdata sets it.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using Common.ViewModelBase;
using Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism;
using MELREVIO.MemberManagement;
using System.Windows;
using MELREVIO.Client.Services;
using log4net;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.User;

namespace CustomerManagement.ViewModel
{
    public class MediForwardPriceSettingVM : BaseViewModel
    {
        private PageUtil _page;
        private ObservableCollection<MonthInfo> _MonthList;
        private ObservableCollection<DateInfo> _DateList;
        public MediForwardPriceSettingVM()
        {
            initdata();
        }

        public void initdata()
        {
            // Clearing first keeps a second call to initdata from adding a second set of six
            // months.
            MonthList.Clear();
            DateTime _now = DateTime.Now;
            int nowmonth = _now.Month;
            // i = 0 is the current month, so the list covers this month and the next five.
            // AddMonths clamps the day to the end of a shorter month, so the month number stays
            // right when today is the 31st.
            for (int i = 0; i < 6; i++)
            {
                DateTime newdatetime = _now.AddMonths(i);
                int mo = newdatetime.Month;
                // Formatting year and month and appending "01" gives the first day of the month at
                // midnight, with no time of day.
                DateTime firsttemp = DateTime.Parse(newdatetime.ToString("yyyy-MM-") + "01");
                DateTime lasttemp;
                // Last day: move to the next month, take its first day, then step back one day.
                // For a February in a leap year, the first of March minus one day gives the 29th.
                DateTime lasttemp2 = newdatetime.AddMonths(1);
                lasttemp2 = DateTime.Parse(lasttemp2.ToString("yyyy-MM-01"));
                lasttemp2 = lasttemp2.AddDays(-1);
                lasttemp = DateTime.Parse(lasttemp2.ToString("yyyy-MM-dd"));
                // The label is the month number followed by 月, for example "3月".
                MonthList.Add(new MonthInfo() { FirstDateOfMonth = firsttemp, LaseDateOfMonth = lasttemp, MonthsInfo = mo + "月" });
            }
            // ChangeDateColumn below reads SelectMonth's range, so the selection has to be set
            // first.
            SelectMonth = MonthList[0];
            // This is a synchronous service call during construction. It counts the room types
            // returned by a search with an empty filter object.
            Roomcount = ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType()).Length;
            // With no room types the count is raised to 1, because ExecSearch multiplies the page
            // size by it and would otherwise ask for zero rows.
            if (Roomcount == 0)
            {
                Roomcount = 1;
            }
            ChangeDateColumn();
        }

        /// <summary>
        /// flag is passed to the service as it is. type decides whether MediName is added as a name
        /// filter. The date range is always the selected month's first and last day.
        /// </summary>
        public void search(int flag,bool type, int pageindex, int pagesize)
        {
            IsBusy = true;
            // The first delegate does the query and the second clears IsBusy, which was raised
            // just before.
            new AsyncLoadData().LoadData(delegate()
            {
                var timesearch = new MELREVIO.Server.NewModel.Hotel.THForwardPriceParams()
                {
                    Flag = flag,
                    Begindate = SelectMonth.FirstDateOfMonth,
                    Enddate = SelectMonth.LaseDateOfMonth,
                    Code = SelectMedi.MediCode,
                    PageSize = pagesize,
                    PageIndex = pageindex
                };
                if (type)
                {
                    timesearch.Name = MediName;
                }
                // Passed by ref so the service can write PageCount and RecordCount back into
                // timesearch; the Page built next reads them.
                ForwardPriceList = ServiceConnect.HotelConnect.SelectTHForwardPriceByMonthPage(ref timesearch);
                Page = new PageUtil()
                {
                    PageCount = timesearch.PageCount,
                    PageIndex = pageindex,
                    Pagesize = pagesize,
                    TotalCount = timesearch.RecordCount
                };
                // The columns are rebuilt because SelectMonth may have changed since they were
                // last built.
                ChangeDateColumn();
            },
            delegate()
            {
                IsBusy = false;
            });
        }
        public void ChangeDateColumn()
        {
            // Filling a new collection and assigning it once raises a single DateList change
            // instead of one per added day.
            ObservableCollection<DateInfo> _Dates = new ObservableCollection<DateInfo>();
            DateTime firstdate = SelectMonth.FirstDateOfMonth;
            DateTime lastdate = SelectMonth.LaseDateOfMonth;
            DateTime today = DateTime.Now;
            while (firstdate <= lastdate)
            {
                _Dates.Add(new DateInfo()
                {
                    DateForDisplay = firstdate.ToString("MM.dd") + "(" + GetChineseDayOfWeek(firstdate.DayOfWeek.ToString()) + ")",
                    DateForSql = firstdate.ToString("yyyy-MM-dd"),
                    IsVisible = firstdate.Date < today.Date ? false : true
                });
                firstdate = firstdate.AddDays(1);
            }
            // The list is padded with blank, hidden slots up to 31, so the grid always has 31 day
            // columns. A 30-day month gets one filler and a 28-day month gets three.
            while (_Dates.Count != 31)
            {
                _Dates.Add(new DateInfo()
                {
                    DateForDisplay = "",
                    DateForSql = "",
                    IsVisible = false
                });
            }
            DateList = _Dates;
        }
        /// <summary>
        /// DayOfWeek.ToString() returns the English enum name whatever the culture, so these cases
        /// match. Any other input returns an empty string.
        /// </summary>
        private string GetChineseDayOfWeek(string dayofweek)
        {
            string dayofweek_chinese = "";
            switch (dayofweek)
            {
                case "Monday":
                    dayofweek_chinese = "一";
                    break;
                case "Tuesday":
                    dayofweek_chinese = "二";
                    break;
                case "Wednesday":
                    dayofweek_chinese = "三";
                    break;
                case "Thursday":
                    dayofweek_chinese = "四";
                    break;
                case "Friday":
                    dayofweek_chinese = "五";
                    break;
                case "Saturday":
                    dayofweek_chinese = "六";
                    break;
                case "Sunday":
                    dayofweek_chinese = "日";
                    break;
            }
            return dayofweek_chinese;
        }

        #region 声明

        /// <summary>
        /// The getter never returns null; on first read it creates a PageUtil(1) and keeps it.
        /// </summary>
        public PageUtil Page
        {
            get
            {
                if (this._page == null)
                    return (this._page = new PageUtil(1));
                else
                    return this._page;
            }
            set
            {
                this._page = value;
                this.RaisePropertyChanged("Page");
            }
        }
        public class MonthInfo
        {
            public DateTime FirstDateOfMonth { get; set; }
            public DateTime LaseDateOfMonth { get; set; }
            public string MonthsInfo { get; set; }
        }
        public class DateInfo
        {
            public string DateForDisplay { get; set; }
            public string DateForSql { get; set; }
            public bool IsVisible { get; set; }

        }
        /// <summary>
        /// The getter creates and keeps an empty collection on first read, so initdata can call
        /// Clear and Add right away.
        /// </summary>
        public ObservableCollection<MonthInfo> MonthList
        {
            get
            {
                if (this._MonthList == null)
                    return (this._MonthList = new ObservableCollection<MonthInfo>());
                else
                    return this._MonthList;
            }
            set
            {
                this._MonthList = value;
                this.RaisePropertyChanged("MonthList");
            }
        }
        public ObservableCollection<DateInfo> DateList
        {
            get
            {
                if (_DateList == null)
                    return _DateList = new ObservableCollection<DateInfo>();
                else
                    return _DateList;
            }
            set
            {
                _DateList = value;
                RaisePropertyChanged("DateList");
            }
        }
        private MonthInfo _SelectMonth;
        /// <summary>
        /// Unlike the collections, this has no lazy default and stays null until initdata assigns
        /// it.
        /// </summary>
        public MonthInfo SelectMonth
        {
            get
            {
                return this._SelectMonth;
            }
            set
            {
                this._SelectMonth = value;
                this.RaisePropertyChanged("SelectMonth");
            }
        }
        private MELREVIO.Server.Models.User.TUMedi _SelectMedi;
        public MELREVIO.Server.Models.User.TUMedi SelectMedi
        {
            get
            {
                if (_SelectMedi == null)
                    return _SelectMedi = new MELREVIO.Server.Models.User.TUMedi();
                else
                    return _SelectMedi;
            }
            set
            {
                _SelectMedi = value;
                RaisePropertyChanged("SelectMedi");
            }
        }
        private List<Hashtable> _ForwardPriceList;
        /// <summary>
        /// Each row is a Hashtable as returned by SelectTHForwardPriceByMonthPage. search replaces
        /// the whole list rather than adding to it.
        /// </summary>
        public List<Hashtable> ForwardPriceList
        {
            get
            {
                if (_ForwardPriceList == null)
                    return _ForwardPriceList = new List<Hashtable>();
                else
                    return _ForwardPriceList;
            }
            set
            {
                _ForwardPriceList = value;
                RaisePropertyChanged("ForwardPriceList");
            }
        }
        private Hashtable _SelectedForwardPrice;
        public Hashtable SelectedForwardPrice
        {
            get
            {
                return _SelectedForwardPrice;
            }
            set
            {
                _SelectedForwardPrice = value;
                RaisePropertyChanged("SelectedForwardPrice");
            }
        }

        private string _MediName;
        public string MediName
        {
            get
            {
                return _MediName;
            }
            set
            {
                _MediName = value;
                RaisePropertyChanged("MediName");
            }
        }
        /// <summary>
        /// IsVisible starts true. ExecSearch passes it to search as type, so the name filter
        /// applies by default, with MediName still null until set.
        /// </summary>
        private string _isremark = "更多<<";
        private bool _isVisible = true;

        private int _Roomcount = 1;

        public int Roomcount
        {
            get { return _Roomcount; }
            set { _Roomcount = value; RaisePropertyChanged("Roomcount"); }
        }

        /// <summary>
        /// 更多选择标签
        /// </summary>
        public string IsRemark
        {
            get { return _isremark; }

            set { _isremark = value; RaisePropertyChanged("IsRemark"); }
        }

        /// <summary>
        /// 更多执行函数
        /// </summary>
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }
        log4net.ILog log = LogManager.GetLogger(typeof(MemberForwardPriceSettingVM));
        #endregion

        #region 查询
        /// <summary>
        /// 查询门面
        /// </summary>
        public DelegateCommand SearchCommand
        {
            get
            {
                // Each read creates a new command; CanSearch always allows it.
                return new DelegateCommand(new Action(ExecSearch), CanSearch);
            }
        }

        private void ExecSearch()
        {
            // Flag 3 is sent to the service, and the page size grows with the room-type count. If
            // Constants.Pagesize were 10 and there were 4 room types, 40 rows would be asked for
            // per page.
            search(3, IsVisible, Constants.PageIndex, Constants.Pagesize * Roomcount);
        }

        private bool CanSearch()
        {
            return true;
        }
        #endregion



        #region  批量设置
        /// <summary>
        /// 批量设置
        /// </summary>
        public DelegateCommand BatchSetPriceCommand
        {
            get
            {
                return new DelegateCommand(new Action(ExecBatchSetPrice), CanExecBatchSetPrice);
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
    }
}
