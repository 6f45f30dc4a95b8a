// 补写：首次提交缺少此类（ALMERO.SvcModel.Dining.SurchargeModel），成员按调用方（009、018、022、027）用到的写出，类型参照同名字段的近似模型。
using System;
using System.Collections.Generic;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Dining
{
    /// <summary>
    /// 附加费设置（服务费、最低消费）；金额以分计
    /// </summary>
    [Serializable]
    public class SurchargeModel : BaseViewModel
    {
        /// <summary>
        /// Holds one surcharge setting as bindable properties: identity and codes, a
        /// BeginTime/EndTime window with a separate EffectiveDate string, switches for opening,
        /// service charge and minimum charge, and the amounts and member-point values that go with
        /// them. Each setter stores the value and then calls RaisePropertyChanged with the property
        /// name, with no equality check or validation. Most numbers are nullable and stay null
        /// until set, but ServicechargeType is a plain int that reads 0 on a new instance. No
        /// property is derived from another, so whoever fills the object keeps related values
        /// consistent.
        /// </summary>
        private DateTime? _beginTime;
        public DateTime? BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = value; RaisePropertyChanged("BeginTime"); }
        }

        /// <summary>
        /// Spelled Creater and raised as "Creater"; the literal has to follow any rename.
        /// </summary>
        private string _creater;
        public string Creater
        {
            get { return _creater; }
            set { _creater = value; RaisePropertyChanged("Creater"); }
        }

        /// <summary>
        /// EffectiveDate is a string, not a DateTime?, so it is neither parsed nor compared with
        /// BeginTime or EndTime here.
        /// </summary>
        private string _effectiveDate;
        public string EffectiveDate
        {
            get { return _effectiveDate; }
            set { _effectiveDate = value; RaisePropertyChanged("EffectiveDate"); }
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

        private long? _id;
        public long? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// IsDelete is short?, while EnumDbType.YNFlag.N (value 0) belongs to an int-based enum, so
        /// a comparison needs a cast, e.g. IsDelete == (short)EnumDbType.YNFlag.N.
        /// </summary>
        private short? _isDelete;
        public short? IsDelete
        {
            get { return _isDelete; }
            set { _isDelete = value; RaisePropertyChanged("IsDelete"); }
        }

        /// <summary>
        /// IsMincharge, IsOpen and IsServicecharge are int? switches with no named constants here,
        /// and null is a third state distinct from any number.
        /// </summary>
        private int? _isMincharge;
        public int? IsMincharge
        {
            get { return _isMincharge; }
            set { _isMincharge = value; RaisePropertyChanged("IsMincharge"); }
        }

        private int? _isOpen;
        public int? IsOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; RaisePropertyChanged("IsOpen"); }
        }

        private int? _isServicecharge;
        public int? IsServicecharge
        {
            get { return _isServicecharge; }
            set { _isServicecharge = value; RaisePropertyChanged("IsServicecharge"); }
        }

        /// <summary>
        /// Mincharge is independent of IsMincharge: setting the switch neither clears nor fills the
        /// amount.
        /// </summary>
        private int? _mincharge;
        public int? Mincharge
        {
            get { return _mincharge; }
            set { _mincharge = value; RaisePropertyChanged("Mincharge"); }
        }

        private int? _minchargeMemberPoint;
        public int? MinchargeMemberPoint
        {
            get { return _minchargeMemberPoint; }
            set { _minchargeMemberPoint = value; RaisePropertyChanged("MinchargeMemberPoint"); }
        }

        private int? _minchargeType;
        public int? MinchargeType
        {
            get { return _minchargeType; }
            set { _minchargeType = value; RaisePropertyChanged("MinchargeType"); }
        }

        private string _modifier;
        public string Modifier
        {
            get { return _modifier; }
            set { _modifier = value; RaisePropertyChanged("Modifier"); }
        }

        private int? _serviceMemberPoint;
        public int? ServiceMemberPoint
        {
            get { return _serviceMemberPoint; }
            set { _serviceMemberPoint = value; RaisePropertyChanged("ServiceMemberPoint"); }
        }

        private int? _serviceMinConsume;
        public int? ServiceMinConsume
        {
            get { return _serviceMinConsume; }
            set { _serviceMinConsume = value; RaisePropertyChanged("ServiceMinConsume"); }
        }

        private int? _serviceStandard;
        public int? ServiceStandard
        {
            get { return _serviceStandard; }
            set { _serviceStandard = value; RaisePropertyChanged("ServiceStandard"); }
        }

        /// <summary>
        /// Servicecharge is long?, wider than the int? money fields, so adding an int? to it gives
        /// long?: Servicecharge 1500 plus Mincharge 200 is 1700, and null in either gives null.
        /// </summary>
        private long? _servicecharge;
        public long? Servicecharge
        {
            get { return _servicecharge; }
            set { _servicecharge = value; RaisePropertyChanged("Servicecharge"); }
        }

        /// <summary>
        /// A plain int, so a new instance reports 0 here even though the other service-charge
        /// fields are null.
        /// </summary>
        private int _servicechargeType;
        public int ServicechargeType
        {
            get { return _servicechargeType; }
            set { _servicechargeType = value; RaisePropertyChanged("ServicechargeType"); }
        }

        private string _siteCode;
        public string SiteCode
        {
            get { return _siteCode; }
            set { _siteCode = value; RaisePropertyChanged("SiteCode"); }
        }

        private string _surchargeCode;
        public string SurchargeCode
        {
            get { return _surchargeCode; }
            set { _surchargeCode = value; RaisePropertyChanged("SurchargeCode"); }
        }

        private string _surchargeName;
        public string SurchargeName
        {
            get { return _surchargeName; }
            set { _surchargeName = value; RaisePropertyChanged("SurchargeName"); }
        }

        private string _tableCode;
        public string TableCode
        {
            get { return _tableCode; }
            set { _tableCode = value; RaisePropertyChanged("TableCode"); }
        }
    }
}
