/*
 * Backs a birthday-range picker, in which the user chooses a preset period or a custom month/day
 * start and end, and turns that choice into a month-day query. Only one instance exists, and every
 * call to GetInstance after the first resets the preset to the first entry. Setting a month
 * selection rebuilds the matching day list and picks a day in it. Choosing the "自定义" preset shows
 * the custom controls through CustomTimeVis. ReturnBirthdayRangeOfSelection encodes the chosen
 * bounds as month*100+day integers, plus a code for how the two bounds compare.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.MemberManagement.ViewModel
{
    /// <summary>
    /// Singleton view model; callers get it only through GetInstance, since the constructor is
    /// private.
    /// </summary>
    public class MemberBirthDayRangeVM : BaseViewModel
    {
        /// <summary>
        /// Holds the one shared instance. It is created lazily under locker, and it is not rebuilt
        /// afterwards.
        /// </summary>
        private static MemberBirthDayRangeVM uniqueInstance;
        private static readonly object locker = new object();
        private ObservableCollection<TimeSelect> _BirthList;
        private ObservableCollection<ListItemTV> _MonthList;
        private ObservableCollection<ListItemTV> _DayList1;
        private ObservableCollection<ListItemTV> _DayList2;
        private ListItemTV _SelectedMonth1;
        private ListItemTV _SelectedMonth2;
        private ListItemTV _SelectedDay1;
        private ListItemTV _SelectedDay2;
        private TimeSelect _SelectedBirth;
        private System.Windows.Visibility _CustomTimeVis;

        /// <summary>
        /// The order of these steps matters. MonthList must exist before the SelectedMonth setters
        /// index into it. DayList1 and DayList2 must exist before those setters call GetDay, which
        /// clears and refills them. For example, in March the index is 3-1=2, which selects the
        /// item with Value 3.
        /// </summary>
        private MemberBirthDayRangeVM()
        {
            MonthList = GetMonths();
            BirthList = GetMemeberRange();
            SelectedBirth = BirthList.FirstOrDefault();
            DayList1 = new ObservableCollection<ListItemTV>();
            DayList2 = new ObservableCollection<ListItemTV>();
            SelectedMonth1 = MonthList[DateTime.Now.Month - 1];
            SelectedMonth2 = MonthList[DateTime.Now.Month - 1];
        }

        /// <summary>
        /// Double-checked locking. The outer null test avoids taking the lock once the instance
        /// exists. The inner test stops two threads from both building it. Every path that finds an
        /// existing instance calls InitData, so the preset goes back to the first BirthList entry.
        /// </summary>
        public static MemberBirthDayRangeVM GetInstance()
        {
            if (uniqueInstance == null)
            {
                lock (locker)
                {
                    if (uniqueInstance == null)
                    {
                        uniqueInstance = new MemberBirthDayRangeVM();
                    }
                    else
                    {
                        uniqueInstance.InitData();
                    }
                }
            }
            else
            {
                uniqueInstance.InitData();
            }
            return uniqueInstance;
        }

        /// <summary>
        /// Sets SelectedBirth back to the first preset, which through its setter also collapses the
        /// custom controls. The isInit argument does not change anything here.
        /// </summary>
        private void InitData(bool isInit = true)
        {
            if (uniqueInstance != null)
            {
                SelectedBirth = BirthList.FirstOrDefault();
            }
        }

        /// <summary>
        /// Twelve items whose Value is the month number 1 to 12 and whose Text is the same number
        /// as a string. The constructor relies on index month-1 holding that month.
        /// </summary>
        private ObservableCollection<ListItemTV> GetMonths()
        {
            return new ObservableCollection<ListItemTV>()
            {
                new ListItemTV(){Text=1.ToString(),Value=1},
                new ListItemTV(){Text=2.ToString(),Value=2},
                new ListItemTV(){Text=3.ToString(),Value=3},
                new ListItemTV(){Text=4.ToString(),Value=4},
                new ListItemTV(){Text=5.ToString(),Value=5},
                new ListItemTV(){Text=6.ToString(),Value=6},
                new ListItemTV(){Text=7.ToString(),Value=7},
                new ListItemTV(){Text=8.ToString(),Value=8},
                new ListItemTV(){Text=9.ToString(),Value=9},
                new ListItemTV(){Text=10.ToString(),Value=10},
                new ListItemTV(){Text=11.ToString(),Value=11},
                new ListItemTV(){Text=12.ToString(),Value=12}
            };
        }

        /// <summary>
        /// Dates here are captured once, when the singleton is built.
        /// ReturnBirthdayRangeOfSelection recomputes the today, tomorrow, next-seven-days and month
        /// bounds from the current time.
        /// </summary>
        private ObservableCollection<TimeSelect> GetMemeberRange()
        {
            DateTime now = DateTime.Now;
            return new ObservableCollection<TimeSelect>()
            {
                new TimeSelect(){StartTime=null,EndTime=null,Name="全部" },
                new TimeSelect(){StartTime=now.Date,EndTime=now.Date,Name="当天" },
                new TimeSelect(){StartTime=now.AddDays(1).Date,EndTime=now.AddDays(1).Date,Name="明天" },
                new TimeSelect(){StartTime=now.AddDays(1).Date,EndTime=now.AddDays(7).Date,Name="后七天" },
                new TimeSelect(){StartTime=now,EndTime=now.Date,Name="本月" },
                new TimeSelect(){StartTime=now,EndTime=now,Name="下月" },
                new TimeSelect(){StartTime=now.Date,EndTime=null,Name="自定义" }
            };
        }

        /// <summary>
        /// Refills one day list with items 1 to days. LisType 1 fills DayList1 and selects its
        /// first day. Any other value fills DayList2 and selects its last day. So a fresh month
        /// pair defaults to the whole span, for example April gives days 1 to 30 with day 30
        /// selected.
        /// </summary>
        private void GetDay(int LisType, int Month)
        {
            int days = GetMaxDay(Month);
            if (LisType == 1)
            {
                DayList1.Clear();
                for (int i = 1; i <= days; i++)
                {
                    DayList1.Add(new ListItemTV() { Text = i.ToString(), Value = i });
                }
                SelectedDay1 = DayList1[0];
            }
            else
            {
                DayList2.Clear();
                for (int i = 1; i <= days; i++)
                {
                    DayList2.Add(new ListItemTV() { Text = i.ToString(), Value = i });
                }
                SelectedDay2 = DayList2[days - 1];
            }
        }

        /// <summary>
        /// Returns 31 for months 1, 3, 5, 7, 8, 10 and 12, and 29 for month 2 whatever the year. It
        /// returns 30 for 4, 6, 9 and 11 and for any other integer.
        /// </summary>
        private int GetMaxDay(int Month)
        {
            int days = 30;
            switch (Month)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    days = 31;
                    break;
                case 2:
                    days = 29;
                    break;
                default:
                    days = 30;
                    break;
            }
            return days;
        }

        /// <summary>
        /// Reads the current time on each call, so the presets track today rather than the
        /// construction time. Each bound is month*100+day, for example March 5 gives 305.
        /// </summary>
        public BirthDayDic ReturnBirthdayRangeOfSelection()
        {
            BirthDayDic dic = new BirthDayDic();
            try
            {
                DateTime now = DateTime.Now;
                // The "全部" preset leaves all three fields null, meaning no birthday filter.
                if (SelectedBirth.Name == "全部")
                {
                    dic.BirthQuery1 = null;
                    dic.BirthQuery2 = null;
                    dic.BirthCompare = null;
                }
                else
                {
                    // "当天" and "明天" give a single day, so both bounds are equal and the comparison
                    // below yields 2.
                    if (SelectedBirth.Name == "当天" || SelectedBirth.Name == "明天")
                    {
                        DateTime day = SelectedBirth.Name == "当天" ? now.Date : now.AddDays(1).Date;
                        dic.BirthQuery1 = day.Month * 100 + day.Day;
                        dic.BirthQuery2 = day.Month * 100 + day.Day;
                    }
                    else if (SelectedBirth.Name == "后七天")
                    {
                        // Covers tomorrow through seven days ahead. From December 28 the start is
                        // December 29, which gives 1229, and the end is January 4, which gives
                        // 104. Because 1229 > 104, BirthCompare becomes 3, the range that wraps
                        // past year end.
                        DateTime start = now.AddDays(1).Date;
                        DateTime end = now.AddDays(7).Date;
                        dic.BirthQuery1 = start.Month * 100 + start.Day;
                        dic.BirthQuery2 = end.Month * 100 + end.Day;
                    }
                    else if (SelectedBirth.Name == "本月")
                    {
                        // Day 31 is used as the upper bound for every month, so in June the bounds
                        // are 601 to 631. The start is always below the end, so this gives 1.
                        dic.BirthQuery1 = now.Month * 100 + 1;
                        dic.BirthQuery2 = now.Month * 100 + 31;

                    }
                    else if (SelectedBirth.Name == "下月")
                    {
                        // AddMonths moves December to January, so the bounds become 101 to 131
                        // rather than a thirteenth month.
                        dic.BirthQuery1 = now.AddMonths(1).Month * 100 + 1;
                        dic.BirthQuery2 = now.AddMonths(1).Month * 100 + 31;
                    }
                    else
                    {
                        // Any other name falls here, including a null Name from the placeholder
                        // that the SelectedBirth getter creates. The bounds come from the two
                        // month and day selections.
                        dic.BirthQuery1 = Convert.ToInt32(SelectedMonth1.Value) * 100 + Convert.ToInt32(SelectedDay1.Value);
                        dic.BirthQuery2 = Convert.ToInt32(SelectedMonth2.Value) * 100 + Convert.ToInt32(SelectedDay2.Value);
                    }
                    // Comparisons on int? are false when either side is null. So only two real,
                    // unequal bounds give 3 or 1, and equal bounds give 2.
                    if (dic.BirthQuery1 > dic.BirthQuery2 && dic.BirthQuery1.HasValue && dic.BirthQuery2.HasValue)
                    {
                        dic.BirthCompare = 3; //反向区间查询
                    }
                    else if (dic.BirthQuery1 < dic.BirthQuery2 && dic.BirthQuery1.HasValue && dic.BirthQuery2.HasValue)
                    {
                        dic.BirthCompare = 1;//正向区间查询
                    }
                    else
                    {//查询当天
                        dic.BirthCompare = 2;
                    }
                }
                return dic;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The getter never returns null; when nothing has been assigned it creates an empty
        /// collection.
        /// </summary>
        public ObservableCollection<TimeSelect> BirthList
        {
            get
            {
                if (_BirthList == null)
                    _BirthList = new ObservableCollection<TimeSelect>();
                return _BirthList;
            }
            set
            {
                _BirthList = value;
                RaisePropertyChanged("BirthList");
            }
        }

        /// <summary>
        /// 月份列表
        /// </summary>
        public ObservableCollection<ListItemTV> MonthList
        {
            get { return _MonthList; }
            set
            {
                _MonthList = value;
                RaisePropertyChanged("MonthList");
            }
        }

        /// <summary>
        /// 第一个日期列表
        /// </summary>
        public ObservableCollection<ListItemTV> DayList1
        {
            get { return _DayList1; }
            set
            {
                _DayList1 = value;
                RaisePropertyChanged("DayList1");
            }
        }

        /// <summary>
        /// 第二个日期列表
        /// </summary>
        public ObservableCollection<ListItemTV> DayList2
        {
            get { return _DayList2; }
            set
            {
                _DayList2 = value;
                RaisePropertyChanged("DayList2");
            }
        }

        /// <summary>
        /// 选择月份（开始）
        /// </summary>
        public ListItemTV SelectedMonth1
        {
            // A non-null month immediately rebuilds DayList1, which resets SelectedDay1 to day 1
            // before the change notification is raised.
            get { return _SelectedMonth1; }
            set
            {
                _SelectedMonth1 = value;
                if (_SelectedMonth1 != null)
                {
                    GetDay(1, Convert.ToInt32(_SelectedMonth1.Value));
                }
                RaisePropertyChanged("SelectedMonth1");
            }
        }

        /// <summary>
        /// 选择月份（结束）
        /// </summary>
        public ListItemTV SelectedMonth2
        {
            get { return _SelectedMonth2; }
            // Unlike SelectedMonth1, this setter parses Text rather than Value. The two agree for
            // items built by GetMonths. The rebuild resets SelectedDay2 to the last day of the
            // month.
            set
            {
                _SelectedMonth2 = value;
                if (_SelectedMonth2 != null)
                {
                    GetDay(2, Convert.ToInt32(_SelectedMonth2.Text));
                }
                RaisePropertyChanged("SelectedMonth2");
            }
        }

        /// <summary>
        /// 选择日期（开始）
        /// </summary>
        public ListItemTV SelectedDay1
        {
            get { return _SelectedDay1; }
            set
            {
                _SelectedDay1 = value;
                RaisePropertyChanged("SelectedDay1");
            }
        }

        /// <summary>
        /// 选择日期（结束）
        /// </summary>
        public ListItemTV SelectedDay2
        {
            get { return _SelectedDay2; }
            set
            {
                _SelectedDay2 = value;
                RaisePropertyChanged("SelectedDay2");
            }
        }

        /// <summary>
        /// The getter never returns null. If null is assigned, it substitutes a TimeSelect with no
        /// Name, so the non-null test in the setter always passes.
        /// </summary>
        public TimeSelect SelectedBirth
        {
            get
            {
                if (_SelectedBirth == null)
                {
                    _SelectedBirth = new TimeSelect();
                }
                return _SelectedBirth;
            }
            set
            {
                _SelectedBirth = value;
                if (SelectedBirth != null)
                {
                    // Only the "自定义" preset shows the custom month/day controls; every other
                    // value, including the nameless placeholder, collapses them.
                    if (SelectedBirth.Name == "自定义")
                    {
                        CustomTimeVis = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        CustomTimeVis = System.Windows.Visibility.Collapsed;
                    }
                }
                RaisePropertyChanged("SelectedBirth");
            }
        }

        public System.Windows.Visibility CustomTimeVis
        {
            get { return _CustomTimeVis; }
            set
            {
                _CustomTimeVis = value;
                RaisePropertyChanged("CustomTimeVis");
            }
        }
    }

    /// <summary>
    /// Result of ReturnBirthdayRangeOfSelection, with each bound encoded as month*100+day.
    /// </summary>
    public class BirthDayDic
    {
        /// <summary>
        /// Start bound, for example 1229 for December 29. It is null when no filter applies.
        /// </summary>
        public int? BirthQuery1 { get; set; }

        public int? BirthQuery2 { get; set; }

        /// <summary>
        /// 1.正向2.当天3.反向
        /// </summary>
        public short? BirthCompare { get; set; }
    }

    public class ListItemTV
    {
        public string Text { get; set; }

        public object Value { get; set; }

        /// <summary>
        /// Returns Text, so a list control that shows items through ToString displays the plain
        /// number.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }

    /// <summary>
    /// One preset range. ReturnBirthdayRangeOfSelection and the SelectedBirth setter match on Name;
    /// the shown code only assigns the two times.
    /// </summary>
    public class TimeSelect
    {
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public string Name { get; set; }
    }
}
