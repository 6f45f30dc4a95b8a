/*
 * Check-in review request for one stay. It holds the hotel, the order, the stay dates, the room,
 * guest names and identity-document data. Fourteen private fields back fourteen public properties,
 * and each property stores and returns its value as given, with no checks or conversion. The
 * parameterless constructor gives the reference-type fields their starting values and leaves the
 * two dates at their defaults.
 */
using System;

namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// 入住审核请求
    /// </summary>
    public class OrderExamine
    {

        private string _version;
        private string _resstatus;
        private string _hotelcode;
        private string _hotelname;
        private string _orderid;
        /// <summary>
        /// DateTime is a value type, and the constructor never touches _starttime or _endtime, so
        /// both read as DateTime.MinValue until they are set.
        /// </summary>
        private DateTime _starttime;
        private DateTime _endtime;
        private string _roomtypecode;
        private string _roomno;
        private string _resid_type;
        private string _zhresid_value;
        private string _subname;
        /// <summary>
        /// Starts null, so Givenname can return null; callers must check it before indexing or
        /// reading Length.
        /// </summary>
        private string[] _givenname;
        private string _inhouseno;
        /// <summary>
        /// Every string field starts null except _resid_type, which starts as an empty string. On a
        /// fresh object, Resid_type therefore reads "" while the other string properties read null.
        /// </summary>
        public OrderExamine()
        {
            this._version = null;
            this._resstatus = null;
            this._hotelcode = null;
            this._hotelname = null;
            this._roomtypecode = null;
            this._roomno = null;
            this._resid_type = "";
            this._zhresid_value = null;
            this._subname = null;
            this._givenname = null;
            this._orderid = null;
            this._inhouseno = null;
        }
        /// <summary>
        /// （C06）（本方返回来的编码）
        /// </summary>
        public string InhouseNo
        {
            set { this._inhouseno = value; }
            get { return this._inhouseno; }
        }
        /// <summary>
        /// {订单编号}
        /// </summary>
        public string Orderid
        {
            set { this._orderid = value; }
            get { return this._orderid; }
        }
        /// <summary>
        /// *姓   订单联系人
        /// </summary>
        public string Subname
        {
            set { this._subname = value; }
            get { return this._subname; }
        }
        /// <summary>
        /// *名 入住人，多个直接两个值
        /// </summary>
        public string[] Givenname
        {
            // Stores the caller's array reference itself, not a copy, so later changes made
            // through the caller's variable show up in this object too.
            set { this._givenname = value; }
            get { return this._givenname; }
        }
        /// <summary>
        /// Version gets no handling beyond storage; it is returned exactly as it was assigned.
        /// </summary>
        public string Version
        {
            set { this._version = value; }
            get { return this._version; }
        }
        /// <summary>
        /// 住店状态   123
        /// </summary>
        public string Resstatus
        {
            set { this._resstatus = value; }
            get { return this._resstatus; }
        }
        /// <summary>
        /// 酒店编号
        /// </summary>
        public string Hotelcode
        {
            set { this._hotelcode = value; }
            get { return this._hotelcode; }
        }
        /// <summary>
        /// 酒店名称
        /// </summary>
        public string HotelName
        {
            set { this._hotelname = value; }
            get { return this._hotelname; }
        }
        /// <summary>
        /// 入住日期
        /// </summary>
        public DateTime Starttime
        {
            set { this._starttime = value; }
            get { return this._starttime; }
        }
        /// <summary>
        /// 离店日期
        /// </summary>
        public DateTime Endtime
        {
            set { this._endtime = value; }
            get { return this._endtime; }
        }
        /// <summary>
        /// 房型编号
        /// </summary>
        public string Roomtypecode
        {
            set { this._roomtypecode = value; }
            get { return this._roomtypecode; }
        }
        /// <summary>
        /// 房号
        /// </summary>
        public string Roomno
        {
            set { this._roomno = value; }
            get { return this._roomno; }
        }
        /// <summary>
        /// {证件类型}  默认是0
        /// </summary>
        public string Resid_type
        {
            set { this._resid_type = value; }
            get { return this._resid_type; }
        }
        /// <summary>
        /// {入住人证件编号 多个之间逗号隔开} 身份证
        /// </summary>
        public string ZHResid_value
        {
            // The whole list of document numbers is kept as one string. This class does no
            // splitting, so callers that need the individual numbers must split the string
            // themselves.
            set { this._zhresid_value = value; }
            get { return this._zhresid_value; }
        }
    }
}
