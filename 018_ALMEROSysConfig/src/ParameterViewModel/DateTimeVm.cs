/*
 * Edits an hour:minute parameter. The constructor splits FirstValue at the colon into the starting
 * hour and minute, CurHour and CurMin take those values on first read, and setting either one
 * joins both back into FirstValue. HourList and MinList supply the zero-padded choices.
 */
using System;
using System.Collections.Generic;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SysConfig.ParameterViewModel
{
    public class DateTimeVm : BaseViewModel
    {
        /// <summary>
        /// Starting parts of FirstValue, fixed at construction; "08:30" gives "08" and "30".
        /// </summary>
        private String _hour;
        private String _min;

        private String _curHour;

        public String CurHour
        {
            get
            {
                // A null backing value means not yet read or set, so the constructor's hour is
                // copied in; setting CurHour to null brings this fallback back.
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
                // This compares against the stored value, so FirstValue is rewritten whenever the
                // picked time differs from it.
                if (CurHour + ":" + CurMin != ThSysConstant.FirstValue)
                {
                    // Reading CurMin here may first pull in the constructor's minute; with a
                    // stored "08:30", picking "09" stores "09:30".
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
                // Same rule as the hour: the write is skipped when the time equals the stored
                // one.
                if (CurHour + ":" + CurMin != ThSysConstant.FirstValue)
                {
                    // With a stored "08:30", picking "45" stores "08:45".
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
                    // Builds "00" through "23" once; the padding keeps the strings in the same
                    // two-digit form the setters write.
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
                    // Same lazy list for minutes, "00" through "59".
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

        public DateTimeVm(SysParaModel sysPara)
        {
            ThSysConstant = sysPara;
            // FirstValue needs at least one colon. With none, s[1] throws
            // IndexOutOfRangeException, and any text after a second colon is ignored.
            string[] s = ThSysConstant.FirstValue.Split(':');
            _hour = s[0];
            _min = s[1];
        }


    }
}
