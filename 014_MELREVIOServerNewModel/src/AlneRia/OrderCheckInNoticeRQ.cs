namespace MELREVIO.Server.NewModel.AlneRia
{
    /// <summary>
    /// 入住通知接口
    /// </summary>
    public class OrderCheckInNoticeRQ
    {
        /// <summary>
        /// 订单id
        /// </summary>
        private string _orderid;
        /// <summary>
        /// 确认码
        /// </summary>
        private string _htlConfirmNo;
        /// <summary>
        /// 入住状态  C07
        /// </summary>
        private string _checkInStatus;
        /// <summary>
        /// 房号
        /// </summary>
        private string _roomno;
        /// <summary>
        /// 酒店id
        /// </summary>
        private string _zhhotelId;
        /// <summary>
        /// Every field starts null, so a notice sent without values carries nulls rather than empty
        /// strings.
        /// </summary>
        public OrderCheckInNoticeRQ()
        {
            this._orderid = null;
            this._htlConfirmNo = null;
            this._zhhotelId = null;
            this._checkInStatus = null;
            this._roomno = null;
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
        /// 确认码
        /// </summary>
        public string HtlConfirmNo
        {
            set { this._htlConfirmNo = value; }
            get { return this._htlConfirmNo; }
        }
        /// <summary>
        /// {酒店id}/(酒店编码)
        /// </summary>
        public string ZhhotelId
        {
            set { this._zhhotelId = value; }
            get { return this._zhhotelId; }
        }
        /// <summary>
        /// 入住状态  C07
        /// </summary>
        public string CheckInStatus
        {
            set { this._checkInStatus = value; }
            get { return this._checkInStatus; }
        }
        /// <summary>
        /// 房号
        /// </summary>
        public string Roomno
        {
            set { this._roomno = value; }
            get { return this._roomno; }
        }

    }
}
