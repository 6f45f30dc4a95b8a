// 补写：首次提交缺少此类（GlobalParametersSetting.ViewModel.DateTimeVm，GlobalSettingVm 与 046 LS_GlobalSettingVm 按 ControlType "3" 创建）。
// 照 018 ALMERO.SysConfig.ParameterViewModel.DateTimeVm 写出，参数实体换成 THSysConstant。
using System;
using System.Collections.Generic;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Hotel;

namespace GlobalParametersSetting.ViewModel
{
    /// <summary>
    /// 时间类型的系统参数：FirstValue 以 "HH:mm" 保存
    /// </summary>
    public class DateTimeVm : BaseViewModel
    {
        /// <summary>
        /// Parts of FirstValue split out in the constructor. They serve only as the initial values
        /// for CurHour and CurMin.
        /// </summary>
        private String _hour;
        private String _min;

        private String _curHour;

        public String CurHour
        {
            get
            {
                // Null means not yet read: the first get copies _hour. Setting CurHour to null
                // makes the next read fall back to that initial hour.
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
                // Writes the combined "HH:mm" text only when it differs. For example, with CurMin
                // "30", setting CurHour to "09" stores "09:30".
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
                // This rebuilds the text from both parts. A stored "08:30:00" becomes "08:15" once
                // CurMin is set to "15", which drops the trailing part.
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
                    for (int i = 0; i <= 23; i++)
                    {
                        // Hours are zero-padded, so 7 becomes "07". A stored hour written as "7"
                        // matches no entry in the list.
                        _hourList.Add(i < 10 ? "0" + i.ToString() : i.ToString());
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
                    for (int i = 0; i <= 59; i++)
                    {
                        // Builds "00" to "59" with the same padding as the hours.
                        _minList.Add(i < 10 ? "0" + i.ToString() : i.ToString());
                    }
                }
                return _minList;
            }
        }

        private THSysConstant _thSysConstant;       //单值数据

        public THSysConstant ThSysConstant
        {
            get { return _thSysConstant; }
            set
            {
                _thSysConstant = value;
                RaisePropertyChanged("ThSysConstant");
            }
        }

        public DateTimeVm(THSysConstant thSys)
        {
            ThSysConstant = thSys;
            // FirstValue must hold at least one colon: without one, s[1] throws an index
            // exception, and a null FirstValue throws on Split. Any parts after the second are
            // ignored.
            string[] s = ThSysConstant.FirstValue.Split(':');
            _hour = s[0];
            _min = s[1];
        }
    }
}
