using System;
using MELREVIO.Shared.BaseModel;

namespace ALMERO.SvcModel.Member
{
    /// <summary>
    /// 表：Member 数据：会员表 的MODEL
    /// </summary>
    [Serializable]	
    public sealed class MemberModel : BaseViewModel
    {
        #region 构造器
        /// <summary>
        /// Assigns the fields directly instead of going through the setters. This keeps IsChanged
        /// false and raises no PropertyChanged events, so a freshly built model counts as
        /// unchanged.
        /// </summary>
        public MemberModel()
        {
            // Every other field starts as null, meaning "not set". Nothing is validated here, so
            // the length limits only apply to later assignments through the setters.
            _id=null;
            _archives_no=null;
            _acc_no=null;
            _card_no=null;
            _card_serial_no=null;
            _password=null;
            _total_score=null;
            _total_consume=null;
            _total_exchange=null;
            _total_recharge=null;
            _total_money=null;
            _member_type=null;
            _type_name=null;
            _name=null;
            _hotel_name=null;
            _member_state=null;
            _business_source=null;
            _card_pay_money=null;
            _tel=null;
            _source=null;
            _weixin=null;
            _open_id=null;
            _overage=null;
            _present=null;
            _invalid_date=null;
            _grant_date=null;
            _salesman=null;
            _last_mod_time=null;
            _remain_point=null;
            _freeze_money=null;
            _consume_money=null;
            _overdraw_amount=null;
            _intr_arch_no=null;
            _hotel_code=null;
            _remark=null;
            _create_time=null;
            _isissue=null;
            // Isgroup is the only numeric field that starts non-null: it starts at 0, matching the
            // column's stated default. A new model therefore reports 0 here rather than null.
            _isgroup=0;
            _creater=null;
            _preferential_way = null;
            _is_dishes_discount = null;
            _discount = null;
            _type_code = null;
            _birthday = null;
            _begin_time = null;
            _end_time = null;
            _birthdaybegin_time = null;
            _birthdayend_time = null;
            _uid = null;
            _site_code = null;
            _card_no_sourse = null;
            // IsChecked starts as false rather than null. A reader that tests HasValue sees a
            // value on a new model.
            _is_checked = false;
            _type = null;
            _address = null;
            _regions = null;
            _sex = null;
            _cert_no = null;
            _effective_state = null;
            _whereHotelCode = null;
        }
        #endregion

        #region 属性
        public string WhereHotelCode
        {
            get { return _whereHotelCode; }
            // This setter feeds the change flag but raises no PropertyChanged event and has no
            // length limit. A bound view is not told when it changes.
            set { _isChanged |= _whereHotelCode != value; _whereHotelCode = value; }
        }
        /// <summary>
        /// 会员卡折扣优惠的方式 【 1 表示全部消费折扣 0 菜品消费折扣 】, 
        /// Map to <see cref="Member.is_dishes_discount">Member.is_dishes_discount</see> column.
        /// </summary>
        public short? IsDishesDiscount
        {
            get { return _is_dishes_discount; }
            // Both sides are widened to int? before comparing. Null equals null, and a null
            // compared with any number counts as a change. Once the flag is true, later
            // assignments cannot clear it, because it is only ever OR-ed.
            set { _isChanged |= (int?)_is_dishes_discount != (int?)value; _is_dishes_discount = value; RaisePropertyChanged("IsDishesDiscount"); }
        }

        /// <summary>
        /// 会员卡优惠方式 【1：菜品折扣 2：固定优惠 3：有效消费折扣 】, 
        /// Map to <see cref="Member.preferential_way">Member.preferential_way</see> column.
        /// </summary>
        public short? PreferentialWay
        {
            get { return _preferential_way; }
            // Same lifted comparison as IsDishesDiscount. The event is raised on every assignment,
            // including one that repeats the current value.
            set { _isChanged |= (int?)_preferential_way != (int?)value; _preferential_way = value; RaisePropertyChanged("PreferentialWay"); }
        }

        /// <summary>
        /// 会员卡类型 【1：餐饮  2：体闲 】, 
        /// Map to <see cref="Member.type">Member.type</see> column.
        /// </summary>
        public short? Type
        {
            get { return _type; }
            set { _isChanged |= (int?)_type != (int?)value; _type = value; RaisePropertyChanged("Type"); }
        }

        /// <summary>
        /// 华华键会员折扣, 
        /// Map to <see cref="Member.hhkmembercode">Member.hhkmembercode</see> column.
        /// </summary>
        public int? Discount
        {
            get { return _discount; }
            set { _isChanged |= _discount != value; _discount = value; RaisePropertyChanged("Discount"); }
        }

