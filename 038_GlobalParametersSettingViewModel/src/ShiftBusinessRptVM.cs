/*
 * Edits one THSysConstant whose FirstValue holds either a fixed hour:minute time or "25:00", the
 * value this code stores for the "每日首次交班时间" mode. The constructor reads FirstValue to pick the
 * mode. Every later change to SelectedTimeMode, CurHour or CurMin writes the result straight back
 * into that same entity, so the entity itself holds the edited value. HourList and MinList feed
 * the pickers with zero-padded strings.
 */
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace GlobalParametersSetting.ViewModel
{
    public class ShiftBusinessRptVM : BaseViewModel
    {
        /// <summary>
        /// Hour and minute parsed from FirstValue by the constructor. They stay null after a
        /// "25:00" start or when FirstValue lacks exactly one colon. They seed CurHour and CurMin,
        /// and they decide whether SelectedTimeMode fills in defaults.
        /// </summary>
        private string _hour;
        private string _min;
        private string _SelectedTimeMode;
        /// <summary>
        /// 界面显示时间段类型
        /// </summary>
        private Visibility _FixedTimeVisibility = Visibility.Collapsed;

        /// <summary>
        /// 时间模式列表
        /// </summary>
        private ObservableCollection<string> _TimeModeList = new ObservableCollection<string>() { "固定时间点", "每日首次交班时间" };
        /// <summary>
        /// Picked hour and minute; each getter fills them from _hour and _min on first read.
        /// </summary>
        private string _curHour;
        private string _curMin;
        private List<string> _hourList;
        private List<string> _minList;
        private THSysConstant _thSysConstant;

        public ShiftBusinessRptVM(THSysConstant thSys)
        {
            // Must be set first, because the SelectedTimeMode setter writes to
            // ThSysConstant.FirstValue.
            this.ThSysConstant = thSys;
            if (thSys.FirstValue == "25:00")
            {
                this.FixedTimeVisibility = Visibility.Collapsed;
                this.SelectedTimeMode = TimeModeList.First(x => x == "每日首次交班时间");
            }
            else
            {
                // Only a value with exactly one colon is parsed: "07:15" gives "07" and "15",
                // while "7" or "1:2:3" leave _hour and _min null, so the setter falls back to
                // 06:00. A null FirstValue makes Split throw.
                string[] Time = ThSysConstant.FirstValue.Split(':');
                if (Time.Length == 2)
                {
                    _hour = Time[0];
                    _min = Time[1];
                }
                this.FixedTimeVisibility = Visibility.Visible;
                this.SelectedTimeMode = TimeModeList.First(x => x == "固定时间点");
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
        public ObservableCollection<string> TimeModeList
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
        public string SelectedTimeMode
        {
            get { return _SelectedTimeMode; }
            set
            {
                _SelectedTimeMode = value;
                RaisePropertyChanged("SelectedTimeMode");
                // The fixed mode writes a concrete time and defaults to 06:00 when nothing was
                // parsed. The test is on _hour, not CurHour, so after a "25:00" start this resets
                // the picked time to 06:00 each time the mode is chosen again. Any other value,
                // including null, changes neither FirstValue nor visibility.
                if (_SelectedTimeMode == "固定时间点")
                {
                    FixedTimeVisibility = Visibility.Visible;
                    if (string.IsNullOrWhiteSpace(_hour))
                    {
                        // The CurHour setter already writes FirstValue, briefly "06:" while CurMin
                        // is still null; the assignment after these checks writes the final pair.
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
                    ThSysConstant.FirstValue = "25:00";
                }
            }
        }

        public string CurHour
        {
            get
            {
                // While _hour is null the getter keeps returning null and retries on every read.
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
                // FirstValue is rewritten whenever the picked time differs from it, so picking
                // the original hour again also writes it back.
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
                    _curMin = _min;
                }
                return _curMin;
            }
            set
            {
                _curMin = value;
                RaisePropertyChanged("CurMin");
                // Same rule as CurHour.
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
                // Replacing the entity re-reads nothing, so the mode and the picked time keep
                // their old values.
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }


    }
}
