/*
 * Holds one member record and its search criteria as a bindable view model. Each field has a
 * property, and most setters follow the same order. First, string setters reject text over a fixed
 * length. Next, the setter ORs a "value differs" test into the shared _isChanged flag. Then it
 * stores the value and passes the property name to RaisePropertyChanged, even when the new value
 * equals the old one. Several start/end pairs and birth query values sit beside the record fields
 * in the same object. MarkAsDeleted is the only way to set the deleted flag, and nothing in the
 * class clears either flag.
 */
namespace MELREVIO.Server.Models.User {
    using System;
    using MELREVIO.Shared.BaseModel;
    /// <summary>
    /// SerializableAttribute marks the type for field-based runtime serialization, which writes
    /// private fields too, so a serialized copy carries _isChanged and _isDeleted along with the
    /// data.
    /// </summary>
    [System.SerializableAttribute()]
    public class TUMember : BaseViewModel {
        
        /// <summary>
        /// Sticky dirty flag. Every tracked setter computes "old OR differs", so once it is true no
        /// later assignment can make it false, not even writing the original value back. It is read
        /// through IsChanged and is never reset in this class.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Set only by MarkAsDeleted and exposed read-only through IsDeleted. Nothing here sets it
        /// back to false.
        /// </summary>
        private bool _isDeleted;
        /// <summary>
        /// Null means no id has been stored. The Id setter treats null and 0 as different values,
        /// so the two are not interchangeable.
        /// </summary>
        private System.Nullable<long> _id;
        private string _archives_no;
        private string _acc_no;
        private string _card_no;
        private string _card_serial_no;
        private string _password;
        private System.Nullable<int> _total_score;
        /// <summary>
        /// Decimal fields are compared by numeric value in their setters, so trailing zeros in
        /// scale do not count as a change.
        /// </summary>
        private System.Nullable<decimal> _total_consume;
        private System.Nullable<int> _total_exchange;
        private System.Nullable<decimal> _total_recharge;
        private System.Nullable<decimal> _total_money;
        private string _member_type;
        private System.Nullable<short> _member_state;
        private string _tel;
        private string _source;
        private string _weixin;
        private string _open_id;
        private System.Nullable<decimal> _overage;
        private System.Nullable<decimal> _present;
        /// <summary>
        /// DateTime fields use the HasValue-first comparison seen in InvalidDate and the other date
        /// setters.
        /// </summary>
        private System.Nullable<System.DateTime> _invalid_date;
        private System.Nullable<System.DateTime> _grant_date;
        private string _salesman;
        private System.Nullable<System.DateTime> _last_mod_time;
        private System.Nullable<int> _remain_point;
        private System.Nullable<decimal> _freeze_money;
        private System.Nullable<decimal> _consume_money;
        private System.Nullable<decimal> _overdraw_amount;
        private string _intr_arch_no;
        private string _hotel_code;
        private string _remark;
        private System.Nullable<System.DateTime> _create_time;
        /// <summary>
        /// Begin/end pair that is tracked for changes like record fields. It is not assigned in the
        /// constructor, so it starts at its default of null.
        /// </summary>
        private System.Nullable<System.DateTime> _where_begintime;
        private System.Nullable<System.DateTime> _where_endtime;
        private string _name;
        private string _project_name;
        private string _CardNos;
        private System.Nullable<int> _isissue;
        private System.Nullable<decimal> _thirdmoney;
        private System.Nullable<int> _thirdscore;
        private string _thirdorder;
        private string _classNo;
        /// <summary>
        /// Unlike the other nullable fields, the constructor starts this one at 0, not null.
        /// </summary>
        private System.Nullable<int> _isgroup;
        private string _site_code;
        private string _site_name;
        private System.Nullable<short> _business_source;
        private System.Nullable<int> _give_point;
        private System.Nullable<int> _point_type;
        private System.Nullable<int> _isvalid;
        /// <summary>
        /// Backs CashOut, whose setter uses the lifted != operator instead of the GetValueOrDefault
        /// form.
        /// </summary>
        private System.Nullable<short> _cash_out;

