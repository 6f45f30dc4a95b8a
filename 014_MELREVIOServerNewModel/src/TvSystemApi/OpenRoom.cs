namespace MELREVIO.Server.NewModel.TvSystemApi
{
    #region 开房实体类

    /// <summary>
    /// 开房实体类
    /// </summary>
    public class OpenRoom
    {
        /// <summary>
        /// 终端SN
        /// </summary>
        public string roomId
        {
            // This is the terminal SN of the room being opened.
            get;
            set;

        }
        /// <summary>
        /// 开房时间：（2019-09-04 12:00:21）
        /// </summary>
        public string openRoomTime
        {
            // This is text in the form "yyyy-MM-dd HH:mm:ss", not a DateTime.
            get;
            set;

        }
        /// <summary>
        /// 客人姓名 
        /// </summary>
        public string userName
        {
            get;
            set;

        }
        /// <summary>
        /// 客人性别 1= 男性 ;2= 女性;2=未知
        /// </summary>
        public string userSex
        {
            get;
            set;

        }
        /// <summary>
        /// 团队名称 
        /// </summary>
        public string teamName
        {
            get;
            set;

        }
        /// <summary>
        /// 入住天数 
        /// </summary>
        public string days
        {
            get;
            set;

        }
        /// <summary>
        /// 免费房 1=是免费房;0=不是免费房 
        /// </summary>
        public string freeRoom
        {
            // This holds "1" or "0" as text, not a bool.
            get;
            set;
        }
    }
    #endregion
}
