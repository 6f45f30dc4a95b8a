namespace MELREVIO.Server.NewModel.TvSystemApi
{
    #region 客人离店
    /// <summary>
    /// /客人离店
    /// </summary>
    public class CloseRoom
    {

        /// <summary>
        /// 终端SN
        /// </summary>
        public string roomId
        {
            // This is the terminal SN, not a room number.
            get;
            set;

        }

        /// <summary>
        /// 离店时间：（2019-09-04 12:00:21）
        /// </summary>
        public string closeRoomTime
        {
            // This uses the same text time format as the other TV notices.
            get;
            set;

        }
    }
    #endregion
}
