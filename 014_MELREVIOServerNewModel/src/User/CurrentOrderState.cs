/*
 * Holds the current stay of a main order as one row: store, room, contact, guest, room type, order
 * number, deposit, spending and balance, team and group marks, a linked-room departure state and a
 * market code. Each property passes straight through to its private field, with no validation and
 * no derived values. The three amounts are non-nullable decimals, so unset amounts read as 0.
 * State is int? and can be null.
 */
namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// 当前订单入住信息（主订单视图）
    /// </summary>
    public class CurrentOrderState
    {
        private string hotelcode;
        /// <summary>
        /// 门店代码
        /// </summary>
        public string HotelCode
        {
            get { return hotelcode; }
            set { hotelcode = value; }
        }
        private string room_no;
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo
        {
            get { return room_no; }
            set { room_no = value; }
        }
        private string mobile;
        /// <summary>
        /// 联系方式
        /// </summary>
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
        private string name;
        /// <summary>
        /// 客户姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string rela_code;
        /// <summary>
        /// 房型
        /// </summary>
        public string RelaCode
        {
            get { return rela_code; }
            set { rela_code = value; }
        }
        private string order_no;
        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get { return order_no; }
            set { order_no = value; }
        }
        /// <summary>
        /// Yj, Xf and Ye are independent stored values. Assigning one never changes the others.
        /// </summary>
        private decimal yj;
        /// <summary>
        /// 押金
        /// </summary>
        public decimal Yj
        {
            get { return yj; }
            set { yj = value; }
        }
        private decimal xf;
        /// <summary>
        /// 消费
        /// </summary>
        public decimal Xf
        {
            get { return xf; }
            set { xf = value; }
        }
        /// <summary>
        /// The balance is stored, not computed from Yj and Xf. For example, Yj 500 and Xf 320 give
        /// a Ye of 180 only if 180 is assigned here. If deposit or spending changes, the balance
        /// must be set as well.
        /// </summary>
        private decimal ye;
        /// <summary>
        /// 余额
        /// </summary>
        public decimal Ye
        {
            get { return ye; }
            set { ye = value; }
        }
        private string teamflag;
        /// <summary>
        /// 团队标识
        /// </summary>
        public string TeamFlag
        {
            get { return teamflag; }
            set { teamflag = value; }
        }
        private string group_mark;
        /// <summary>
        /// 集团标识
        /// </summary>
        public string GroupMark
        {
            get { return group_mark; }
            set { group_mark = value; }
        }
        /// <summary>
        /// By its doc, only 1 (only this room leaves) and 0 (all linked rooms leave) have meaning.
        /// Null and any other value are still stored unchanged.
        /// </summary>
        private int? state;
        /// <summary>
        /// 主订单的联房状态:1为只走此房，0为全部走
        /// </summary>
        public int? State
        {
            get { return state; }
            set { state = value; }
        }
        private string male_code;
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MaleCode
        {
            get { return male_code; }
            set { male_code = value; }
        }
    }
}
