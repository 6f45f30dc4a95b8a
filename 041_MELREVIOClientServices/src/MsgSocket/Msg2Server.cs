/*
 * Outgoing side of the push channel: each method serializes a model and sends it through
 * SocketClient. Because SocketClient.Send2Server sends nothing while the socket is disconnected,
 * acknowledgements and notifications sent then are lost. RegisterOrNot passes straight through to
 * SocketClient, which also stores the registration so it can be resent on reconnect.
 */
using SocketBase;
using SocketClient;

namespace MELREVIO.Client.Services.MsgSocket
{
    public class Msg2Server
    {
        /// <summary>
        /// 消息处理完毕确认
        /// </summary>
        /// <param name="nm"></param>
        public static void HandleMsg(NotificationMsg nm)
        {
            // The acknowledgement carries the original message id and second type, marked Handled,
            // so the server can match it to the notification it sent.
            MessageHandle messageHandle = new MessageHandle() { MsgId = nm.MsgId, MsgState = (byte)Enums.MsgState.Handled, SecondType = (int)nm.SecondType };
            messageHandle.Opr = messageHandle.Opr;
            byte[] mhb = SocketObjectExt<MessageHandle>.ObjectToBytes(messageHandle);
            // The return value of Send2Server is ignored, so a send made while disconnected fails
            // without notice.
            SocketClient.Send2Server((byte)PackageType.MsgHandleResult, mhb);
        }

        /// <summary>
        /// 发送超级通知消息
        /// </summary>
        /// <param name="nm"></param>
        public static void SendNotificationMsg(NotificationMsg nm)
        {
            // The whole notification is serialized and sent as a NotificationMsg package.
            byte[] mhb = SocketObjectExt<NotificationMsg>.ObjectToBytes(nm);
            SocketClient.Send2Server((byte)PackageType.NotificationMsg, mhb);
        }

        /// <summary>
        /// 客户机向服务器注册
        /// </summary>
        /// <param name="usrId"></param>
        /// <param name="hotelCode"></param>
        /// <param name="isRegister"></param>
        public static void RegisterOrNot(string usrId, string hotelCode, bool isRegister)
        {
            SocketClient.RegisterOrNot(usrId, hotelCode, isRegister);
        }
    }
}
