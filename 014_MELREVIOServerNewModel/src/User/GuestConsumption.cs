namespace MELREVIO.Server.NewModel.User
{
    /// <summary>
    /// One guest row of a consumption report, totalled over all the guest's stays.
    /// </summary>
    public class GuestConsumption
    {
        /// <summary>
        /// 档案号
        /// </summary>
        public string ArchivesNo
        {
            get;
            set;
        }
        /// <summary>
        /// 市场类型
        /// </summary>
        public string MarketType
        {
            get;
            set;
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string GuestName
        {
            get;
            set;
        }
        /// <summary>
        /// 性别
        /// </summary>
        public string Sex
        {
            get;
            set;
        }
        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile
        {
            get;
            set;
        }
        /// <summary>
        /// 入住次数
        /// </summary>
        public int ConsumeCount
        {
            // Number of stays counted for this guest.
            get;
            set;
        }
         /// <summary>
        /// 总间夜
        /// </summary>
        public double NightNum
        {
            // Room nights as double, so partial nights such as hour rooms can hold fractions.
            get;
            set;
        }
        /// <summary>
        /// 房费
        /// </summary>
        public decimal RoomCharge
        {
            get;
            set;
        }
        /// <summary>
        /// 杂项
        /// </summary>
        public decimal Other
        {
            get;
            set;
        }
        /// <summary>
        /// 消费总额
        /// </summary>
        public decimal TotalConsume
        {
            // Total consumption is stored as given and not computed here from room charge plus
            // other.
            get;
            set;
        }
    }
}
