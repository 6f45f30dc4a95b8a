/*
 * Edits a parameter stored as "HH:mm" text in FirstValue through separate hour and minute pickers.
 * The constructor splits the stored text once. CurHour and CurMin start from those parts on first
 * read. Each change to either rebuilds the combined text and writes it into the shared model.
 * HourList and MinList supply zero-padded choices that match the stored format.
 */
using MELREVIO.Shared.BaseModel;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;

namespace ALMERO.StockManage.ParameterViewModel
{
    public class WDateTimeVm : BaseViewModel
    {
        private string _hour;
        private string _min;
        private string _curHour;
        private string _curMin;
        private List<string> _hourList;
        private List<string> _minList;
        private StockSysParaModel _thSysConstant;

        public WDateTimeVm(StockSysParaModel sysPara)
        {
            ThSysConstant = sysPara;
            // For "08:30", _hour becomes "08" and _min "30". A value without a colon throws an
            // index error on the second part. Text after a second colon is ignored.
            var strarr = ThSysConstant.FirstValue.Split(':');
            _hour = strarr[0];
            _min = strarr[1];
        }

        public string CurHour
        {
            get
            {
                // The split parts are copied in lazily, so the first read of either picker shows
                // the stored time.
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

                // Compared with the stored value, so picking the original hour back also
                // rewrites FirstValue.
                if (ThSysConstant.FirstValue != CurHour + ":" + CurMin)
                {
                    // Combining with the current minute keeps the other half. Picking "09" with
                    // minute "30" stores "09:30".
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
                // The same rule applies to the minute.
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
                    // Single digits get a leading zero, so 7 becomes "07". The list entries then
                    // match the two-digit parts split from a stored value such as "07:05".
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

        public List<string> MinList
        {
            get
            {
                if (_minList == null)
                {
                    _minList = new List<string>();
                    // Builds "00" to "59" the same way, so minute text read from FirstValue
                    // matches a list entry.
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

        public StockSysParaModel ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }
    }
}
