// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.SurchargeDetailModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 附加费明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class SurchargeDetailModel : BaseViewModel
    {
        /// <summary>
        /// Holds an area code, hotel and site codes, an optional int DishFlag and a start/end time
        /// pair, each with a store-then-notify setter.
        /// </summary>
        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; RaisePropertyChanged("AreaCode"); }
        }

        /// <summary>
        /// DishFlag is int?, so null is distinct from 0, and no set of allowed values is enforced.
        /// </summary>
        private int? _dishFlag;
        public int? DishFlag
        {
            get { return _dishFlag; }
            set { _dishFlag = value; RaisePropertyChanged("DishFlag"); }
        }

        /// <summary>
        /// Unlike StartTime, EntTime is a non-nullable DateTime, so an unset value reads as
        /// DateTime.MinValue rather than null. A check for a missing end time has to compare
        /// against that default.
        /// </summary>
        private DateTime _entTime;
        public DateTime EntTime
        {
            get { return _entTime; }
            set { _entTime = value; RaisePropertyChanged("EntTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }
    }
}
