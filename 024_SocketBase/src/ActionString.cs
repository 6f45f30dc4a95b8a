/*
 * Holds fixed action labels as string constants; the class has no state, and its public
 * constructor does nothing.
 */
namespace SocketBase
{
    public class ActionString
    {

        /// <summary>
        /// These are const, so each value is copied into the code that uses it when that code is
        /// compiled, and changing a value means rebuilding those callers.
        /// </summary>
        public const string REFRESH_ROOM_STATE = "刷新房态";
        public const string SYN_MSG_HANDLE_STATE = "同步消息已处理状态";
        public const string MARK_HANDLED = "标记为已处理";
        public const string REQ_CHK_ROOM = "查房请求";
        public const string REQ_HOUR_ROOM = "钟点房到点提醒";
        public const string ACK_CHK_ROOM = "收到查房请求答复-查房中。。。";
        public const string ACK_CHK_ROOM_OK = "查房OK答复";
        public const string Login_Tip = "登录提示";// 登录提示
        public const string NO_ACTION = "无动作";
        public const string REFRESH_TABLE_STATE = "刷新桌台";
        public const string REFRESH_WIPE_STATE = "抹台刷新";
        public const string REFRESH_WIPE_CLEAR_STATE = "抹台清零刷新";
        public const string REFRESH_RESERVELIST = "RefushReserveList"; // 刷新预定列表
        public const string WX_ACCEPTORDER = "微信小程序接单";// 预定接单
        
        public ActionString()
        {

        }
    }
}
