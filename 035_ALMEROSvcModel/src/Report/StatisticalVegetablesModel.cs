// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.StatisticalVegetablesModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 菜品统计报表查询条件与结果
    /// </summary>
    [Serializable]
    public class StatisticalVegetablesModel : BaseViewModel
    {
        /// <summary>
        /// Carries two separate optional date ranges (Bigtime/Endtime and
        /// BeginOperateTime/EndOperateTime), an optional int flag, and several string codes and
        /// names. Every setter stores the value and then calls RaisePropertyChanged with a literal
        /// name. The two ranges are stored independently, so setting one never changes the other.
        /// </summary>
        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; RaisePropertyChanged("AreaCode"); }
        }

        private DateTime? _beginOperateTime;
        public DateTime? BeginOperateTime
        {
            get { return _beginOperateTime; }
            set { _beginOperateTime = value; RaisePropertyChanged("BeginOperateTime"); }
        }

        private DateTime? _bigtime;
        public DateTime? Bigtime
        {
            get { return _bigtime; }
            set { _bigtime = value; RaisePropertyChanged("Bigtime"); }
        }

        private string _dishName;
        public string DishName
        {
            get { return _dishName; }
            set { _dishName = value; RaisePropertyChanged("DishName"); }
        }

        private DateTime? _endOperateTime;
        public DateTime? EndOperateTime
        {
            get { return _endOperateTime; }
            set { _endOperateTime = value; RaisePropertyChanged("EndOperateTime"); }
        }

        private DateTime? _endtime;
        public DateTime? Endtime
        {
            get { return _endtime; }
            set { _endtime = value; RaisePropertyChanged("Endtime"); }
        }

        /// <summary>
        /// IsloadMenuDetail is an int? rather than a bool, so null, zero and every other number are
        /// distinct values; the class attaches no meaning to any of them.
        /// </summary>
        private int? _isloadMenuDetail;
        public int? IsloadMenuDetail
        {
            get { return _isloadMenuDetail; }
            set { _isloadMenuDetail = value; RaisePropertyChanged("IsloadMenuDetail"); }
        }

        private string _orderType;
        public string OrderType
        {
            get { return _orderType; }
            set { _orderType = value; RaisePropertyChanged("OrderType"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _typeCode;
        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; RaisePropertyChanged("TypeCode"); }
        }

        /// <summary>
        /// WhereSiteCode is a separate field from SiteCode; assigning one leaves the other
        /// untouched.
        /// </summary>
        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }

        /// <summary>
        /// This property is named hotelcode in lower case and notifies with the string "hotelcode".
        /// Member names are case-sensitive in C#, so a binding or lookup that uses HotelCode will
        /// not match it.
        /// </summary>
        private string _hotelcode;
        public string hotelcode
        {
            get { return _hotelcode; }
            set { _hotelcode = value; RaisePropertyChanged("hotelcode"); }
        }
    }
}
