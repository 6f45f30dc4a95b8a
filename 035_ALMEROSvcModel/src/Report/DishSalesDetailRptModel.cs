// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.DishSalesDetailRptModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 菜品销售明细报表查询条件与结果
    /// </summary>
    [Serializable]
    public class DishSalesDetailRptModel : BaseViewModel
    {
        private string _areaCode;
        public string AreaCode
        {
            get { return _areaCode; }
            set { _areaCode = value; RaisePropertyChanged("AreaCode"); }
        }

        /// <summary>
        /// All four checkout and operate bounds are non-nullable DateTime, so an unset bound reads
        /// as DateTime.MinValue (0001-01-01) and cannot be told from a deliberately chosen minimum.
        /// </summary>
        private DateTime _beginCheckoutTime;
        public DateTime BeginCheckoutTime
        {
            get { return _beginCheckoutTime; }
            set { _beginCheckoutTime = value; RaisePropertyChanged("BeginCheckoutTime"); }
        }

        private DateTime _beginOperateTime;
        public DateTime BeginOperateTime
        {
            get { return _beginOperateTime; }
            set { _beginOperateTime = value; RaisePropertyChanged("BeginOperateTime"); }
        }

        private string _dishNumber;
        public string DishNumber
        {
            get { return _dishNumber; }
            set { _dishNumber = value; RaisePropertyChanged("DishNumber"); }
        }

        private DateTime _endCheckoutTime;
        public DateTime EndCheckoutTime
        {
            get { return _endCheckoutTime; }
            set { _endCheckoutTime = value; RaisePropertyChanged("EndCheckoutTime"); }
        }

        private DateTime _endOperateTime;
        public DateTime EndOperateTime
        {
            get { return _endOperateTime; }
            set { _endOperateTime = value; RaisePropertyChanged("EndOperateTime"); }
        }

        /// <summary>
        /// The property is spelled Hotelcode and raises "Hotelcode", unlike the HotelCode of the
        /// sibling models, so binding or mapping by name must use this exact casing.
        /// </summary>
        private string _hotelcode;
        public string Hotelcode
        {
            get { return _hotelcode; }
            set { _hotelcode = value; RaisePropertyChanged("Hotelcode"); }
        }

        /// <summary>
        /// IsloadMenuDetail is int? rather than bool, so it can carry null, zero or any other
        /// integer; nothing here limits it to two values.
        /// </summary>
        private int? _isloadMenuDetail;
        public int? IsloadMenuDetail
        {
            get { return _isloadMenuDetail; }
            set { _isloadMenuDetail = value; RaisePropertyChanged("IsloadMenuDetail"); }
        }

        /// <summary>
        /// OrderType is a string here, stored as given with no check against any list of values.
        /// </summary>
        private string _orderType;
        public string OrderType
        {
            get { return _orderType; }
            set { _orderType = value; RaisePropertyChanged("OrderType"); }
        }

        /// <summary>
        /// Every setter stores first and then raises, with no comparison against the old value, so
        /// reassigning the same SiteCode still raises a change.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }
    }
}
