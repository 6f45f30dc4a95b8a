// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.UnitGuaDetailModel），成员按调用方（022、025）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 单位挂账明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class UnitGuaDetailModel : BaseViewModel
    {
        /// <summary>
        /// Holds a StartTime/EndTime window, a bool IsAll, and several strings for classification,
        /// creator, hotel, site, settlement text and unit name. Each property stores its value and
        /// then calls RaisePropertyChanged with the literal name, and the class performs no
        /// validation.
        /// </summary>
        private string _classifyCode;
        public string ClassifyCode
        {
            get { return _classifyCode; }
            set { _classifyCode = value; RaisePropertyChanged("ClassifyCode"); }
        }

        private string _createrName;
        public string CreaterName
        {
            get { return _createrName; }
            set { _createrName = value; RaisePropertyChanged("CreaterName"); }
        }

        private DateTime? _endTime;
        public DateTime? EndTime
        {
            get { return _endTime; }
            set { _endTime = value; RaisePropertyChanged("EndTime"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// IsAll is a plain bool that defaults to false. The class has no logic beyond storage, so
        /// setting it to true does not clear or override any other filter.
        /// </summary>
        private bool _isAll;
        public bool IsAll
        {
            get { return _isAll; }
            set { _isAll = value; RaisePropertyChanged("IsAll"); }
        }

        /// <summary>
        /// SettleStr is free text; this class does not parse any format or list of settlement
        /// values it may carry.
        /// </summary>
        private string _settleStr;
        public string SettleStr
        {
            get { return _settleStr; }
            set { _settleStr = value; RaisePropertyChanged("SettleStr"); }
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

        /// <summary>
        /// Unitname, with a lower-case n, notifies as "Unitname", so the string has to change
        /// together with the property name.
        /// </summary>
        private string _unitname;
        public string Unitname
        {
            get { return _unitname; }
            set { _unitname = value; RaisePropertyChanged("Unitname"); }
        }
    }
}
