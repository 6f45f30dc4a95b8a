using SocketClient;
using SocketBase;
using static SocketBase.Enums;

namespace ALMERO.Services.MsgSocket
{
    /// <summary>
    /// 客户端-服务端信息交换
    /// </summary>
    public class Msg2Server
    {

        #region 客户服务端通讯
        /// <summary>
        /// 消息推送处理结果反馈/消息重发
        /// </summary>
        /// <param name="nm">消息推送对象</param>
        public static void HandleMsg(NotificationMsg nm)
        {
            // The acknowledgement reports this message id as Handled and echoes its second type, so
            // the server can match the reply to the push.
            MessageHandle mh = new MessageHandle
            {
                MsgId = nm.MsgId,
                MsgState = (byte)MsgState.Handled,
                SecondType = (int)nm.SecondType,
            };
            byte[] data = SocketObjectExt<MessageHandle>.ObjectToBytes(mh);
            // Sending fails quietly while the socket is down; the bool returned by Send2Server is
            // discarded.
            SocketClient.Send2Server((byte)PackageType.MsgHandleResult, data);
        }



        /// <summary>
        /// 发送通知消息
        /// </summary>
        /// <param name="nm"></param>
        public static void SendNotificationMsg(NotificationMsg nm)
        {
            byte[] data = SocketObjectExt<NotificationMsg>.ObjectToBytes(nm);
            SocketClient.Send2Server((byte)PackageType.NotificationMsg, data);
        }


        #endregion

        #region 注册/注销(已放OA)
        /// <summary>
        /// 注册/注销
        /// </summary>
        /// <param name="usrId">用户名</param>
        /// <param name="isRegister">注册/注销 true/false</param>
        public static void RegisterOrNot(string usrId, string hotelCode, bool isRegister)
        {
            // This delegates to SocketClient, which also records the user so the registration can
            // be replayed after a reconnect.
            SocketClient.RegisterOrNot(usrId, hotelCode, isRegister);
        }
        #endregion
    }
}
