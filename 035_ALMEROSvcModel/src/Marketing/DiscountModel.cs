// 补写：首次提交缺少此类（ALMERO.SvcModel.Marketing.DiscountModel），成员按调用方（009、020、022、027、042）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Marketing
{
    /// <summary>
    /// 折扣方案
    /// </summary>
    [Serializable]
    public class DiscountModel : BaseViewModel
    {
        /// <summary>
        /// BeginTime and EndTime are nullable and independent. Nothing here checks that BeginTime
        /// precedes EndTime or that either one is set.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// CreateTime, Creator, UpdateTime and Modifier are plain values filled in by callers; no
        /// setter here stamps a time or a user.
        /// </summary>
        private DateTime? _createTime;
        public DateTime? CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; RaisePropertyChanged("CreateTime"); }
        }

        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set { _creator = value; RaisePropertyChanged("Creator"); }
        }

        private string _discountCode;
        public string DiscountCode
        {
            get { return _discountCode; }
            set { _discountCode = value; RaisePropertyChanged("DiscountCode"); }
        }

        /// <summary>
        /// DiscountDetailList is an ObservableCollection, unlike DishList in
        /// DiscountDishTypeAndDishModel, so adding or removing details raises the collection's own
        /// CollectionChanged event. Only replacing the whole collection calls
        /// RaisePropertyChanged("DiscountDetailList"), and the property reads null until assigned.
        /// </summary>
        private ObservableCollection<DiscountDetailModel> _discountDetailList;
        public ObservableCollection<DiscountDetailModel> DiscountDetailList
        {
            get { return _discountDetailList; }
            set { _discountDetailList = value; RaisePropertyChanged("DiscountDetailList"); }
        }

        private string _discountName;
        public string DiscountName
        {
            get { return _discountName; }
            set { _discountName = value; RaisePropertyChanged("DiscountName"); }
        }

        /// <summary>
        /// This DiscountRate applies to the whole scheme and is not pushed into the DiscountRate of
        /// each entry in DiscountDetailList; the two are set independently.
        /// </summary>
        private int? _discountRate;
        public int? DiscountRate
        {
            get { return _discountRate; }
            set { _discountRate = value; RaisePropertyChanged("DiscountRate"); }
        }

        /// <summary>
        /// DiscountType, IsShowForbid and State are int? values that this class does not restrict.
        /// Null is distinct from 0, so State == 0 is false when State is null.
        /// </summary>
        private int? _discountType;
        public int? DiscountType
        {
            get { return _discountType; }
            set { _discountType = value; RaisePropertyChanged("DiscountType"); }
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
        /// Id is a nullable long and reads null until assigned.
        /// </summary>
        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private int? _isShowForbid;
        public int? IsShowForbid
        {
            get { return _isShowForbid; }
            set { _isShowForbid = value; RaisePropertyChanged("IsShowForbid"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        /// <summary>
        /// SiteCode and WhereSietCode are separate strings, and setting one leaves the other
        /// unchanged.
        /// </summary>
        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private int? _state;
        public int? State
        {
            get { return _state; }
            set { _state = value; RaisePropertyChanged("State"); }
        }

        private DateTime? _updateTime;
        public DateTime? UpdateTime
        {
            get { return _updateTime; }
            set { _updateTime = value; RaisePropertyChanged("UpdateTime"); }
        }

        /// <summary>
        /// ValidWeek is a short?, so it is either null or a value from -32768 to 32767. This class
        /// does not check or interpret that value.
        /// </summary>
        private short? _validWeek;
        public short? ValidWeek
        {
            get { return _validWeek; }
            set { _validWeek = value; RaisePropertyChanged("ValidWeek"); }
        }

        /// <summary>
        /// WhereSietCode uses this spelling in both the property and the literal passed to
        /// RaisePropertyChanged, so callers must use it exactly.
        /// </summary>
        private string _whereSietCode;
        public string WhereSietCode
        {
            get { return _whereSietCode; }
            set { _whereSietCode = value; RaisePropertyChanged("WhereSietCode"); }
        }
    }
}
