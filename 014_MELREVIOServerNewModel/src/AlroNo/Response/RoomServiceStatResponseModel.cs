/*
 * Pairs a room number with its service state code, both as strings, for one room.
 */
namespace MELREVIO.Server.NewModel.AlroNo.Response
{
    public class RoomServiceStatResponseModel
    {
        /// <summary>
        /// 房间服务完成状态
        /// </summary>
        public string RoomServiceStateCode { get; set; }
        /// <summary>
        /// 房间号
        /// </summary>
        public string RoomNo { get; set; }
    }
}
