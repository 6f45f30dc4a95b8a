// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.Report4LineModel），成员按调用方（025）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 单位年度报表查询条件（按月）
    /// </summary>
    [Serializable]
    public class Report4LineModel : BaseViewModel
    {
        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        private string _unitCode;
        public string UnitCode
        {
            get { return _unitCode; }
            set { _unitCode = value; RaisePropertyChanged("UnitCode"); }
        }

        private DateTime? _yearMonth;
        public DateTime? YearMonth
        {
            get { return _yearMonth; }
            set { _yearMonth = value; RaisePropertyChanged("YearMonth"); }
        }

        private string _yearMonthStr;
        public string YearMonthStr
        {
            get { return _yearMonthStr; }
            set { _yearMonthStr = value; RaisePropertyChanged("YearMonthStr"); }
        }
    }
}
