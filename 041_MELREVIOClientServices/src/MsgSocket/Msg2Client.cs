/*
 * Turns incoming socket packages into MvvmLight Messenger broadcasts. SocketClient passes each
 * package to SocketDeal, which reads the type byte, deserializes the payload as a business message
 * or a notification, and routes it to a handler. Business messages are re-sent as string
 * notifications named by their Action. Notifications are sent once per target module, and
 * room-related ones also trigger a room status refresh when the room has orders. Listeners
 * subscribe to Messenger by message type and notification name.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using SocketBase;
using static SocketBase.Enums;
using SocketClient;
using System;
using System.Timers;
using log4net;

namespace MELREVIO.Client.Services.MsgSocket
{
    public class Msg2Client
    {
        private static ILog log = LogManager.GetLogger(typeof(Msg2Client));

        #region 消息处理
        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static MessageHandle SocketDeal(PackageInfo package)
        {
            MessageHandle messageHandle = null;
            // Package types other than these two are ignored.
            switch (package.Type) 
            {
                case (byte)PackageType.BusinessSMsg:
                    BusinessDeal(SocketObjectExt<BusinessSendMsg>.BytesToObject(package.Data));
                    break;
                case (byte)PackageType.NotificationMsg:
                    NotificationDeal(SocketObjectExt<NotificationMsg>.BytesToObject(package.Data));
                    break;
            }
            return messageHandle;
        }
        private static void NotificationDeal(NotificationMsg nm)
        {
            // Login notices are sent as a string message carrying the creator, and nothing else in
            // this method runs for them.
            if (nm.Action == "登录提示")
            {
                Messenger.Default.Send<NotificationMessage<string>>(new NotificationMessage<string>(nm.Creater, nm.Action));
                return;
            }
            foreach (var item in nm.Modules)
            {
                // Any module number outside 0–20 ends the whole method: modules already sent stay
                // sent, the remaining ones are skipped, and so is the room refresh below.
                if (item < 0 || item > 20)
                {
                    return;
                }
                // The notification name is the PmsTargetModule name for the number, so each
                // listener receives only messages for its own module.
                Messenger.Default.Send<NotificationMessage<NotificationMsg>>(new NotificationMessage<NotificationMsg>(nm, PushMsgUtils.Int2Enums<PmsTargetModule>(item).ToString()));
            }

            //客房入住类型和删除预抵单操作
            if (nm.SecondType == SecondMsgType.EditCheckInRecord || nm.SecondType == SecondMsgType.DeleteBaggageCheck)
            {
                //判断当前酒店用户是否存在当前配置的房间区域下
                if (UserConnect.SearchUOrder(new TUOrder() { RoomNo = nm.RoomNo }).Count > 0)
                {
                    Messenger.Default.Send<NotificationMessage<string>>(new NotificationMessage<string>(nm.RoomCode, "刷新房态"));
                }
            }
        }
        private static void BusinessDeal(BusinessSendMsg bm)
        {

            if (bm.Action == "刷新房态")
            {
                // Room refreshes are logged with the room code that MsgContent carries; the
                // message is still forwarded below like every other business message.
                log.Info("房态刷新：房间代码：" + bm.MsgContent);
            }
            // MsgContent becomes the message content and Action becomes the notification name
            // listeners filter on.
            Messenger.Default.Send<NotificationMessage<string>>(new NotificationMessage<string>(bm.MsgContent, bm.Action));
        }
        #endregion
    }
}