        /// <summary>
        /// 会员卡类型 , 
        /// Map to <see cref="Member.type_code">Member.type_code</see> column.
        /// </summary>
        public string TypeCode
        {
            get { return _type_code; }
            // The length check runs before anything is stored. An over-long value, for example 33
            // characters against the limit of 32, throws and leaves the field, the change flag and
            // listeners untouched. Null and the empty string pass.
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for TypeCode", value, value.ToString());} _isChanged |= _type_code != value; _type_code = value; RaisePropertyChanged("TypeCode"); }
        }

        /// <summary>
        /// 住址, 
        /// Map to <see cref="Member.que_row14">Member.que_row14</see> column.
        /// </summary>
        public string Address
        {
            get { return _address; }
            // Address allows up to 256 characters, the widest limit here after Remark.
            set { if ((null != value) && ((value?.Length??0) > 256)) {throw new ArgumentOutOfRangeException("Invalid value for Address", value, value.ToString());} _isChanged |= _address != value; _address = value; RaisePropertyChanged("Address"); }
        }

        /// <summary>
        /// 性别 [ 1 代表 男 2 代表女 ], 
        /// Map to <see cref="Member.que_row11">Member.que_row11</see> column.
        /// </summary>
        public short? Sex
        {
            get { return _sex; }
              // Unlike the other short? setters, this compares without widening. The lifted short?
              // comparison gives the same result, so null to 1 still marks the model as changed.
              set { _isChanged |= _sex != value;
               _sex = value;
               RaisePropertyChanged("Sex"); }
        }

