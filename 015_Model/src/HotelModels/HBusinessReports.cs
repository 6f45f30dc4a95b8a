/*
 * Holds bindable data for hotel business reports and hotel records. HBusinessReports (one hotel)
 * and HSumBusinessReports (a hotel group) carry the same nullable figures: money as decimal? and
 * room counts as float?. Each setter calls RaisePropertyChanged from ModelsBase. The getter for
 * each report's underlying daily record creates an empty instance on first read, so it never
 * returns null, and that creation raises no notification. No occupancy rate, average or total is
 * computed here; callers fill every figure. HotelModel is a serializable hotel record whose
 * properties, except name, don't notify, and three small classes each wrap one public field.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using MELREVIO.Shared;
using MELREVIO.Server.Models.Hotel;

namespace Model.HotelModels
{
    /// <summary>
    /// 酒店经营报表数据Model
    /// </summary>
    public class HBusinessReports : ModelsBase
    {
 
        #region Model属性
        /// <summary>
        /// 酒店经营日报表Model
        /// </summary>
        private THBusiness _thBusiness;
        /// <summary>
        /// 酒店经营日报表Model
        /// </summary>
        public THBusiness TuBusiness { get { return _thBusiness == null ? _thBusiness = new THBusiness() : _thBusiness; } set { _thBusiness = value; RaisePropertyChanged("TuBusiness"); } }

        /// <summary>
        /// 营业收入总和
        /// </summary>
        private decimal? _revenues;
        /// <summary>
        /// 营业收入总和
        /// </summary>
        public decimal? Revenues { get { return _revenues; } set { _revenues = value; RaisePropertyChanged("Revenues"); } }

        /// <summary>
        /// 客房收入
        /// </summary>
        private decimal? _roomRevenue;
        /// <summary>
        /// 客房收入
        /// </summary>
        public decimal? RoomRevenue { get { return _roomRevenue; } set { _roomRevenue = value; RaisePropertyChanged("RoomRevenue"); } }

        /// <summary>
        /// 客房酒吧
        /// </summary>
        private decimal? _guestRoomBar;
        /// <summary>
        /// 客房酒吧
        /// </summary>
        public decimal? GuestRoomBar { get { return _guestRoomBar; } set { _guestRoomBar = value; RaisePropertyChanged("GuestRoomBar"); } }

        /// <summary>
        /// 前台总台结算金额收入(帐轧数+身份证)
        /// </summary>
        private decimal? _frontGathering;
        /// <summary>
        /// 前台总台结算金额收入(帐轧数+身份证)
        /// </summary>
        public decimal? FrontGathering { get { return _frontGathering; } set { _frontGathering = value; RaisePropertyChanged("FrontGathering"); } }

        /// <summary>
        /// 客户挂账发生金额(消费以后挂账的所有金额+退款金额)
        /// </summary>
        private decimal? _guestAccount;
        /// <summary>
        /// 客户挂账发生金额(消费以后挂账的所有金额+退款金额)
        /// </summary>
        public decimal? GuestAccount { get { return _guestAccount; } set { _guestAccount = value; RaisePropertyChanged("GuestAccount"); } }

        /// <summary>
        /// 己挂帐数
        /// </summary>
        private decimal? _guestAccountCurr;
        /// <summary>
        /// 己挂帐数
        /// </summary>
        public decimal? GuestAccountCurr { get { return _guestAccountCurr; } set { _guestAccountCurr = value; RaisePropertyChanged("GuestAccountCurr"); } }

        /// <summary>
        /// 总台财务收银(总台支出+杂项支出)
        /// </summary>
        private decimal? _finance;
        /// <summary>
        /// 总台财务收银(总台支出+杂项支出)
        /// </summary>
        public decimal? Finance { get { return _finance; } set { _finance = value; RaisePropertyChanged("Finance"); } }

        /// <summary>
        /// 会员储值(开卡+充值+修改会员信息+修改储值卡余额)
        /// </summary>
        private decimal? _membershipValue;
        /// <summary>
        /// 会员储值(开卡+充值+修改会员信息+修改储值卡余额)
        /// </summary>
        public decimal? MembershipValue { get { return _membershipValue; } set { _membershipValue = value; RaisePropertyChanged("MembershipValue"); } }

        /// <summary>
        /// 会员消费(储值卡提成+消费记录金额)
        /// </summary>
        private decimal? _memberPrepaidConsumption;
        /// <summary>
        /// 会员消费(储值卡提成+消费记录金额)
        /// </summary>
        public decimal? MemberPrepaidConsumption { get { return _memberPrepaidConsumption; } set { _memberPrepaidConsumption = value; RaisePropertyChanged("MemberPrepaidConsumption"); } }

        /// <summary>
        /// 预付金额
        /// </summary>
        private decimal? _unitMediAdvances;
        /// <summary>
        /// 预付金额
        /// </summary>
        public decimal? UnitMediAdvances { get { return _unitMediAdvances; } set { _unitMediAdvances = value; RaisePropertyChanged("UnitMediAdvances"); } }

        /// <summary>
        /// 转挂帐金额
        /// </summary>
        private decimal? _turnReceivable;
        /// <summary>
        /// 转挂帐金额
        /// </summary>
        public decimal? TurnReceivable { get { return _turnReceivable; } set { _turnReceivable = value; RaisePropertyChanged("TurnReceivable"); } }

        /// <summary>
        /// 挂账金额收取(消费以后挂账的所有金额+退款金额+转挂帐金额)
        /// </summary>
        private decimal? _receivableRecovery;
        /// <summary>
        /// 挂账金额收取(消费以后挂账的所有金额+退款金额+转挂帐金额)
        /// </summary>
        public decimal? ReceivableRecovery { get { return _receivableRecovery; } set { _receivableRecovery = value; RaisePropertyChanged("ReceivableRecovery"); } }

        /// <summary>
        /// 出租房数
        /// </summary>
        private float? _roomSalesStatistics;
        /// <summary>
        /// 出租房数
        /// </summary>
        public float? RoomSalesStatistics { get { return _roomSalesStatistics; } set { _roomSalesStatistics = value; RaisePropertyChanged("RoomSalesStatistics"); } }

        /// <summary>
        /// 客房销售(出租房数+免费房数+用餐赠送房数+固定免费房数+10, )
        /// </summary>
        private float? _roomSalesNum;
        /// <summary>
        /// 客房销售(出租房数+免费房数+用餐赠送房数+固定免费房数+10, )
        /// </summary>
        public float? RoomSalesNum { get { return _roomSalesNum; } set { _roomSalesNum = value; RaisePropertyChanged("RoomSalesNum"); } }

        /// <summary>
        /// 客房出租率分母((酒店房数-维修房数-内宾退房数-预约退订总数)*超过24小时出租的房间数)
        /// </summary>
        private float? _occupancyOfSum;
        /// <summary>
        /// 客房出租率分母((酒店房数-维修房数-内宾退房数-预约退订总数)*超过24小时出租的房间数)
        /// </summary>
        public float? OccupancyOfSum { get { return _occupancyOfSum; } set { _occupancyOfSum = value; RaisePropertyChanged("OccupancyOfSum"); } }

        /// <summary>
        /// 客房出租率分子(出租房数+免费房数+用餐赠送房数+固定免费房数)
        /// </summary>
        private float? _occupancyOfAvailable;
        /// <summary>
        /// 客房出租率分子(出租房数+免费房数+用餐赠送房数+固定免费房数)
        /// </summary>
        public float? OccupancyOfAvailable { get { return _occupancyOfAvailable; } set { _occupancyOfAvailable = value; RaisePropertyChanged("OccupancyOfAvailable"); } }

        /// <summary>
        /// 平均房价
        /// </summary>
        private decimal? _averagePrice;
        /// <summary>
        /// 平均房价
        /// </summary>
        public decimal? AveragePrice { get { return _averagePrice; } set { _averagePrice = value; RaisePropertyChanged("AveragePrice"); } }

        /// <summary>
        /// 客房平均收入
        /// </summary>
        private decimal? _averageRevenue;
        /// <summary>
        /// 客房平均收入
        /// </summary>
        public decimal? AverageRevenue { get { return _averageRevenue; } set { _averageRevenue = value; RaisePropertyChanged("AverageRevenue"); } }

        /// <summary>
        /// 钟点房
        /// </summary>
        private decimal? _hourRoomFee;
        /// <summary>
        /// 钟点房
        /// </summary>
        public decimal? HourRoomFee { get { return _hourRoomFee; } set { _hourRoomFee = value; RaisePropertyChanged("HourRoomFee"); } }
        #endregion
    }

    /// <summary>
    /// 给hotel添加LinkLogo
    /// </summary>
    public class HmSmsModel
    {
        /// <summary>
        /// The one hotel this wrapper carries. It is a public field with no initializer, so it
        /// stays null until a caller assigns it, and assigning it raises no change notification.
        /// </summary>
        public HotelModel Hotel;
    }
    /// <summary>
    /// 给hotels添加LinkLogo
    /// </summary>
    public class HmsSmsModel
    {
        /// <summary>
        /// Hotel list for the multi-hotel wrapper. It is a plain field left null until assigned, so
        /// a consumer must check for null or create the collection before adding items.
        /// </summary>
        public ObservableCollection<HotelModel> models;
    }
    /// <summary>
    /// 添加LinkLogo
    /// </summary>
    public class LinkLogo
    {
        /// <summary>
        /// Logo image held as a plain field, null until assigned. Nothing here builds it from
        /// HotelModel's logo bytes; a caller has to load and assign it.
        /// </summary>
        public BitmapImage img;
    }
    /// <summary>
    /// 酒店实体Model
    /// </summary>
    [Serializable]
    public class HotelModel : ModelsBase
    {
        /// <summary>
        /// HotelModel is [Serializable], and field-based runtime serialization stores data by field
        /// name. Renaming this or any other backing field below therefore changes the serialized
        /// shape even if the property names stay the same.
        /// </summary>
        private Byte[] _hotel_logoField = null;
        /// <summary>
        /// Raw logo bytes, null by default. The setter stores the array reference it is given and
        /// raises no notification, so a bound view won't refresh when the logo is replaced.
        /// </summary>
        public Byte[] Hotel_logoField { get { return _hotel_logoField; } set { _hotel_logoField = value; } }
        private long _id;
        /// <summary>
        /// Numeric key of the hotel record; it is 0 until assigned because long defaults to zero.
        /// </summary>
        public long id { get { return _id; } set { _id = value; } }
        private string _link_code;
        public string link_code { get { return _link_code; } set { _link_code = value; } }
        private string _hotel_code;
        /// <summary>
        /// Codes such as link_code and hotel_code are stored exactly as given, with no format
        /// check, trimming or change notification.
        /// </summary>
        public string hotel_code { get { return _hotel_code; } set { _hotel_code = value; } }
        private string _name;
        /// <summary>
        /// The only HotelModel property that raises change notification. A view bound to name
        /// updates when it changes, while views bound to the other properties keep the value read
        /// when the binding was made.
        /// </summary>
        public string name { get { return _name; } set { _name = value; RaisePropertyChanged("name"); } }
        private string _linkman;
        public string linkman { get { return _linkman; } set { _linkman = value; } }
        private string _tel;
        public string tel { get { return _tel; } set { _tel = value; } }
        private string _fax;
        public string fax { get { return _fax; } set { _fax = value; } }
        private string _address;
        public string address { get { return _address; } set { _address = value; } }
        private string _web_addr;
        public string web_addr { get { return _web_addr; } set { _web_addr = value; } }
        private string _reserve_tel;
        public string reserve_tel { get { return _reserve_tel; } set { _reserve_tel = value; } }
        /// <summary>
        /// Nullable dates here and below stay null until set, which keeps "not provided" apart from
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _create_time;
        public DateTime? create_time { get { return _create_time; } set { _create_time = value; } }
        private string _remark;
        public string remark { get { return _remark; } set { _remark = value; } }
        private DateTime? _service_date;
        /// <summary>
        /// Another nullable date; nothing in this class relates it to create_time or use_date or
        /// checks their order.
        /// </summary>
        public DateTime? service_date { get { return _service_date; } set { _service_date = value; } }
        private string _qly_hotel_code;
        public string qly_hotel_code { get { return _qly_hotel_code; } set { _qly_hotel_code = value; } }
        private string _regcode;
        /// <summary>
        /// Free-text value with no validation here; an empty string and null are both accepted and
        /// kept distinct.
        /// </summary>
        public string regcode { get { return _regcode; } set { _regcode = value; } }
        private string _version_type;
        /// <summary>
        /// Held as a string, so any label is accepted and no fixed set of allowed values is
        /// enforced in this class.
        /// </summary>
        public string version_type { get { return _version_type; } set { _version_type = value; } }
        private DateTime? _use_date;
        public DateTime? use_date { get { return _use_date; } set { _use_date = value; } }
        /// <summary>
        /// client_num starts at 1 rather than 0, so a new record that never sets it still carries
        /// 1, and a serialized copy carries 1 too.
        /// </summary>
        private int _client_num = 1;
        public int client_num { get { return _client_num; } set { _client_num = value; } }

        private string _provincecode;
        /// <summary>
        /// 省市编码DM_PROVINCIAL
        /// </summary>
        public string provinceCode { get { return _provincecode; } set { _provincecode = value; } }
        private string _citycode;
        /// <summary>
        /// 市编码DM_CITY
        /// </summary>
        public string cityCode { get { return _citycode; } set { _citycode = value; } }
        /// <summary>
        /// Group code is a plain string; nothing here links it to a group object or checks that the
        /// group exists.
        /// </summary>
        private string _hotelgroupcode;
        /// <summary>
        /// 酒店集团编码
        /// </summary>
        public string hotelGroupCode { get { return _hotelgroupcode; } set { _hotelgroupcode = value; } }

        /// <summary>
        /// startTime and lastModifyTime below are both nullable and independent; nothing checks
        /// that one precedes the other.
        /// </summary>
        private DateTime? _starttime;
        /// <summary>
        /// 酒店开通日期
        /// </summary>
        public DateTime? startTime { get { return _starttime; } set { _starttime = value; } }
        private DateTime? _lastmodifytime;
        /// <summary>
        /// 酒店到期日期
        /// </summary>
        public DateTime? lastModifyTime { get { return _lastmodifytime; } set { _lastmodifytime = value; } }
        /// <summary>
        /// Salesperson and seller codes are stored as plain strings with no lookup, so resolving
        /// them to names is left to the caller.
        /// </summary>
        private string _salesman;
        /// <summary>
        /// 酒店销售人编码
        /// </summary>
        public string salesman { get { return _salesman; } set { _salesman = value; } }
        private string _sellerid;
        /// <summary>
        /// 销售商编码
        /// </summary>
        public string sellerId { get { return _sellerid; } set { _sellerid = value; } }
        private string _classcode;
        /// <summary>
        /// 酒店级别
        /// </summary>
        public string classCode { get { return _classcode; } set { _classcode = value; } }
        /// <summary>
        /// Type code kept as a string rather than an enum, so any value passes through unchanged.
        /// </summary>
        private string _hoteltypecode;
        /// <summary>
        /// 酒店类型DM_HOTEL_TYPE
        /// </summary>
        public string hotelTypeCode { get { return _hoteltypecode; } set { _hoteltypecode = value; } }
        /// <summary>
        /// String version label, separate from version_type above; neither is parsed or compared
        /// here.
        /// </summary>
        private string _version;
        /// <summary>
        /// 酒店系统版本
        /// </summary>
        public string version { get { return _version; } set { _version = value; } }

        /// <summary>
        /// Registration state kept as free text, so any string is accepted. Like most HotelModel
        /// properties, it raises no change notification when set.
        /// </summary>
        private string _regestierState;
        /// <summary>
        /// 酒店注册状态
        /// </summary>
        public string regestierState { get { return _regestierState; } set { _regestierState = value; } }
    }
    /// <summary>
    /// 酒店集团经营报表数据Model
    /// </summary>
    public class HSumBusinessReports : ModelsBase
    {
        #region Model属性
        /// <summary>
        /// 酒店集团营业日报表Model
        /// </summary>
        private THSumBusiness _thSumBusiness;
        /// <summary>
        /// s酒店集团营业日报表Model
        /// </summary>
        public THSumBusiness ThSumBusiness { get { return _thSumBusiness == null ? _thSumBusiness = new THSumBusiness() : _thSumBusiness; } set { _thSumBusiness = value; RaisePropertyChanged("ThSumBusiness"); } }

        /// <summary>
        /// 营业收入总和
        /// </summary>
        private decimal? _revenues;
        /// <summary>
        /// 营业收入总和
        /// </summary>
        public decimal? Revenues { get { return _revenues; } set { _revenues = value; RaisePropertyChanged("Revenues"); } }

        /// <summary>
        /// 客房收入
        /// </summary>
        private decimal? _roomRevenue;
        /// <summary>
        /// 客房收入
        /// </summary>
        public decimal? RoomRevenue { get { return _roomRevenue; } set { _roomRevenue = value; RaisePropertyChanged("RoomRevenue"); } }

        /// <summary>
        /// 客房酒吧
        /// </summary>
        private decimal? _guestRoomBar;
        /// <summary>
        /// 客房酒吧
        /// </summary>
        public decimal? GuestRoomBar { get { return _guestRoomBar; } set { _guestRoomBar = value; RaisePropertyChanged("GuestRoomBar"); } }

        /// <summary>
        /// 前台总台结算金额收入(帐轧数+身份证)
        /// </summary>
        private decimal? _frontGathering;
        /// <summary>
        /// 前台总台结算金额收入(帐轧数+身份证)
        /// </summary>
        public decimal? FrontGathering { get { return _frontGathering; } set { _frontGathering = value; RaisePropertyChanged("FrontGathering"); } }

        /// <summary>
        /// 客户挂账发生金额(消费以后挂账的所有金额+退款金额)
        /// </summary>
        private decimal? _guestAccount;
        /// <summary>
        /// 客户挂账发生金额(消费以后挂账的所有金额+退款金额)
        /// </summary>
        public decimal? GuestAccount { get { return _guestAccount; } set { _guestAccount = value; RaisePropertyChanged("GuestAccount"); } }

        /// <summary>
        /// 己挂帐数
        /// </summary>
        private decimal? _guestAccountCurr;
        /// <summary>
        /// 己挂帐数
        /// </summary>
        public decimal? GuestAccountCurr { get { return _guestAccountCurr; } set { _guestAccountCurr = value; RaisePropertyChanged("GuestAccountCurr"); } }

        /// <summary>
        /// 总台财务收银(总台支出+杂项支出)
        /// </summary>
        private decimal? _finance;
        /// <summary>
        /// 总台财务收银(总台支出+杂项支出)
        /// </summary>
        public decimal? Finance { get { return _finance; } set { _finance = value; RaisePropertyChanged("Finance"); } }

        /// <summary>
        /// 会员储值(开卡+充值+修改会员信息+修改储值卡余额)
        /// </summary>
        private decimal? _membershipValue;
        /// <summary>
        /// 会员储值(开卡+充值+修改会员信息+修改储值卡余额)
        /// </summary>
        public decimal? MembershipValue { get { return _membershipValue; } set { _membershipValue = value; RaisePropertyChanged("MembershipValue"); } }

        /// <summary>
        /// 会员消费(储值卡提成+消费记录金额)
        /// </summary>
        private decimal? _memberPrepaidConsumption;
        /// <summary>
        /// 会员消费(储值卡提成+消费记录金额)
        /// </summary>
        public decimal? MemberPrepaidConsumption { get { return _memberPrepaidConsumption; } set { _memberPrepaidConsumption = value; RaisePropertyChanged("MemberPrepaidConsumption"); } }

        /// <summary>
        /// 预付金额
        /// </summary>
        private decimal? _unitMediAdvances;
        /// <summary>
        /// 预付金额
        /// </summary>
        public decimal? UnitMediAdvances { get { return _unitMediAdvances; } set { _unitMediAdvances = value; RaisePropertyChanged("UnitMediAdvances"); } }

        /// <summary>
        /// 转挂帐金额
        /// </summary>
        private decimal? _turnReceivable;
        /// <summary>
        /// 转挂帐金额
        /// </summary>
        public decimal? TurnReceivable { get { return _turnReceivable; } set { _turnReceivable = value; RaisePropertyChanged("TurnReceivable"); } }

        /// <summary>
        /// 挂账金额收取(消费以后挂账的所有金额+退款金额+转挂帐金额)
        /// </summary>
        private decimal? _receivableRecovery;
        /// <summary>
        /// 挂账金额收取(消费以后挂账的所有金额+退款金额+转挂帐金额)
        /// </summary>
        public decimal? ReceivableRecovery { get { return _receivableRecovery; } set { _receivableRecovery = value; RaisePropertyChanged("ReceivableRecovery"); } }

        /// <summary>
        /// 出租房数
        /// </summary>
        private float? _roomSalesStatistics;
        /// <summary>
        /// 出租房数
        /// </summary>
        public float? RoomSalesStatistics { get { return _roomSalesStatistics; } set { _roomSalesStatistics = value; RaisePropertyChanged("RoomSalesStatistics"); } }

        /// <summary>
        /// 客房销售(出租房数+免费房数+用餐赠送房数+固定免费房数+10, )
        /// </summary>
        private float? _roomSalesNum;
        /// <summary>
        /// 客房销售(出租房数+免费房数+用餐赠送房数+固定免费房数+10, )
        /// </summary>
        public float? RoomSalesNum { get { return _roomSalesNum; } set { _roomSalesNum = value; RaisePropertyChanged("RoomSalesNum"); } }

        /// <summary>
        /// 客房出租率分母((酒店房数-维修房数-内宾退房数-预约退订总数)*超过24小时出租的房间数)
        /// </summary>
        private float? _occupancyOfSum;
        /// <summary>
        /// 客房出租率分母((酒店房数-维修房数-内宾退房数-预约退订总数)*超过24小时出租的房间数)
        /// </summary>
        public float? OccupancyOfSum { get { return _occupancyOfSum; } set { _occupancyOfSum = value; RaisePropertyChanged("OccupancyOfSum"); } }

        /// <summary>
        /// 客房出租率分子(出租房数+免费房数+用餐赠送房数+固定免费房数)
        /// </summary>
        private float? _occupancyOfAvailable;
        /// <summary>
        /// 客房出租率分子(出租房数+免费房数+用餐赠送房数+固定免费房数)
        /// </summary>
        public float? OccupancyOfAvailable { get { return _occupancyOfAvailable; } set { _occupancyOfAvailable = value; RaisePropertyChanged("OccupancyOfAvailable"); } }

        /// <summary>
        /// 平均房价
        /// </summary>
        private decimal? _averagePrice;
        /// <summary>
        /// 平均房价
        /// </summary>
        public decimal? AveragePrice { get { return _averagePrice; } set { _averagePrice = value; RaisePropertyChanged("AveragePrice"); } }

        /// <summary>
        /// 客房平均收入
        /// </summary>
        private decimal? _averageRevenue;
        /// <summary>
        /// 客房平均收入
        /// </summary>
        public decimal? AverageRevenue { get { return _averageRevenue; } set { _averageRevenue = value; RaisePropertyChanged("AverageRevenue"); } }

        /// <summary>
        /// 钟点房
        /// </summary>
        private decimal? _hourRoomFee;
        /// <summary>
        /// 钟点房
        /// </summary>
        public decimal? HourRoomFee { get { return _hourRoomFee; } set { _hourRoomFee = value; RaisePropertyChanged("HourRoomFee"); } }
        #endregion
    }
}
