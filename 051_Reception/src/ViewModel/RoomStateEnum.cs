// 补写：首次提交缺少 RoomStateEnum（入住方式），按调用方（RoomChargeVm：HotelConnect.GetRoomNight 的 inway）写出。
// 取值按本项目入住方式的编码（Common.RoomPriceCode.CheckInWay、价格码筛选项）：1 全天房、2 钟点房；别的成员无从知道。
namespace Reception.ViewModel
{
    /// <summary>
    /// 入住方式
    /// </summary>
    public enum RoomStateEnum : short
    {
        /// <summary>
        /// 全天房
        /// </summary>
        Full = 1,
        /// <summary>
        /// 钟点房
        /// </summary>
        Hour = 2
    }
}