        /// <summary>
        /// 证件号码, 
        /// Map to <see cref="Member.que_row3">Member.que_row3</see> column.
        /// </summary>
        public string CertNo
        {
            get { return _cert_no; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for CertNo", value, value.ToString());} _isChanged |= _cert_no != value; _cert_no = value; RaisePropertyChanged("CertNo"); }
        }

        /// <summary>
        /// 地区, 
        /// Map to <see cref="Member.regions">Member.regions</see> column.
        /// </summary>
        public string Regions
        {
            get { return _regions; }
            // Regions allows up to 128 characters.
            set { if ((null != value) && ((value?.Length??0) > 128)) {throw new ArgumentOutOfRangeException("Invalid value for Regions", value, value.ToString());} _isChanged |= _regions != value; _regions = value; RaisePropertyChanged("Regions"); }
        }

        /// <summary>
        /// 会员ID
        /// </summary>
        public long? Id
        {
            get { return _id; }
            // Id has no range check, so zero or negative values are stored as given.
            set { _isChanged |= _id != value; _id = value; RaisePropertyChanged("Id"); }
        }

        /// <summary>
        /// 表示会员档案ID	唯一,主键 , 
        /// Map to <see cref="Member.archives_no">Member.archives_no</see> column.
        /// </summary>
        public string ArchivesNo
        {
            get { return _archives_no; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for ArchivesNo", value, value.ToString());} _isChanged |= _archives_no != value; _archives_no = value; RaisePropertyChanged("ArchivesNo"); }
        }

        /// <summary>
        /// 外键关联，会员帐户表 , 
        /// Map to <see cref="Member.acc_no">Member.acc_no</see> column.
        /// </summary>
        public string AccNo
        {
            get { return _acc_no; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for AccNo", value, value.ToString());} _isChanged |= _acc_no != value; _acc_no = value; RaisePropertyChanged("AccNo"); }
        }

        /// <summary>
        /// 会员卡卡号 
        /// </summary>
        public string CardNo
        {
            get { return _card_no; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for CardNo", value, value.ToString());} _isChanged |= _card_no != value; _card_no = value; RaisePropertyChanged("CardNo"); }
        }

        /// <summary>
        /// 卡序列号（即卡片木）一个卡号只对应唯一个序列号  唯一 , 
        /// Map to <see cref="Member.card_serial_no">Member.card_serial_no</see> column.
        /// </summary>
        public string CardSerialNo
        {
            get { return _card_serial_no; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for CardSerialNo", value, value.ToString());} _isChanged |= _card_serial_no != value; _card_serial_no = value; RaisePropertyChanged("CardSerialNo"); }
        }

        /// <summary>
        /// 密码（MD5加密） , 
        /// Map to <see cref="Member.password">Member.password</see> column.
        /// </summary>
        public string Password
        {
            get { return _password; }
            // Limit of 32 characters. That is the length of an MD5 digest written as hexadecimal,
            // which the field's description says is stored here. Any longer text is rejected.
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Password", "Password exceeds 32 characters.");} _isChanged |= _password != value; _password = value; RaisePropertyChanged("Password"); }
        }

        /// <summary>
        /// 总积分 , 
        /// Map to <see cref="Member.total_score">Member.total_score</see> column.
        /// </summary>
        public int? TotalScore
        {
            get { return _total_score; }
              // Works the same as the other setters. The flag is OR-ed, so restoring the original
              // value does not clear IsChanged.
              set { _isChanged |= _total_score != value;
               _total_score = value;
               RaisePropertyChanged("TotalScore"); }
        }

        /// <summary>
        /// 总消费次数 , 
        /// Map to <see cref="Member.total_consume">Member.total_consume</see> column.
        /// </summary>
        public decimal? TotalConsume
        {
            get { return _total_consume; }
            set { _isChanged |= _total_consume != value; _total_consume = value; RaisePropertyChanged("TotalConsume"); }
        }

        /// <summary>
        /// 总兑换次数 , 
        /// Map to <see cref="Member.total_exchange">Member.total_exchange</see> column.
        /// </summary>
        public int? TotalExchange
        {
            get { return _total_exchange; }
            set { _isChanged |= _total_exchange != value; _total_exchange = value; RaisePropertyChanged("TotalExchange"); }
        }

        /// <summary>
        /// 总充值金额 , 
        /// Map to <see cref="Member.total_recharge">Member.total_recharge</see> column.
        /// </summary>
        public decimal? TotalRecharge
        {
            get { return _total_recharge; }
            set { _isChanged |= _total_recharge != value; _total_recharge = value; RaisePropertyChanged("TotalRecharge"); }
        }

        /// <summary>
        /// 总金额 , 
        /// Map to <see cref="Member.total_money">Member.total_money</see> column.
        /// </summary>
        public decimal? TotalMoney
        {
            get { return _total_money; }
            set { _isChanged |= _total_money != value; _total_money = value; RaisePropertyChanged("TotalMoney"); }
        }

        /// <summary>
        /// 会员类别（VIP卡/油卡/临时卡/2次充值临时卡/年卡）, 
        /// Map to <see cref="Member.member_type">Member.member_type</see> column.
        /// </summary>
        public string MemberType
        {
            get { return _member_type; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for MemberType", value, value.ToString());} _isChanged |= _member_type != value; _member_type = value; RaisePropertyChanged("MemberType"); }
        }

        public string TypeName
        {
            get { return _type_name; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for TypeName", value, value.ToString());} _isChanged |= _type_name != value; _type_name = value; RaisePropertyChanged("TypeName"); }
        }

        /// <summary>
        /// 会员名称 , 
        /// Map to <see cref="Member.name">Member.name</see> column.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Name", value, value.ToString());} _isChanged |= _name != value; _name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// 酒店名称 , 
        /// Map to <see cref="Member.hotel_name">Member.hotel_name</see> column.
        /// </summary>
        public string HotelName
        {
            get { return _hotel_name; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for HotelName", value, value.ToString());} _isChanged |= _hotel_name != value; _hotel_name = value; RaisePropertyChanged("HotelName"); }
        }

        /// <summary>
        /// 会员状态 [0 正常 1冻结 - 2挂失 3 锁定 4 预定]
        /// 
        /// Map to <see cref="Member.member_state">Member.member_state</see> column.
        /// </summary>
        public short? MemberState
        {
            get { return _member_state; }
            set { _isChanged |= (int?)_member_state != (int?)value; _member_state = value; RaisePropertyChanged("MemberState"); }
        }

        /// <summary>
        /// 会员电话 , 
        /// Map to <see cref="Member.tel">Member.tel</see> column.
        /// </summary>
        public string Tel
        {
            get { return _tel; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Tel", value, value.ToString());} _isChanged |= _tel != value; _tel = value; RaisePropertyChanged("Tel"); }
        }

        /// <summary>
        /// 工资扣款 【 A PMS卡 B 自有卡 C 微信卡 D 充值卡】 , 
        /// Map to <see cref="Member.source">Member.source</see> column.
        /// </summary>
        public string Source
        {
            get { return _source; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Source", value, value.ToString());} _isChanged |= _source != value; _source = value; RaisePropertyChanged("Source"); }
        }

        /// <summary>
        /// 微信号 , 
        /// Map to <see cref="Member.weixin">Member.weixin</see> column.
        /// </summary>
        public string Weixin
        {
            get { return _weixin; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Weixin", value, value.ToString());} _isChanged |= _weixin != value; _weixin = value; RaisePropertyChanged("Weixin"); }
        }

        /// <summary>
        /// 微信OpenId , 
        /// Map to <see cref="Member.open_id">Member.open_id</see> column.
        /// </summary>
        public string OpenId
        {
            get { return _open_id; }
            // OpenId has a limit of 64 characters, twice the common limit of 32.
            set { if ((null != value) && ((value?.Length??0) > 64)) {throw new ArgumentOutOfRangeException("Invalid value for OpenId", value, value.ToString());} _isChanged |= _open_id != value; _open_id = value; RaisePropertyChanged("OpenId"); }
        }

        /// <summary>
        /// 结余金额 , 
        /// Map to <see cref="Member.overage">Member.overage</see> column.
        /// </summary>
        public decimal? Overage
        {
            get { return _overage; }
            set { _isChanged |= _overage != value; _overage = value; RaisePropertyChanged("Overage"); }
        }

        /// <summary>
        /// 赠送金额 , 
        /// Map to <see cref="Member.present">Member.present</see> column.
        /// </summary>
        public decimal? Present
        {
            get { return _present; }
            set { _isChanged |= _present != value; _present = value; RaisePropertyChanged("Present"); }
        }

        /// <summary>
        /// 卡过期时间 , 
        /// Map to <see cref="Member.invalid_date">Member.invalid_date</see> column.
        /// </summary>
        public DateTime? InvalidDate
        {
            get { return _invalid_date; }
            // DateTime? values are compared by ticks, so a difference in time of day alone counts
            // as a change.
            set { _isChanged |= _invalid_date != value; _invalid_date = value; RaisePropertyChanged("InvalidDate"); }
        }

        /// <summary>
        /// 发卡日期 , 
        /// Map to <see cref="Member.grant_date">Member.grant_date</see> column.
        /// </summary>
        public DateTime? GrantDate
        {
            get { return _grant_date; }
            set { _isChanged |= _grant_date != value; _grant_date = value; RaisePropertyChanged("GrantDate"); }
        }

        /// <summary>
        /// 销售员 , 
        /// Map to <see cref="Member.salesman">Member.salesman</see> column.
        /// </summary>
        public string Salesman
        {
            get { return _salesman; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Salesman", value, value.ToString());} _isChanged |= _salesman != value; _salesman = value; RaisePropertyChanged("Salesman"); }
        }

        /// <summary>
        /// 最近更新时间 , 
        /// Map to <see cref="Member.last_mod_time">Member.last_mod_time</see> column.
        /// </summary>
        public DateTime? LastModTime
        {
            get { return _last_mod_time; }
            set { _isChanged |= _last_mod_time != value; _last_mod_time = value; RaisePropertyChanged("LastModTime"); }
        }

        /// <summary>
        /// 剩余积分 , 
        /// Map to <see cref="Member.remain_point">Member.remain_point</see> column.
        /// </summary>
        public int? RemainPoint
        {
            get { return _remain_point; }
            set { _isChanged |= _remain_point != value; _remain_point = value; RaisePropertyChanged("RemainPoint"); }
        }

        /// <summary>
        /// 冻结的钱 , 
        /// Map to <see cref="Member.freeze_money">Member.freeze_money</see> column.
        /// </summary>
        public decimal? FreezeMoney
        {
            get { return _freeze_money; }
            set { _isChanged |= _freeze_money != value; _freeze_money = value; RaisePropertyChanged("FreezeMoney"); }
        }

        /// <summary>
        /// 消费的钱 , 
        /// Map to <see cref="Member.consume_money">Member.consume_money</see> column.
        /// </summary>
        public decimal? ConsumeMoney
        {
            get { return _consume_money; }
            set { _isChanged |= _consume_money != value; _consume_money = value; RaisePropertyChanged("ConsumeMoney"); }
        }

        /// <summary>
        /// 预授权的钱 , 
        /// Map to <see cref="Member.overdraw_amount">Member.overdraw_amount</see> column.
        /// </summary>
        public decimal? OverdrawAmount
        {
            get { return _overdraw_amount; }
            set { _isChanged |= _overdraw_amount != value; _overdraw_amount = value; RaisePropertyChanged("OverdrawAmount"); }
        }

        /// <summary>
        /// 介绍会员档案ID（只是木有做 外键约束）, 
        /// Map to <see cref="Member.intr_arch_no">Member.intr_arch_no</see> column.
        /// </summary>
        public string IntrArchNo
        {
            get { return _intr_arch_no; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for IntrArchNo", value, value.ToString());} _isChanged |= _intr_arch_no != value; _intr_arch_no = value; RaisePropertyChanged("IntrArchNo"); }
        }

        /// <summary>
        /// 所属店编号
        /// Map to <see cref="Member.hotel_code">Member.hotel_code</see> column.
        /// </summary>
        public string HotelCode
        {
            get { return _hotel_code; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for HotelCode", value, value.ToString());} _isChanged |= _hotel_code != value; _hotel_code = value; RaisePropertyChanged("HotelCode"); }
        }

        /// <summary>
        /// 备注 , 
        /// Map to <see cref="Member.remark">Member.remark</see> column.
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            // Remark has the widest limit: 512 characters.
            set { if ((null != value) && ((value?.Length??0) > 512)) {throw new ArgumentOutOfRangeException("Invalid value for Remark", value, value.ToString());} _isChanged |= _remark != value; _remark = value; RaisePropertyChanged("Remark"); }
        }

        /// <summary>
        /// 创建时间 , 
        /// Map to <see cref="Member.create_time">Member.create_time</see> column.
        /// </summary>
        public DateTime? CreateTime
        {
            get { return _create_time; }
            set { _isChanged |= _create_time != value; _create_time = value; RaisePropertyChanged("CreateTime"); }
        }

        /// <summary>
        /// 是否发行了 , 
        /// Map to <see cref="Member.isissue">Member.isissue</see> column.
        /// </summary>
        public int? Isissue
        {
            get { return _isissue; }
            set { _isChanged |= _isissue != value; _isissue = value; RaisePropertyChanged("Isissue"); }
        }

        /// <summary>
        /// 是否属于团办会员（默认是0） , 
        /// Map to <see cref="Member.isgroup">Member.isgroup</see> column.
        /// </summary>
        public int? Isgroup
        {
            get { return _isgroup; }
            // Assigning null here counts as a change from the constructor's 0.
            set { _isChanged |= _isgroup != value; _isgroup = value; RaisePropertyChanged("Isgroup"); }
        }

        /// <summary>
        /// 创建人  , 
        /// Map to <see cref="Member.creater">Member.creater</see> column.
        /// </summary>
        public string Creater
        {
            get { return _creater; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());} _isChanged |= _creater != value; _creater = value; RaisePropertyChanged("Creater"); }
        }

        /// <summary>
        /// 判断是否需要保存
        /// </summary>
        public bool IsChanged
        {
            // There is no setter and nothing here clears this flag. It goes from false to true on
            // the first differing assignment or on MarkAsDeleted, and stays true for the life of
            // the object.
            get { return _isChanged; }
        }

        /// <summary>
        /// 判断是否需要删除
        /// </summary>
        public bool IsDeleted
        {
            // This flag can only become true, through MarkAsDeleted.
            get { return _isDeleted; }
        }

        /// <summary>
        /// 生日 , 
        /// Map to <see cref="Member.birthday">Member.birthday</see> column.
        /// </summary>
        public DateTime? Birthday
        {
            get { return _birthday; }
            set { _isChanged |= _birthday != value; _birthday = value; RaisePropertyChanged("Birthday"); }
        }

        /// <summary>
        /// This and the next three range fields have no description text. They are tracked and
        /// notified like the mapped columns.
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _begin_time; }
            set { _isChanged |= _begin_time != value; _begin_time = value; RaisePropertyChanged("BeginTime"); }
        }

        public DateTime? EndTime
        {
            get { return _end_time; }
            set { _isChanged |= _end_time != value; _end_time = value; RaisePropertyChanged("EndTime"); }
        }

        public DateTime? BirthdayBeginTime
        {
            get { return _birthdaybegin_time; }
            set { _isChanged |= _birthdaybegin_time != value; _birthdaybegin_time = value; RaisePropertyChanged("BirthdayBeginTime"); }
        }

        public DateTime? BirthdayEndTime
        {
            get { return _birthdayend_time; }
            set { _isChanged |= _birthdayend_time != value; _birthdayend_time = value; RaisePropertyChanged("BirthdayEndTime"); }
        }

        /// <summary>
        /// 会员钥匙牌编号 , 
        /// Map to <see cref="Member.uid">Member.uid</see> column.
        /// </summary>
        public string Uid
        {
            get { return _uid; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for Uid", value, value.ToString());} _isChanged |= _uid != value; _uid = value; RaisePropertyChanged("Uid"); }
        }

        public string SiteCode
        {
            get { return _site_code; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for SiteCode", value, value.ToString());} _isChanged |= _site_code != value; _site_code = value; RaisePropertyChanged("SiteCode"); }
        }

        public string CardNoSourse
        {
            get { return _card_no_sourse; }
            set { if ((null != value) && ((value?.Length??0) > 32)) {throw new ArgumentOutOfRangeException("Invalid value for CardNoSourse", value, value.ToString());} _isChanged |= _card_no_sourse != value; _card_no_sourse = value; RaisePropertyChanged("CardNoSourse"); }
        }

        /// <summary>
        /// 业务来源 0 初始 1 PMS 2 自动建档 3 人工建档 4 批量导入会员 5 VOS 建档
        /// 
        /// Map to <see cref="Member.business_source">Member.business_source</see> column.
        /// </summary>
        public short? BusinessSource
        {
            get { return _business_source; }
            set { _isChanged |= (int?)_business_source != (int?)value; _business_source = value; RaisePropertyChanged("BusinessSource"); }
        }

        /// <summary>
        /// 
        /// 0 已禁止 1有效， 
        /// Map to <see cref="Member.effective_state">Member.effective_state</see> column.
        /// </summary>
        public short? EffectiveState
        {
            get { return _effective_state; }
            set { _isChanged |= (int?)_effective_state != (int?)value; _effective_state = value; RaisePropertyChanged("EffectiveState"); }
        }

        /// <summary>
        /// 开卡金额 , 
        /// Map to <see cref="Member.card_pay_money">Member.card_pay_money</see> column.
        /// </summary>
        public decimal? CardPayMoney
        {
            get { return _card_pay_money; }
            set { _isChanged |= _card_pay_money != value; _card_pay_money = value; RaisePropertyChanged("CardPayMoney"); }
        }

        /// <summary>
        /// 
        /// 是否查询验证是否禁用
        /// Map to <see cref="Member.is_checked">Member.is_checked</see> column.
        /// </summary>
        public bool? IsChecked
        {
            get { return _is_checked; }
            // A bool? compare treats null, false and true as three distinct values. Going from the
            // initial false to null counts as a change.
            set { _isChanged |= _is_checked != value; _is_checked = value; RaisePropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// These auto-properties bypass change tracking and notification. Assigning them never sets
        /// IsChanged and raises no event. BirthdayIsNotNull is not nullable, so it defaults to 0.
        /// </summary>
        public int BirthdayIsNotNull { set; get; }
        public short? IsCardTypeDisabled { set; get; }
        /// <summary>
        /// Settable like the others above, with no validation.
        /// </summary>
        public int? BirthQuery1 { set; get; }
        public int? BirthQuery2 { set; get; }
        public short? BirthCompare { set; get; }
        #endregion

        #region 成员变量
        /// <summary>
        /// Both flags start false by default and are only changed by the setters and MarkAsDeleted.
        /// </summary>
        bool _isChanged;
        bool _isDeleted;

        /// <summary>
        /// 会员ID：
        /// </summary>
        long? _id;


        /// <summary>
        /// 表示会员档案ID	唯一,主键 , 
        /// Map to <see cref="Member.archives_no">Member.archives_no</see> column.
        /// </summary>
        string _archives_no;


        /// <summary>
        /// 外键关联，会员帐户表 , 
        /// Map to <see cref="Member.acc_no">Member.acc_no</see> column.
        /// </summary>
        string _acc_no;


        /// <summary>
        /// 会员卡卡号 
        /// </summary>
        string _card_no;


        /// <summary>
        /// 卡序列号（即卡片木）一个卡号只对应唯一个序列号  唯一 , 
        /// Map to <see cref="Member.card_serial_no">Member.card_serial_no</see> column.
        /// </summary>
        string _card_serial_no;


        /// <summary>
        /// 密码（MD5加密） , 
        /// Map to <see cref="Member.password">Member.password</see> column.
        /// </summary>
        string _password;


        /// <summary>
        /// 总积分 , 
        /// Map to <see cref="Member.total_score">Member.total_score</see> column.
        /// </summary>
        int? _total_score;


        /// <summary>
        /// 总消费次数 , 
        /// Map to <see cref="Member.total_consume">Member.total_consume</see> column.
        /// </summary>
        decimal? _total_consume;


        /// <summary>
        /// 总兑换次数 , 
        /// Map to <see cref="Member.total_exchange">Member.total_exchange</see> column.
        /// </summary>
        int? _total_exchange;


        /// <summary>
        /// 总充值金额 , 
        /// Map to <see cref="Member.total_recharge">Member.total_recharge</see> column.
        /// </summary>
        decimal? _total_recharge;


        /// <summary>
        /// 总金额 , 
        /// Map to <see cref="Member.total_money">Member.total_money</see> column.
        /// </summary>
        decimal? _total_money;


        /// <summary>
        /// 会员类别（VIP卡/油卡/临时卡/2次充值临时卡/年卡）, 
        /// Map to <see cref="Member.member_type">Member.member_type</see> column.
        /// </summary>
        string _member_type;

        /// <summary>
        /// Backs TypeName, which has the same limit of 32 characters as the other code fields.
        /// </summary>
        string _type_name;


        /// <summary>
        /// 会员名称 , 
        /// Map to <see cref="Member.name">Member.name</see> column.
        /// </summary>
        string _name;


        /// <summary>
        /// 酒店名称 , 
        /// Map to <see cref="Member.hotel_name">Member.hotel_name</see> column.
        /// </summary>
        string _hotel_name;


        /// <summary>
        /// 会员状态 [0 正常 1冻结 - 2挂失 3 锁定 4 预定]
        /// 
        /// Map to <see cref="Member.member_state">Member.member_state</see> column.
        /// </summary>
        short? _member_state;


        /// <summary>
        /// 业务来源 0 初始 1 PMS 2 自动建档 3 人工建档 4 批量导入会员 5 VOS 建档
        /// 
        /// Map to <see cref="Member.business_source">Member.business_source</see> column.
        /// </summary>
        short? _business_source;


        /// <summary>
        /// 开卡金额 , 
        /// Map to <see cref="Member.card_pay_money">Member.card_pay_money</see> column.
        /// </summary>
        decimal? _card_pay_money;


        /// <summary>
        /// 会员电话 , 
        /// Map to <see cref="Member.tel">Member.tel</see> column.
        /// </summary>
        string _tel;


        /// <summary>
        /// 工资扣款 【 A PMS卡 B 自有卡 C 微信卡 D 充值卡】 , 
        /// Map to <see cref="Member.source">Member.source</see> column.
        /// </summary>
        string _source;


        /// <summary>
        /// 微信号 , 
        /// Map to <see cref="Member.weixin">Member.weixin</see> column.
        /// </summary>
        string _weixin;


        /// <summary>
        /// 微信OpenId , 
        /// Map to <see cref="Member.open_id">Member.open_id</see> column.
        /// </summary>
        string _open_id;


        /// <summary>
        /// 结余金额 , 
        /// Map to <see cref="Member.overage">Member.overage</see> column.
        /// </summary>
        decimal? _overage;


        /// <summary>
        /// 赠送金额 , 
        /// Map to <see cref="Member.present">Member.present</see> column.
        /// </summary>
        decimal? _present;


        /// <summary>
        /// 卡过期时间 , 
        /// Map to <see cref="Member.invalid_date">Member.invalid_date</see> column.
        /// </summary>
        DateTime? _invalid_date;


        /// <summary>
        /// 发卡日期 , 
        /// Map to <see cref="Member.grant_date">Member.grant_date</see> column.
        /// </summary>
        DateTime? _grant_date;


        /// <summary>
        /// 销售员 , 
        /// Map to <see cref="Member.salesman">Member.salesman</see> column.
        /// </summary>
        string _salesman;


        /// <summary>
        /// 最近更新时间 , 
        /// Map to <see cref="Member.last_mod_time">Member.last_mod_time</see> column.
        /// </summary>
        DateTime? _last_mod_time;


        /// <summary>
        /// 剩余积分 , 
        /// Map to <see cref="Member.remain_point">Member.remain_point</see> column.
        /// </summary>
        int? _remain_point;


        /// <summary>
        /// 冻结的钱 , 
        /// Map to <see cref="Member.freeze_money">Member.freeze_money</see> column.
        /// </summary>
        decimal? _freeze_money;


        /// <summary>
        /// 消费的钱 , 
        /// Map to <see cref="Member.consume_money">Member.consume_money</see> column.
        /// </summary>
        decimal? _consume_money;


        /// <summary>
        /// 预授权的钱 , 
        /// Map to <see cref="Member.overdraw_amount">Member.overdraw_amount</see> column.
        /// </summary>
        decimal? _overdraw_amount;


        /// <summary>
        /// 介绍会员档案ID（只是木有做 外键约束）, 
        /// Map to <see cref="Member.intr_arch_no">Member.intr_arch_no</see> column.
        /// </summary>
        string _intr_arch_no;


        /// <summary>
        /// 所属店编号, 
        /// Map to <see cref="Member.hotel_code">Member.hotel_code</see> column.
        /// </summary>
        string _hotel_code;


        /// <summary>
        /// 备注 , 
        /// Map to <see cref="Member.remark">Member.remark</see> column.
        /// </summary>
        string _remark;


        /// <summary>
        /// 创建时间 , 
        /// Map to <see cref="Member.create_time">Member.create_time</see> column.
        /// </summary>
        DateTime? _create_time;


        /// <summary>
        /// 是否发行了 , 
        /// Map to <see cref="Member.isissue">Member.isissue</see> column.
        /// </summary>
        int? _isissue;


        /// <summary>
        /// 是否属于团办会员（默认是0） , 
        /// Map to <see cref="Member.isgroup">Member.isgroup</see> column.
        /// </summary>
        int? _isgroup;


        /// <summary>
        /// 创建人  , 
        /// Map to <see cref="Member.creater">Member.creater</see> column.
        /// </summary>
        string _creater;


        /// <summary>
        /// 会员卡优惠方式 【1：菜品折扣 2：固定优惠 3：有效消费折扣 】, 
        /// Map to <see cref="Member.preferential_way">Member.preferential_way</see> column.
        /// </summary>
        short? _preferential_way;


        /// <summary>
        /// 会员卡折扣优惠的方式 【 1 表示全部消费折扣 0 菜品消费折扣 】, 
        /// Map to <see cref="Member.is_dishes_discount">Member.is_dishes_discount</see> column.
        /// </summary>
        short? _is_dishes_discount;


        /// <summary>
        /// 华华键会员折扣, 
        /// Map to <see cref="Member.hhkmembercode">Member.hhkmembercode</see> column.
        /// </summary>
        int? _discount;


        /// <summary>
        /// 会员卡类型 , 
        /// Map to <see cref="Member.type_code">Member.type_code</see> column.
        /// </summary>
        string _type_code;


        /// <summary>
        /// 生日 , 
        /// Map to <see cref="Member.birthday">Member.birthday</see> column.
        /// </summary>
        DateTime? _birthday;
        /// <summary>
        /// These back the four range properties. They start as null and are assigned only through
        /// those setters.
        /// </summary>
        DateTime? _begin_time;
        DateTime? _end_time;
        DateTime? _birthdaybegin_time;
        DateTime? _birthdayend_time;

        /// <summary>
        /// 会员钥匙牌编号 , 
        /// Map to <see cref="Member.uid">Member.uid</see> column.
        /// </summary>
        string _uid;
        /// <summary>
        /// Backs SiteCode, limit 32.
        /// </summary>
        string _site_code;
        string _card_no_sourse;


        /// <summary>
        /// 
        /// 是否查询验证是否禁用
        /// Map to <see cref="Member.is_checked">Member.is_checked</see> column.
        /// </summary>
        bool? _is_checked;
        /// <summary>
        /// Backs Type; compared as int? in its setter.
        /// </summary>
        short? _type;


        /// <summary>
        /// 住址, 
        /// Map to <see cref="Member.que_row14">Member.que_row14</see> column.
        /// </summary>
        string _address;


        /// <summary>
        /// 地区, 
        /// Map to <see cref="Member.regions">Member.regions</see> column.
        /// </summary>
        string _regions;


        /// <summary>
        /// 性别 [ 1 代表 男 2 代表女 ], 
        /// Map to <see cref="Member.que_row11">Member.que_row11</see> column.
        /// </summary>
        short? _sex;


        /// <summary>
        /// 证件号码, 
        /// Map to <see cref="Member.que_row3">Member.que_row3</see> column.
        /// </summary>
        string _cert_no;


        /// <summary>
        /// 
        /// 0 已禁止 1有效， 
        /// Map to <see cref="Member.effective_state">Member.effective_state</see> column.
        /// </summary>
        short? _effective_state;
        /// <summary>
        /// Backs WhereHotelCode, the only string property without a length check or notification.
        /// </summary>
        string _whereHotelCode;

        #endregion
        #region Other Methods
        /// <summary>
        /// Mark the object as deleted and as changed.
        /// </summary>
        public void MarkAsDeleted()
        {
            // Sets the deleted flag before the changed flag. Both only become true, so calling
            // this twice has the same effect as calling it once. No PropertyChanged event is
            // raised, so bound views are not told.
            _isDeleted = true;
            // Forces IsChanged even when no property differs, so a deleted model always reports a
            // pending save.
            _isChanged = true;
        }
        #endregion
    }
}
