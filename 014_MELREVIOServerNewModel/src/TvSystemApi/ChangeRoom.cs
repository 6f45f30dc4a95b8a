namespace MELREVIO.Server.NewModel.TvSystemApi
{
    #region 换房客人信息

    /// <summary>
    /// 换房客人信息
    /// </summary>
    public class ChangeRoom
    {
        /// <summary>
        /// 换房终端SN
        /// </summary>
        public string usroId
        {
            // usroId is the terminal of the room being left. usriId, below, is the terminal of the
            // room being entered.
            get;
            set;

        }
        /// <summary>
        /// 换入房终端SN
        /// </summary>
        public string usriId
        {
            get;
            set;

        }
        /// <summary>
        /// 换房时间：（2019-09-04 12:00:21）
        /// </summary>
        public string changeRoomTime
        {
            // This is text in the form "yyyy-MM-dd HH:mm:ss", as shown in the summary, and is not
            // a DateTime.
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
        /// 入住天数 
        /// </summary>
        public string days
        {
            // The number of days is held as a string, so callers must parse it.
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
        /// 免费房 1=是免费房;0=不是免费房 
        /// </summary>
        public string freeRoom
        {
            get;
            set;
        }

    }

    #endregion
}
