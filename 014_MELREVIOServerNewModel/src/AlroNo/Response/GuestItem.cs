namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    /// <summary>
    /// Each entry is one guest of the order.
    /// </summary>
    public class GuestItem
    {
        /// <summary>
        /// 入住人姓名
        /// </summary>
        public string GuestName { get; set; }

        /// <summary>
        /// 入住人性别
        /// </summary>
        public string GuestSex { get; set; }

        /// <summary>
        /// 入住人证件号
        /// </summary>
        public string GuestCertNo { get; set; }

        /// <summary>
        /// 入住人联系电话
        /// </summary>
        public string GuestMobile { get; set; }
        /// <summary>
        /// GuestHoppy
        /// </summary>
        public string GuestHoppy { get; set; }
    }
}
