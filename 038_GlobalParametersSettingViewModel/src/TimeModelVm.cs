/*
 * Edits one THSysConstant whose FirstValue holds an hour:minute time and whose SecondValue holds
 * the code of a rule chosen from TimeModeList. Only an entity with Code "YD-BL" gets the three
 * rule options. For any other code the list stays empty and nothing is selected, though CurHour
 * and CurMin still write FirstValue when set. Selecting an option copies the current time into it
 * and writes both values back to the entity.
 */
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common.ViewModelBase;

namespace GlobalParametersSetting.ViewModel
{
    public class TimeModelVm : BaseViewModel
    {
        /// <summary>
        /// Parsed from FirstValue; for "YD-BL" an empty part becomes "23" or "59". CurHour and
        /// CurMin copy them on first read.
        /// </summary>
        private string hour;
        private string min;
        /// <summary>
        /// 界面显示时间段类型
        /// </summary>
        private Visibility _FixedTimeVisibility = Visibility.Collapsed;

        /// <summary>
        /// 时间模式列表
        /// </summary>
        private ObservableCollection<TimeSelectModel> _TimeModeList = new ObservableCollection<TimeSelectModel>();
        private TimeSelectModel _SelectedTimeMode;
        private string _curHour;
        private string _curMin;
        private List<string> _hourList;
        private List<string> _minList;
        private THSysConstant _thSysConstant;

        public TimeModelVm(THSysConstant thSys)
        {
            // Must come first, since the rest of the constructor and every setter reach through
            // ThSysConstant. A null FirstValue makes Split throw.
            this.ThSysConstant = thSys;
            string[] Time = ThSysConstant.FirstValue.Split(':');
            // Exactly one colon is needed: "18:30" gives "18" and "30", and anything else leaves
            // hour and min null.
            if (Time.Length == 2)
            {
                hour = Time[0];
                min = Time[1];
            }
            if (thSys.Code == "YD-BL")
            {
                //不能为空
                if (string.IsNullOrEmpty(hour)) hour = "23";
                if (string.IsNullOrEmpty(min)) min = "59";
                // All three options start with the same time and are all Visible, so switching
                // between them never hides the pickers.
                TimeModeList.Add(new TimeSelectModel()
                {
                    TypeCode = "1",
                    TypeName = "预抵当日固定时间",
                    Vis = Visibility.Visible,
                    CurHour = hour,
                    CurMin = min
                });
                TimeModeList.Add(new TimeSelectModel()
                {
                    TypeCode = "2",
                    TypeName = "预抵次日固定时间",
                    Vis = Visibility.Visible,
                    CurHour = hour,
                    CurMin = min
                });
                TimeModeList.Add(new TimeSelectModel()
                {
                    TypeCode = "3",
                    TypeName = "预离当日固定时间",
                    Vis = Visibility.Visible,
                    CurHour = hour,
                    CurMin = min
                });
                
                // Picks the option whose TypeCode equals SecondValue. If SecondValue is "2" and
                // FirstValue is "bad", hour and min default, CurHour reads "23", and FirstValue
                // becomes "23:59". When no option matches, such as SecondValue null or "4", the
                // result is null and the setter returns early, so neither value is written and the
                // visibility stays Collapsed.
                this.SelectedTimeMode = TimeModeList.Where(x => x.TypeCode == ThSysConstant.SecondValue).FirstOrDefault();
            }
        }

        /// <summary>
        /// 界面显示时间段类型
        /// </summary>
        public Visibility FixedTimeVisibility
        {
            get { return _FixedTimeVisibility; }
            set
            {
                _FixedTimeVisibility = value;
                RaisePropertyChanged("FixedTimeVisibility");
            }
        }

        /// <summary>
        /// 时间模式
        /// </summary>
        public ObservableCollection<TimeSelectModel> TimeModeList
        {
            get { return _TimeModeList; }
            set
            {
                _TimeModeList = value;
                RaisePropertyChanged("TimeModeList");
            }
        }

        /// <summary>
        /// 选择的时间模式
        /// </summary>
        public TimeSelectModel SelectedTimeMode
        {
            get { return _SelectedTimeMode; }
            set
            {
                _SelectedTimeMode = value;
                RaisePropertyChanged("SelectedTimeMode");
                // A null selection still raises the change but leaves the entity and the
                // visibility as they were.
                if (_SelectedTimeMode == null)
                {
                    return;
                }
                ThSysConstant.SecondValue = _SelectedTimeMode.TypeCode;
                FixedTimeVisibility = _SelectedTimeMode.Vis;
                // The option takes the currently shown time, so a time picked earlier is kept
                // when the rule changes.
                _SelectedTimeMode.CurHour = CurHour;
                _SelectedTimeMode.CurMin = CurMin;
                ThSysConstant.FirstValue = _SelectedTimeMode.CurHour + ":" + _SelectedTimeMode.CurMin;
                // Assigning the same values back raises the CurHour and CurMin notifications;
                // their setters find FirstValue already equal and do not rewrite it.
                CurHour = _SelectedTimeMode.CurHour;
                CurMin = _SelectedTimeMode.CurMin;
            }
        }

        public string CurHour
        {
            get
            {
                // While hour is null, as can happen for codes other than "YD-BL", this stays null
                // and is retried on each read.
                if (_curHour == null)
                {
                    _curHour = hour;
                }
                return _curHour;
            }
            set
            {
                _curHour = value;
                RaisePropertyChanged("CurHour");
                // FirstValue is rewritten whenever the picked time differs from it.
                if (ThSysConstant.FirstValue != CurHour + ":" + CurMin)
                {
                    ThSysConstant.FirstValue = CurHour + ":" + CurMin;
                }

            }
        }

        public string CurMin
        {
            get
            {
                if (_curMin == null)
                {
                    _curMin = min;
                }
                return _curMin;
            }
            set
            {
                _curMin = value;
                RaisePropertyChanged("CurMin");
                // While CurHour is still null, setting only the minute writes a value such as
                // ":30".
                if (ThSysConstant.FirstValue != CurHour + ":" + CurMin)
                {
                    ThSysConstant.FirstValue = CurHour + ":" + CurMin;
                }
            }
        }
        public List<string> HourList
        {
            get
            {
                if (_hourList == null)
                {
                    _hourList = new List<string>();
                    // Builds "00" to "23" once, on first read, zero-padded so that 7 appears as
                    // "07".
                    for (int i = 0; i <= 23; i++)
                    {
                        if (i < 10)
                        {
                            _hourList.Add("0" + i);
                        }
                        else
                        {
                            _hourList.Add(i.ToString());
                        }
                    }
                }
                return _hourList;
            }
        }

        public List<string> MinList
        {
            get
            {
                if (_minList == null)
                {
                    _minList = new List<string>();
                    // 60 entries, "00" to "59", built the same way.
                    for (int i = 0; i <= 59; i++)
                    {
                        if (i < 10)
                        {
                            _minList.Add("0" + i);
                        }
                        else
                        {
                            _minList.Add(i.ToString());
                        }
                    }
                }
                return _minList;
            }
        }

        /// <summary>
        /// sysconstant的实体类
        /// </summary>
        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                // Replacing the entity re-parses nothing and does not rebuild TimeModeList, so the
                // options and the picked time stay as they were.
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }
    }
}