        /// <summary>
        /// Writes straight to the backing fields instead of going through the properties. This
        /// skips length checks, change tracking and notifications, so a new instance has IsChanged
        /// and IsDeleted both false. Most assignments restate the type defaults; the only one that
        /// differs is _isgroup.
        /// </summary>
        public TUMember() {
            this._id = default(System.Nullable<long>);
            this._archives_no = null;
            this._acc_no = null;
            this._card_no = null;
            this._card_serial_no = null;
            this._password = null;
            this._total_score = default(System.Nullable<int>);
            this._total_consume = default(System.Nullable<decimal>);
            this._total_exchange = default(System.Nullable<int>);
            this._total_recharge = default(System.Nullable<decimal>);
            this._total_money = default(System.Nullable<decimal>);
            this._member_type = null;
            this._member_state = default(System.Nullable<short>);
            this._tel = null;
            this._source = null;
            this._weixin = null;
            this._open_id = null;
            this._overage = default(System.Nullable<decimal>);
            this._present = default(System.Nullable<decimal>);
            this._invalid_date = default(System.Nullable<System.DateTime>);
            this._grant_date = default(System.Nullable<System.DateTime>);
            this._salesman = null;
            this._last_mod_time = default(System.Nullable<System.DateTime>);
            this._remain_point = default(System.Nullable<int>);
            this._freeze_money = default(System.Nullable<decimal>);
            this._consume_money = default(System.Nullable<decimal>);
            this._overdraw_amount = default(System.Nullable<decimal>);
            this._intr_arch_no = null;
            this._hotel_code = null;
            this._remark = null;
            this._create_time = default(System.Nullable<System.DateTime>);
            this._project_name = null;
            this._CardNos = null;
            this._isissue = default(System.Nullable<int>);
            this._thirdmoney = default(System.Nullable<decimal>);
            this._thirdscore = default(System.Nullable<int>);
            this._thirdorder = null;
            this._classNo = null;
            // IsGroup therefore reads 0 on a fresh object, and a caller testing HasValue gets true
            // before anything is assigned.
            this._isgroup = new Nullable<int>(0);
            // These fields are declared further down the class. Field declaration order does not
            // matter to the constructor, which runs after all field initializers.
            this.creater = null;
            this._uid = null;
            this._createTimeStart = default(System.Nullable<System.DateTime>);
            this._createTimeEnd = default(System.Nullable<System.DateTime>);
            this._birthdayStart = default(System.Nullable<System.DateTime>);
            this._birithdayEnd = default(System.Nullable<System.DateTime>);
            this._site_code = null;
            this._site_name = null;
            this._business_source = default(System.Nullable<short>);
            this._give_point= default(System.Nullable<int>);
            this._point_type = default(System.Nullable<int>);
            this._isvalid = default(System.Nullable<int>);
            this._cash_out = default(System.Nullable<short>);
        }
        
