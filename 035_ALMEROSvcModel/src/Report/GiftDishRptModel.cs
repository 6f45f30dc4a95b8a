// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.GiftDishRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 赠菜明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class GiftDishRptModel : BaseViewModel
    {
        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        /// <summary>
        /// EntTime here is nullable, so it starts as null and can be set back to null; StartTime
        /// below works the same way.
        /// </summary>
        private DateTime? _entTime;
        public DateTime? EntTime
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

        /// <summary>
        /// Operator is a string stored as given. The name is legal as a property because only the
        /// lowercase form is a C# keyword.
        /// </summary>
        private string _operator;
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; RaisePropertyChanged("Operator"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        /// <summary>
        /// Setting StartTime performs no comparison with EntTime, so any pair of values is
        /// accepted.
        /// </summary>
        private DateTime? _startTime;
        public DateTime? StartTime
        {
            get { return _startTime; }
            set { _startTime = value; RaisePropertyChanged("StartTime"); }
        }
    }
}
