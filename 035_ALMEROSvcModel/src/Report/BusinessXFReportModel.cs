// 补写：首次提交缺少此类（ALMERO.SvcModel.Report.BusinessXFReportModel），成员按调用方（009、022、031）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Report
{
    /// <summary>
    /// 营业消费报表查询条件与结果
    /// </summary>
    [Serializable]
    public class BusinessXFReportModel : BaseViewModel
    {
        /// <summary>
        /// BusinessBeginDate and BusinessEndDate are nullable while the discount dates below are
        /// not, so only the business range can be left null.
        /// </summary>
        private DateTime? _businessBeginDate;
        public DateTime? BusinessBeginDate
        {
            get { return _businessBeginDate; }
            set { _businessBeginDate = value; RaisePropertyChanged("BusinessBeginDate"); }
        }

        private DateTime? _businessEndDate;
        public DateTime? BusinessEndDate
        {
            get { return _businessEndDate; }
            set { _businessEndDate = value; RaisePropertyChanged("BusinessEndDate"); }
        }

        /// <summary>
        /// Non-nullable, so an unassigned DiscountBeginDate reads as DateTime.MinValue
        /// (0001-01-01), and the same holds for DiscountEndDate; that value cannot be told from one
        /// never set.
        /// </summary>
        private DateTime _discountBeginDate;
        public DateTime DiscountBeginDate
        {
            get { return _discountBeginDate; }
            set { _discountBeginDate = value; RaisePropertyChanged("DiscountBeginDate"); }
        }

        private DateTime _discountEndDate;
        public DateTime DiscountEndDate
        {
            get { return _discountEndDate; }
            set { _discountEndDate = value; RaisePropertyChanged("DiscountEndDate"); }
        }

        /// <summary>
        /// DishFlag is short? and defaults to null, while WhereDishFlag below is int and defaults
        /// to 0. Because they differ in type and default, copying one into the other needs a cast
        /// or a null check.
        /// </summary>
        private short? _dishFlag;
        public short? DishFlag
        {
            get { return _dishFlag; }
            set { _dishFlag = value; RaisePropertyChanged("DishFlag"); }
        }

        private string _hotelCode;
        public string HotelCode
        {
            get { return _hotelCode; }
            set { _hotelCode = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// IsGiving is a nullable short rather than a bool, so it can carry null or any value from
        /// -32768 to 32767, not only two states.
        /// </summary>
        private short? _isGiving;
        public short? IsGiving
        {
            get { return _isGiving; }
            set { _isGiving = value; RaisePropertyChanged("IsGiving"); }
        }

        private string _whereDiscount;
        public string WhereDiscount
        {
            get { return _whereDiscount; }
            set { _whereDiscount = value; RaisePropertyChanged("WhereDiscount"); }
        }

        private int _whereDishFlag;
        public int WhereDishFlag
        {
            get { return _whereDishFlag; }
            set { _whereDishFlag = value; RaisePropertyChanged("WhereDishFlag"); }
        }

        /// <summary>
        /// WhereDiscount, WhereSiteCode and WhereSystem are plain strings stored exactly as given,
        /// since this class does no trimming or validation of them.
        /// </summary>
        private string _whereSiteCode;
        public string WhereSiteCode
        {
            get { return _whereSiteCode; }
            set { _whereSiteCode = value; RaisePropertyChanged("WhereSiteCode"); }
        }

        private string _whereSystem;
        public string WhereSystem
        {
            get { return _whereSystem; }
            set { _whereSystem = value; RaisePropertyChanged("WhereSystem"); }
        }
    }
}
