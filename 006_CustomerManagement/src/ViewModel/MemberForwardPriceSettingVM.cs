/*
 * Shows member types' forward room prices for one month at a time, one column per day. initdata
 * builds six month choices starting with the current month, loads the member types with an "all"
 * entry in front, counts the room types and builds the day columns. The constructor then calls
 * search, which reads the selected month and member type. search runs on AsyncLoadData, gets page
 * counts back from the service through a ref parameter, and rebuilds the day columns after every
 * load. ChangeDateColumn needs SelectMonth to be set, since that property has no lazy default.
 */
using System;

namespace CustomerManagement.ViewModel
{
    using CustomerManagement.ChildWindow;
    using Common;
    using Common.Command;
    using Common.ViewModelBase;
    using Common.Event;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models;
    using MELREVIO.Server.Models.Utils;
    using log4net;
    using Model;
    using Model.UserModels;
    using Model.HotelModels;
    using Microsoft.Practices.Prism.Commands;
    using PrintDocument;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using CheckIn;
    using MELREVIO.Server.Models.User;
    using MELREVIO.MemberManagement;
    using MELREVIO.Server.NewModel.Hotel;
    public class MemberForwardPriceSettingVM : BaseViewModel
    {
        #region 声明字段和属性
        private ILog log = LogManager.GetLogger(typeof(MemberForwardPriceSettingVM));
        private PageUtil _page;
        public PageUtil Page
        {
            get { return _page ?? (_page = new PageUtil(1)); }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        private ObservableCollection<MonthInfo> _MonthList;
        public ObservableCollection<MonthInfo> MonthList
        {
            get { return _MonthList ?? (_MonthList = new ObservableCollection<MonthInfo>()); }
            set { _MonthList = value; this.RaisePropertyChanged("MonthList"); }
        }

        private ObservableCollection<DateInfo> _DateList;
        public ObservableCollection<DateInfo> DateList
        {
            get { return _DateList ?? (_DateList = new ObservableCollection<DateInfo>()); }
            set { _DateList = value; this.RaisePropertyChanged("DateList"); }
        }


        private ObservableCollection<TUMemberType> _MemberTypeList;
        public ObservableCollection<TUMemberType> MemberTypeList
        {
            get { return _MemberTypeList ?? (_MemberTypeList = new ObservableCollection<TUMemberType>()); }
            set { _MemberTypeList = value; this.RaisePropertyChanged("MemberTypeList"); }
        }

        private MonthInfo _SelectMonth;
        public MonthInfo SelectMonth
        {
            get { return _SelectMonth; }
            set { _SelectMonth = value; this.RaisePropertyChanged("SelectMonth"); }
        }

        private TUMemberType _SelectMemberType;
        public TUMemberType SelectMemberType
        {
            get { return _SelectMemberType ?? (_SelectMemberType = new TUMemberType()); }
            set { _SelectMemberType = value; this.RaisePropertyChanged("SelectMemberType"); }
        }

        /// <summary>
        /// No lazy default: the list is null until the first search returns.
        /// </summary>
        private List<Hashtable> _ForwardPriceList;
        public List<Hashtable> ForwardPriceList
        {
            get { return _ForwardPriceList; }
            set { _ForwardPriceList = value; this.RaisePropertyChanged("ForwardPriceList"); }
        }

        private Hashtable _SelectedForwardPrice;
        public Hashtable SelectedForwardPrice
        {
            get { return _SelectedForwardPrice; }
            set { _SelectedForwardPrice = value; this.RaisePropertyChanged("SelectedForwardPrice"); }
        }


        /// <summary>
        /// Starts at 1 and is overwritten by initdata with the number of room types.
        /// </summary>
        private int _Roomcount=1;
        public int Roomcount
        {
            get { return _Roomcount; }
            set { _Roomcount = value; this.RaisePropertyChanged("Roomcount"); }
        }

        private Visibility _IsVisible = Visibility.Hidden;
        public Visibility IsVisible
        {
            get { return _IsVisible; }
            set { _IsVisible = value; this.RaisePropertyChanged("IsVisible"); }
        }
        #endregion

        public MemberForwardPriceSettingVM()
        {
            initdata();
            // The page size is scaled by the number of room types; for example, a configured page
            // size of 10 with 4 room types requests 40 rows.
            search(1,Constants.PageIndex, Constants.Pagesize*Roomcount);
        }

        /// <summary>
        /// 初始化月份的上拉列表框
        /// </summary>
        public void initdata()
        {
            MonthList.Clear();
            var CurTime=DateTime.Now;
            // Six entries, the current month first; AddMonths clamps the day to the target month's
            // last day, so starting on the 31st still gives one entry per month.
            for (int i=0;i<6;i++)
            {
                var AddMonthTime=CurTime.AddMonths(i);
                var Curmonth=AddMonthTime.Month;
                // Day 1 is built by formatting the year and month and parsing the text back.
                var firstDateOfMonth = DateTime.Parse(AddMonthTime.ToString("yyyy-MM-") + "01");
                DateTime lastDateOfMonth;
                // The last day is the first day of the following month minus one day: the 30th for
                // a 30-day month, the 28th or 29th for February.
                var FollowMonthTime = AddMonthTime.AddMonths(1);
                FollowMonthTime = DateTime.Parse(FollowMonthTime.ToString("yyyy-MM-01"));
                FollowMonthTime = FollowMonthTime.AddDays(-1);
                lastDateOfMonth = DateTime.Parse(FollowMonthTime.ToString("yyyy-MM-dd"));
                // The label is the month number followed by "月", so 3 becomes "3月";
                // LaseDateOfMonth holds the last day.
                MonthList.Add(new MonthInfo() { FirstDateOfMonth = firstDateOfMonth, LaseDateOfMonth = lastDateOfMonth, MonthsInfo = Curmonth+"月" });              
            }
            SelectMonth = MonthList[0];           
            MemberTypeList.Clear();
            // Replaces the collection with the service result; the Clear above only empties the
            // old one.
            MemberTypeList = MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType());
            if (MemberTypeList.Count > 0)
            {
                // The "全部" entry has an empty TypeCode, which search then sends as the code; with
                // no member types nothing is inserted and SelectMemberType stays a lazy blank.
                MemberTypeList.Insert(0, new TUMemberType() { TypeCode = "", TypeName = "全部" });
                SelectMemberType = MemberTypeList[0];
            }
            Roomcount=MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoomType(new MELREVIO.Server.Models.Room.TRRoomType()).Length;
            // Kept at least 1 so the page size passed to search is never zero.
            if (Roomcount == 0) { Roomcount = 1; }
            ChangeDateColumn();
        }