        /// <summary>
        /// The change test uses the lifted != on short?, which is false only when both sides are
        /// null or both hold the same number. It gives the same result as the longer
        /// GetValueOrDefault/HasValue form used in PointType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> CashOut
        {
            get
            {
                return this._cash_out;
            }
            set
            {
                // Example: old null, new 0 gives != true and marks the change; old 5, new 5 gives
                // false and leaves the flag as it was.
                this._isChanged = (this._isChanged || (this._cash_out != value));
                this._cash_out = value;
                // IsValid, IsGroup, Thirdmoney, Thirdscore and Thirdorder raise the notification
                // but never touch the change flag, so editing only these leaves IsChanged false.
                this.RaisePropertyChanged("CashOut");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IsValid {
            get {
                return this._isvalid;
            }
            set {
                // The value is stored without any comparison, and the notification is still raised
                // when the value is unchanged.
                this._isvalid = value;
                this.RaisePropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// Tracked nullable int. Two values count as equal only when both the numeric value and the
        /// HasValue state match.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> PointType {
            get {
                return this._point_type;
            }
            set {
                // Example: old null, new 0. GetValueOrDefault yields 0 on both sides, but HasValue
                // is false versus true, so the pair is unequal and the flag is set. Old 7, new 7
                // leaves the flag untouched.
                this._isChanged = (this._isChanged || (((this._point_type.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._point_type.HasValue == value.HasValue)) 
                                != true));
                this._point_type = value;
                this.RaisePropertyChanged("PointType");
            }
        }
        /// <summary>
        /// Same nullable int comparison as PointType: null and 0 differ, and equal numbers with
        /// equal HasValue leave the flag unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> GivePoint {
            get {
                return this._give_point;
            }
            set {
                this._isChanged = (this._isChanged || (((this._give_point.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._give_point.HasValue == value.HasValue)) 
                                != true));
                this._give_point = value;
                this.RaisePropertyChanged("GivePoint");
            }
        }
        /// <summary>
        /// Date setters test HasValue first and compare the dates only when the old value exists.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreateTimeStart
        {
            get
            {
                return this._createTimeStart;
            }
            set
            {
                // Cases: both null counts as equal, so there is no change. Null to a date differs
                // in HasValue, so it counts as a change. Two dates count as equal only when
                // DateTime equality holds for them.
                this._isChanged = (this._isChanged || (((this._createTimeStart.HasValue == value.HasValue) 
                                && ((this._createTimeStart.HasValue != true) || (this._createTimeStart.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._createTimeStart = value;
                this.RaisePropertyChanged("CreateTimeStart");
            }
        }
        /// <summary>
        /// Same HasValue-then-date comparison as CreateTimeStart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreateTimeEnd
        {
            get
            {
                return this._createTimeEnd;
            }
            set
            {
                this._isChanged = (this._isChanged || (((this._createTimeEnd.HasValue == value.HasValue) 
                                && ((this._createTimeEnd.HasValue != true) || (this._createTimeEnd.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._createTimeEnd = value;
                this.RaisePropertyChanged("CreateTimeEnd");
            }
        }
        /// <summary>
        /// Same date change test. This pair of properties and its fields keep their own spelling,
        /// which callers must match.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BirthdayStart
        {
            get
            {
                return this._birthdayStart;
            }
            set
            {
                this._isChanged = (this._isChanged || (((this._birthdayStart.HasValue == value.HasValue) 
                                && ((this._birthdayStart.HasValue != true) || (this._birthdayStart.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._birthdayStart = value;
                this.RaisePropertyChanged("BirthdayStart");
            }
        }
        /// <summary>
        /// The property name and the string passed to RaisePropertyChanged are both spelled
        /// BirithdayEnd, so bindings must use that exact name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BirithdayEnd
        {
            get
            {
                return this._birithdayEnd;
            }
            set
            {
                this._isChanged = (this._isChanged || (((this._birithdayEnd.HasValue == value.HasValue) 
                                && ((this._birithdayEnd.HasValue != true) || (this._birithdayEnd.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._birithdayEnd = value;
                this.RaisePropertyChanged("BirithdayEnd");
            }
        }
        /// <summary>
        /// Starts at 0 from the constructor. The setter stores and notifies without any comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IsGroup
        {
            get
            {
                return this._isgroup;
            }
            set
            {
                this._isgroup = value;
                this.RaisePropertyChanged("IsGroup");
            }
        }
        /// <summary>
        /// Decimal value with no change tracking. Storing 10.00 over 10 still raises the
        /// notification.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Thirdmoney
        {
            get
            {
                return this._thirdmoney;
            }
            set
            {
                this._thirdmoney = value;
                this.RaisePropertyChanged("Thirdmoney");
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Thirdscore
        {
            get
            {
                return this._thirdscore;
            }
            set
            {
                this._thirdscore = value;
                this.RaisePropertyChanged("Thirdscore");
            }
        }
        /// <summary>
        /// Unlike most string properties here, this one has no length check and accepts any length,
        /// including empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Thirdorder
        {
            get
            {
                return this._thirdorder;
            }
            set
            {
                this._thirdorder = value;
                this.RaisePropertyChanged("Thirdorder");
            }
        }
        /// <summary>
        /// Limited to 32 characters. Because the check runs before the flag update and the
        /// assignment, a rejected value leaves both the stored field and IsChanged exactly as they
        /// were.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNos
        {
            get
            {
                return this._CardNos;
            }
            set
            {
                // Null and the empty string both pass. A 33-character string throws.
                if (((value != null) 
                            && (value.Length > 32))) {
                    // This is the (paramName, actualValue, message) overload. The "Invalid value
                    // for ..." text lands in ParamName, and the rejected string itself becomes the
                    // message.
                    throw new System.ArgumentOutOfRangeException("Invalid value for CardNo", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._CardNos != value));
                this._CardNos = value;
                this.RaisePropertyChanged("CardNos");
            }
        }
        /// <summary>
        /// Same 32-character limit and check-then-track order as CardNos.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProjectName {
            get {
                return this._project_name;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ProjectName", ((object)(value)), value.ToString());
                }
                // String != compares contents, so assigning an equal string built elsewhere does
                // not count as a change. Null versus empty string does count.
                this._isChanged = (this._isChanged || (this._project_name != value));
                this._project_name = value;
                this.RaisePropertyChanged("ProjectName");
            }
        }

        /// <summary>
        /// Limited to 32 characters. This field is not assigned in the constructor, so it starts
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this._name;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Name", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._name != value));
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// Begin/end pair that is tracked for changes like the record fields, using the same date
        /// comparison as CreateTimeStart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> WhereBeginTime
        {
            get
            {
                return this._where_begintime;
            }
            set
            {
                this._isChanged = (this._isChanged || (((this._where_begintime.HasValue == value.HasValue) 
                                && ((this._where_begintime.HasValue != true) || (this._where_begintime.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._where_begintime = value;
                this.RaisePropertyChanged("WhereBeginTime");
            }
        }
        
        /// <summary>
        /// Same comparison. Nothing here checks that the end is not before the begin.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> WhereEndTime
        {
            get
            {
                return this._where_endtime;
            }
            set
            {
                this._isChanged = (this._isChanged || (((this._where_endtime.HasValue == value.HasValue) 
                                && ((this._where_endtime.HasValue != true) || (this._where_endtime.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._where_endtime = value;
                this.RaisePropertyChanged("WhereEndTime");
            }
        }
        
        /// <summary>
        /// Id changes are tracked like any other field. Assigning an id to a freshly built object
        /// therefore sets IsChanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> Id {
            get {
                return this._id;
            }
            set {
                // Example: moving from null to 0 counts as a change because HasValue differs, even
                // though both GetValueOrDefault results are 0.
                this._isChanged = (this._isChanged || (((this._id.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._id.HasValue == value.HasValue)) 
                                != true));
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters. The exception is raised before the flag or the field changes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ArchivesNo {
            get {
                return this._archives_no;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for ArchivesNo", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._archives_no != value));
                this._archives_no = value;
                this.RaisePropertyChanged("ArchivesNo");
            }
        }
        
        /// <summary>
        /// Same 32-character limit and ordering as ArchivesNo.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccNo {
            get {
                return this._acc_no;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for AccNo", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._acc_no != value));
                this._acc_no = value;
                this.RaisePropertyChanged("AccNo");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters, independent of the CardNos limit.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardNo {
            get {
                return this._card_no;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CardNo", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._card_no != value));
                this._card_no = value;
                this.RaisePropertyChanged("CardNo");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters, with the same check-then-track order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CardSerialNo {
            get {
                return this._card_serial_no;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for CardSerialNo", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._card_serial_no != value));
                this._card_serial_no = value;
                this.RaisePropertyChanged("CardSerialNo");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters and tracked like the other strings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get {
                return this._password;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    // This uses the (paramName, message) overload, so the exception carries a
                    // fixed message and not the rejected text.
                    throw new System.ArgumentOutOfRangeException("Invalid value for Password", "Password exceeds 32 characters.");
                }
                this._isChanged = (this._isChanged || (this._password != value));
                this._password = value;
                this.RaisePropertyChanged("Password");
            }
        }
        
        /// <summary>
        /// Tracked nullable int using the same comparison as PointType.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TotalScore {
            get {
                return this._total_score;
            }
            set {
                this._isChanged = (this._isChanged || (((this._total_score.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._total_score.HasValue == value.HasValue)) 
                                != true));
                this._total_score = value;
                this.RaisePropertyChanged("TotalScore");
            }
        }
        
        /// <summary>
        /// Tracked nullable decimal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalConsume {
            get {
                return this._total_consume;
            }
            set {
                // Decimal equality ignores scale. Replacing 1.0 with 1.00 leaves the flag alone,
                // while 1.0 to 1.01 sets it.
                this._isChanged = (this._isChanged || (((this._total_consume.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._total_consume.HasValue == value.HasValue)) 
                                != true));
                this._total_consume = value;
                this.RaisePropertyChanged("TotalConsume");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> TotalExchange {
            get {
                return this._total_exchange;
            }
            set {
                this._isChanged = (this._isChanged || (((this._total_exchange.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._total_exchange.HasValue == value.HasValue)) 
                                != true));
                this._total_exchange = value;
                this.RaisePropertyChanged("TotalExchange");
            }
        }
        
        /// <summary>
        /// Same nullable decimal comparison as TotalConsume.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalRecharge {
            get {
                return this._total_recharge;
            }
            set {
                this._isChanged = (this._isChanged || (((this._total_recharge.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._total_recharge.HasValue == value.HasValue)) 
                                != true));
                this._total_recharge = value;
                this.RaisePropertyChanged("TotalRecharge");
            }
        }

        /// <summary>
        /// Same nullable decimal comparison. Nothing here derives this value from the other money
        /// fields; it is stored as given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> TotalMoney {
            get {
                return this._total_money;
            }
            set {
                this._isChanged = (this._isChanged || (((this._total_money.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._total_money.HasValue == value.HasValue)) 
                                != true));
                this._total_money = value;
                this.RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// Tracked string with no length check, unlike most string properties in this class.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MemberType {
            get {
                return this._member_type;
            }
            set {
                this._isChanged = (this._isChanged || (this._member_type != value));
                this._member_type = value;
                this.RaisePropertyChanged("MemberType");
            }
        }
        
        /// <summary>
        /// Tracked nullable short using the GetValueOrDefault/HasValue comparison, so null and 0
        /// differ.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> MemberState {
            get {
                return this._member_state;
            }
            set {
                this._isChanged = (this._isChanged || (((this._member_state.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._member_state.HasValue == value.HasValue)) 
                                != true));
                this._member_state = value;
                this.RaisePropertyChanged("MemberState");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tel {
            get {
                return this._tel;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Tel", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._tel != value));
                this._tel = value;
                this.RaisePropertyChanged("Tel");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Source {
            get {
                return this._source;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Source", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._source != value));
                this._source = value;
                this.RaisePropertyChanged("Source");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Weixin {
            get {
                return this._weixin;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Weixin", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._weixin != value));
                this._weixin = value;
                this.RaisePropertyChanged("Weixin");
            }
        }
        
        /// <summary>
        /// The limit here is 64 characters, not 32. A 64-character value is accepted and a
        /// 65-character one throws.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OpenId {
            get {
                return this._open_id;
            }
            set {
                if (((value != null) 
                            && (value.Length > 64))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for OpenId", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._open_id != value));
                this._open_id = value;
                this.RaisePropertyChanged("OpenId");
            }
        }
        
        /// <summary>
        /// Tracked nullable decimal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Overage {
            get {
                return this._overage;
            }
            set {
                this._isChanged = (this._isChanged || (((this._overage.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._overage.HasValue == value.HasValue)) 
                                != true));
                this._overage = value;
                this.RaisePropertyChanged("Overage");
            }
        }
        
        /// <summary>
        /// Tracked nullable decimal. Nothing in this class keeps it consistent with Overage or the
        /// total fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> Present {
            get {
                return this._present;
            }
            set {
                this._isChanged = (this._isChanged || (((this._present.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._present.HasValue == value.HasValue)) 
                                != true));
                this._present = value;
                this.RaisePropertyChanged("Present");
            }
        }
        
        /// <summary>
        /// Tracked nullable date.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> InvalidDate {
            get {
                return this._invalid_date;
            }
            set {
                // DateTime equality compares only the tick count and ignores Kind. Storing the
                // same ticks with a different Kind is not counted as a change.
                this._isChanged = (this._isChanged || (((this._invalid_date.HasValue == value.HasValue) 
                                && ((this._invalid_date.HasValue != true) || (this._invalid_date.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._invalid_date = value;
                this.RaisePropertyChanged("InvalidDate");
            }
        }
        
        /// <summary>
        /// Same HasValue-then-date comparison as InvalidDate.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> GrantDate {
            get {
                return this._grant_date;
            }
            set {
                this._isChanged = (this._isChanged || (((this._grant_date.HasValue == value.HasValue) 
                                && ((this._grant_date.HasValue != true) || (this._grant_date.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._grant_date = value;
                this.RaisePropertyChanged("GrantDate");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Salesman {
            get {
                return this._salesman;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Salesman", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._salesman != value));
                this._salesman = value;
                this.RaisePropertyChanged("Salesman");
            }
        }
        
        /// <summary>
        /// Stored only when a caller assigns it. No other setter in this class updates it, and
        /// assigning it sets IsChanged like any other field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastModTime {
            get {
                return this._last_mod_time;
            }
            set {
                this._isChanged = (this._isChanged || (((this._last_mod_time.HasValue == value.HasValue) 
                                && ((this._last_mod_time.HasValue != true) || (this._last_mod_time.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._last_mod_time = value;
                this.RaisePropertyChanged("LastModTime");
            }
        }
        
        /// <summary>
        /// Tracked nullable int.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RemainPoint {
            get {
                return this._remain_point;
            }
            set {
                this._isChanged = (this._isChanged || (((this._remain_point.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._remain_point.HasValue == value.HasValue)) 
                                != true));
                this._remain_point = value;
                this.RaisePropertyChanged("RemainPoint");
            }
        }
        
        /// <summary>
        /// Tracked nullable int. Null and 0 count as different values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> IsIssue {
            get {
                return this._isissue;
            }
            set {
                this._isChanged = (this._isChanged || (((this._isissue.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._isissue.HasValue == value.HasValue)) 
                                != true));
                this._isissue = value;
                this.RaisePropertyChanged("IsIssue");
            }
        }

        /// <summary>
        /// Tracked nullable decimal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> FreezeMoney {
            get {
                return this._freeze_money;
            }
            set {
                this._isChanged = (this._isChanged || (((this._freeze_money.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._freeze_money.HasValue == value.HasValue)) 
                                != true));
                this._freeze_money = value;
                this.RaisePropertyChanged("FreezeMoney");
            }
        }
        
        /// <summary>
        /// Tracked nullable decimal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> ConsumeMoney {
            get {
                return this._consume_money;
            }
            set {
                this._isChanged = (this._isChanged || (((this._consume_money.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._consume_money.HasValue == value.HasValue)) 
                                != true));
                this._consume_money = value;
                this.RaisePropertyChanged("ConsumeMoney");
            }
        }
        
        /// <summary>
        /// Tracked nullable decimal.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> OverdrawAmount {
            get {
                return this._overdraw_amount;
            }
            set {
                this._isChanged = (this._isChanged || (((this._overdraw_amount.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._overdraw_amount.HasValue == value.HasValue)) 
                                != true));
                this._overdraw_amount = value;
                this.RaisePropertyChanged("OverdrawAmount");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntrArchNo {
            get {
                return this._intr_arch_no;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for IntrArchNo", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._intr_arch_no != value));
                this._intr_arch_no = value;
                this.RaisePropertyChanged("IntrArchNo");
            }
        }
        
        /// <summary>
        /// Tracked string with no length check.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string HotelCode {
            get {
                return this._hotel_code;
            }
            set {
                this._isChanged = (this._isChanged || (this._hotel_code != value));
                this._hotel_code = value;
                this.RaisePropertyChanged("HotelCode");
            }
        }
        
        /// <summary>
        /// The limit here is 512 characters. A 512-character value is accepted and 513 throws.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remark {
            get {
                return this._remark;
            }
            set {
                if (((value != null) 
                            && (value.Length > 512))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Remark", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._remark != value));
                this._remark = value;
                this.RaisePropertyChanged("Remark");
            }
        }
        
        /// <summary>
        /// Tracked nullable date using the HasValue-then-date comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> CreateTime {
            get {
                return this._create_time;
            }
            set {
                this._isChanged = (this._isChanged || (((this._create_time.HasValue == value.HasValue) 
                                && ((this._create_time.HasValue != true) || (this._create_time.GetValueOrDefault() == value.GetValueOrDefault()))) 
                                != true));
                this._create_time = value;
                this.RaisePropertyChanged("CreateTime");
            }
        }
        
        /// <summary>
        /// Tracked string with no length check.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClassNo {
            get {
                return this._classNo;
            }
            set {
                this._isChanged = (this._isChanged || (this._classNo != value));
                this._classNo = value;
                this.RaisePropertyChanged("ClassNo");
            }
        }
       
        /// <summary>
        /// Read-only view of the sticky flag. It becomes true after any tracked setter stores a
        /// differing value or after MarkAsDeleted, and there is no path in this class back to
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsChanged {
            get {
                return this._isChanged;
            }
        }

        /// <summary>
        /// Read-only view of the deleted flag. It can only become true, through MarkAsDeleted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDeleted {
            get {
                return this._isDeleted;
            }
        }
        /// <summary>
        /// The constructor sets this to null. It is declared next to its property rather than with
        /// the other fields.
        /// </summary>
        private string creater;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Creater
        {
            get
            {
                return this.creater;
            }
            set
            {
                // Limited to 32 characters and checked before tracking. Null and empty pass.
                if ((value != null) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                this._isChanged = (this._isChanged || (this.creater != value));
                this.creater = value;
                this.RaisePropertyChanged("Creater");
            }
        }
        /// <summary>
        /// The constructor sets this to null.
        /// </summary>
        private string _uid;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Uid
        {
            get
            {
                return this._uid;
            }
            set
            {
                // Limited to 32 characters and checked before the flag update.
                if ((value != null) && (value.Length > 32))
                {
                    throw new System.ArgumentOutOfRangeException("Invalid value for Creater", value, value.ToString());
                }
                this._isChanged = (this._isChanged || (this._uid != value));
                this._uid = value;
                this.RaisePropertyChanged("Uid");
            }
        }

        /// <summary>
        /// These range fields are set in the constructor and read through the CreateTimeStart,
        /// CreateTimeEnd, BirthdayStart and BirithdayEnd properties.
        /// </summary>
        private System.Nullable<System.DateTime> _createTimeStart;
        private System.Nullable<System.DateTime> _createTimeEnd;
        private System.Nullable<System.DateTime> _birthdayStart;
        private System.Nullable<System.DateTime> _birithdayEnd;

        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteCode {
            get {
                return this._site_code;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SiteCode", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._site_code != value));
                this._site_code = value;
                this.RaisePropertyChanged("SiteCode");
            }
        }
        
        /// <summary>
        /// Limited to 32 characters before tracking.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteName {
            get {
                return this._site_name;
            }
            set {
                if (((value != null) 
                            && (value.Length > 32))) {
                    throw new System.ArgumentOutOfRangeException("Invalid value for SiteName", ((object)(value)), value.ToString());
                }
                this._isChanged = (this._isChanged || (this._site_name != value));
                this._site_name = value;
                this.RaisePropertyChanged("SiteName");
            }
        }

        /// <summary>
        /// Tracked nullable short using the GetValueOrDefault/HasValue comparison.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> BusinessSource {
            get {
                return this._business_source;
            }
            set {
                this._isChanged = (this._isChanged || (((this._business_source.GetValueOrDefault() == value.GetValueOrDefault()) 
                                && (this._business_source.HasValue == value.HasValue)) 
                                != true));
                this._business_source = value;
                this.RaisePropertyChanged("BusinessSource");
            }
        }

        /// <summary>
        /// Operator is a plain pass-through. It has no length check, no change tracking and no
        /// RaisePropertyChanged call, so setting it neither marks the object changed nor notifies
        /// listeners.
        /// </summary>
        private string _operator;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }
        /// <summary>
        /// Auto-property with no tracking or notification. Assigning it leaves IsChanged untouched.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> BirthQuery1 { get; set; }
        /// <summary>
        /// Auto-property with no tracking or notification, like BirthQuery1.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> BirthQuery2 { get; set; }
        /// <summary>
        /// Auto-property with no tracking or notification. Nothing in this class reads it together
        /// with the two BirthQuery values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<short> BirthCompare { get; set; }

        /// <summary>
        /// Sets both flags together so that IsChanged is true for deleted records as well. It
        /// raises no property notification, so listeners are not told of either flag changing, and
        /// calling it again has no further effect.
        /// </summary>
        public void MarkAsDeleted() {
            this._isDeleted = true;
            this._isChanged = true;
        }
    }
}
