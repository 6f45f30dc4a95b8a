/*
 * Edits a time parameter that has two modes. The value "25:00" in FirstValue means the daily
 * first-handover mode, and anything else is a fixed hour:minute. The constructor picks the mode
 * from FirstValue. SelectedTimeMode shows or hides the fixed-time pickers and writes the mode's
 * value, and CurHour and CurMin write the picked fixed time back into FirstValue.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class ShiftBusinessRptVM : BaseViewModel
    {
        /// <summary>
        /// Hour and minute parsed from FirstValue, set only in the constructor and only for a fixed
        /// time; they stay null when the parameter starts in daily mode.
        /// </summary>
        private String _hour;
        private String _min;

        /// <summary>
        /// Starts collapsed; the constructor sets it through SelectedTimeMode before any binding
        /// can read it.
        /// </summary>
        private Visibility _FixedTimeVisibility = Visibility.Collapsed;

        public Visibility FixedTimeVisibility
        {
            get { return _FixedTimeVisibility; }
            set { _FixedTimeVisibility = value; RaisePropertyChanged("FixedTimeVisibility"); }
        }

        /// <summary>
        /// The two mode labels. SelectedTimeMode compares against these exact strings, so renaming
        /// one here breaks the match there.
        /// </summary>
        private ObservableCollection<string> _TimeModeList = new ObservableCollection<string>() { "固定时间点", "每日首次交班时间" };

        public ObservableCollection<string> TimeModeList
        {
            get { return _TimeModeList; }
            set { _TimeModeList = value; RaisePropertyChanged("TimeModeList"); }
        }

        private String _SelectedTimeMode;

        public String SelectedTimeMode
        {
            get { return _SelectedTimeMode; }
            set
            {
                _SelectedTimeMode = value;
                RaisePropertyChanged("SelectedTimeMode");
                // When the fixed-time mode has no loaded time, it defaults to 06:00; each setter
                // saves as it differs from the stored value, and the shown time is stored below.
                if (_SelectedTimeMode == "固定时间点")
                {
                    FixedTimeVisibility = Visibility.Visible;
                    // Starting in daily mode leaves _hour null, so each switch to fixed time
                    // resets to 06:00; if the parameter started as a fixed time, the last picked
                    // time is kept.
                    if (string.IsNullOrWhiteSpace(_hour))
                    {
                        // When no minute has been picked yet, this runs through the CurHour setter
                        // while CurMin is still null. FirstValue briefly becomes "06:" before
                        // CurMin and the line below set "06:00".
                        CurHour = "06";
                    }
                    if (string.IsNullOrWhiteSpace(_min))
                    {
                        CurMin = "00";
                    }
                    ThSysConstant.FirstValue = CurHour + ":" + CurMin;
                }
                else if (_SelectedTimeMode == "每日首次交班时间")
                {
                    FixedTimeVisibility = Visibility.Collapsed;
                    ThSysConstant.FirstValue = ("25:00");//每日首次交班保存时间为：25：00
                }

            }
        }

        private String _curHour;

        public String CurHour
        {
            get
            {
                if (_curHour == null)
                {
                    _curHour = _hour;
                }
                return _curHour;
            }
            set
            {
                _curHour = value;
                RaisePropertyChanged("CurHour");
                // A value is saved only when it differs from the stored time, so re-picking the
                // current hour alone saves nothing.
                if (ThSysConstant.FirstValue != CurHour + ":" + CurMin)
                {
                    ThSysConstant.FirstValue = CurHour + ":" + CurMin;
                }
            }
        }
        private String _curMin;

        public String CurMin
        {
            get
            {
                if (_curMin == null)
                {
                    _curMin = _min;
                }
                return _curMin;
            }
            set
            {
                _curMin = value;
                RaisePropertyChanged("CurMin");
                // Same rule for the minute: picking "45" while the stored time is "22:30" stores
                // "22:45".
                if (ThSysConstant.FirstValue != CurHour + ":" + CurMin)
                {
                    ThSysConstant.FirstValue = CurHour + ":" + CurMin;
                }
            }
        }

        private List<String> _hourList;

        public List<String> HourList
        {
            get
            {
                if (_hourList == null)
                {
                    _hourList = new List<string>();
                    // Builds the padded hours "00" to "23" once, matching the two-digit form the
                    // setters save.
                    for (int i = 0; i <= 23; i++)
                    {
                        if (i < 10)
                        {
                            _hourList.Add("0" + i.ToString());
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

        private List<String> _minList;

        public List<String> MinList
        {
            get
            {
                if (_minList == null)
                {
                    _minList = new List<string>();
                    // Minutes "00" to "59", built the same way on first read.
                    for (int i = 0; i <= 59; i++)
                    {
                        if (i < 10)
                        {
                            _minList.Add("0" + i.ToString());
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
        private SysParaModel _thSysConstant;       //单值数据

        public SysParaModel ThSysConstant
        {
            get
            {
                return _thSysConstant;
            }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        public ShiftBusinessRptVM(SysParaModel thSys)
        {
            ThSysConstant = thSys;
            // This branch never parses, since 25 is not in HourList; selecting the mode writes the
            // same "25:00" back.
            if (thSys.FirstValue == "25:00")
            {
                FixedTimeVisibility = Visibility.Collapsed;
                SelectedTimeMode = TimeModeList.First(x => x == "每日首次交班时间");//每日首次交班保存时间为：25：00

            }
            else
            {
                // _hour and _min must be set before SelectedTimeMode, or its setter would see them
                // blank and replace the stored time with 06:00. A stored "22:30" is instead
                // written back unchanged.
                string[] s = ThSysConstant.FirstValue.Split(':');
                _hour = s[0];
                _min = s[1];
                FixedTimeVisibility = Visibility.Visible;
                SelectedTimeMode = TimeModeList.First(x => x == "固定时间点");
            }
        }
    }
}