        /// <summary>
        /// 查询远期价格方案数据
        /// </summary>
        /// <param name="flag">标志位为1代表借用在会员代码中查询该会员的价格方案</param>
        /// <param name="pageindex">第几页</param>
        /// <param name="pagesize">每页显示的条数</param>
        public void search(int flag, int pageindex,int pagesize)
        {
            base.IsBusy = true;
            new AsyncLoadData().LoadData(()=>{
                MELREVIO.Server.NewModel.Hotel.THForwardPriceParams param = new MELREVIO.Server.NewModel.Hotel.THForwardPriceParams();
                param.Flag = flag;
                // Reads the month and member type chosen in the view, so search must not run
                // before initdata has set SelectMonth.
                param.Begindate = SelectMonth.FirstDateOfMonth;
                param.Enddate = SelectMonth.LaseDateOfMonth;
                param.Code = SelectMemberType.TypeCode;
                param.PageSize = pagesize;
                param.PageIndex = pageindex;
                // param is passed by ref so the service can return PageCount and RecordCount in
                // it, which feed the Page built below.
                ForwardPriceList = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectTHForwardPriceByMonthPage(ref param);
                Page = new MELREVIO.Server.Models.Utils.PageUtil(1)
                {
                    PageCount = param.PageCount,
                    PageIndex = pageindex,
                    Pagesize = pagesize,
                    TotalCount = param.RecordCount
                };
                // The day columns are rebuilt after each load from the month selected at that
                // moment.
                ChangeDateColumn();
            },()=>{
                IsBusy = false;
            });
        }

        public void ChangeDateColumn()
        {
            var pp = new ObservableCollection<DateInfo>();
            var tmpDate = SelectMonth.FirstDateOfMonth;
            var endDate = SelectMonth.LaseDateOfMonth;
            var CurDate = DateTime.Now;
            // One entry for each day from the first to the last day of the month, both inclusive.
            for (; tmpDate <= endDate; tmpDate = tmpDate.AddDays(1))
            {

                // Labels read "MM.dd(weekday)", so a Monday on the 5th of a March shows as
                // 03.05(一); DateForSql keeps "yyyy-MM-dd", and days before today are hidden.
                pp.Add(new DateInfo()
                {
                    DateForDisplay = tmpDate.ToString("MM.dd") + "(" + GetChineseDayOfWeek(tmpDate.DayOfWeek.ToString())+")",
                    DateForSql = tmpDate.ToString("yyyy-MM-dd"),
                    IsVisible = tmpDate.Date < CurDate.Date ? false : true
                });
            }
            // Padded with blank, hidden entries to exactly 31, so a 30-day month gets one filler
            // and February two or three; the view always receives 31 day slots.
            while (pp.Count != 31)
            {
                pp.Add(new DateInfo() { DateForDisplay = "", DateForSql = "", IsVisible = false });
            }
            DateList = pp;
        }

        /// <summary>
        /// DayOfWeek.ToString gives the English enum name whatever the culture, so matching those
        /// names yields the Chinese weekday numeral; any other text returns an empty string.
        /// </summary>
        private string GetChineseDayOfWeek(string dayofweek)
        {
            var s = "";
            switch (dayofweek)
            {
                case "Monday": s = "一"; break;
                case "Tuesday": s = "二"; break;
                case "Wednesday": s = "三"; break;
                case "Thursday": s = "四"; break;
                case "Friday": s = "五"; break;
                case "Saturday": s = "六"; break;
                case "Sunday": s = "日"; break;
                default: break;
            }
            return s;
        }

        /// <summary>
        /// One month choice: its first and last day, plus the label shown in the picker.
        /// </summary>
        public class MonthInfo
        {
            public DateTime FirstDateOfMonth { get; set; }
            public DateTime LaseDateOfMonth { get; set; }
            public string MonthsInfo { get; set; }
        }

        /// <summary>
        /// One day column: its label, the date text used for the query, and whether the day is
        /// today or later.
        /// </summary>
        public class DateInfo
        {
            public string DateForDisplay { get; set; }
            public string DateForSql { get; set; }
            public bool IsVisible { get; set; }
        }

        #region 批量设置价格的逻辑
        public DelegateCommand BatchSetPriceCommand
        {
            get { return new DelegateCommand(ExecBatchSetPrice, CanExecBatchSetPrice); }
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
