namespace MELREVIO.Server.NewModel.Iot
{
    /// <summary>
    /// Request body for checking a room out on the in-room device side; the property names are
    /// lower camel case as the device service expects them.
    /// </summary>
    public class checkoutRoom
    {
        /// <summary>
        /// 操作人
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string roomId { get; set; }
        /// <summary>
        /// 门店代码
        /// </summary>
        public string hotelId { get; set; }
    }
}
