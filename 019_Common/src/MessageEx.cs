/*
 * Wraps the MVVM Light default Messenger so callers send NotificationMessage objects keyed by a
 * notification string. A message can carry no payload or a typed payload, and can go to every
 * registered recipient or only to recipients of one type. The room-state and NotificationMsg
 * helpers at the bottom build their payloads and then use the typed overloads. Receivers must
 * therefore register for NotificationMessage<string> or NotificationMessage<NotificationMsg> and
 * filter on the notification text.
 */
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using static SocketBase.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    public class MessageEx
    {
        /// <summary>
        /// 发送不传递参数的消息给所有对象（通知型消息）
        /// </summary>
        /// <param name="notification">消息类型</param>
        public static void SendMessage(string notification)
        {
            Messenger.Default.Send<NotificationMessage>(new NotificationMessage(notification));
        }

        /// <summary>
        /// 发送不传递参数的消息给特定对象（通知型消息）
        /// </summary>
        /// <typeparam name="TTarget">消息接收者</typeparam>
        /// <param name="notification">消息类型</param>
        public static void SendMessage<TTarget>(string notification)
        {
            // The TTarget argument limits delivery to recipients whose type is TTarget; other
            // recipients registered for the same message type are skipped.
            Messenger.Default.Send<NotificationMessage, TTarget>(new NotificationMessage(notification));
        }

        /// <summary>
        /// 发送参数类型是TMessage的消息给所有对象
        /// </summary>
        /// <typeparam name="TMessage"></typeparam>
        /// <param name="content">消息</param>
        /// <param name="notification">消息类型</param>
        public static void SendMessage<TMessage>(TMessage content, string notification)
        {
            Messenger.Default.Send<NotificationMessage<TMessage>>(new NotificationMessage<TMessage>(content, notification));
        }

        /// <summary>
        /// 发送参数类型是TMessage的消息给特定对象
        /// </summary>
        /// <typeparam name="TMessage"></typeparam>
        /// <typeparam name="TTarget"></typeparam>
        /// <param name="content">消息</param>
        /// <param name="notification">消息类型</param>
        public static void SendMessage<TMessage, TTarget>(TMessage content, string notification)
        {
            Messenger.Default.Send<NotificationMessage<TMessage>, TTarget>(new NotificationMessage<TMessage>(content, notification));

        }

        /// <summary>
        /// 发送“刷新房态”消息，仅自己收到
        /// </summary>
        /// <param name="roomCode"></param>
        public static void RefreshRoomStateEx(string roomCode)
        {
            // This goes through the untargeted overload, so every recipient registered for
            // NotificationMessage<string> gets the room code with the "刷新房态" notification.
            SendMessage<string>(roomCode, "刷新房态");
        }

        public static void RefreshRoomStateEx(List<string> roomCodeList)
        {
            // Codes are wrapped as single-quoted, comma-separated text: ["A1","B2"] becomes
            // 'A1','B2'. An empty list yields just two quote characters.
            string roomCodes = string.Join("','", roomCodeList);
            roomCodes = "'" + roomCodes + "'";
            SendMessage<string>(roomCodes, "刷新房态");
        }

        public static void SendNotificationMsgEx(NotificationMsg msg, string actionString = "")
        {
            SendMessage<NotificationMsg>(msg, actionString);
        }

        public static void SendNotificationMsgEx(string msgContent, MainMsgType mainType, SecondMsgType secondType, string roomNo, string roonCode, string orderNo, List<int> modules, string actionString = "")
        {
            // Source is fixed to the current-machine value, so receivers can tell locally raised
            // messages apart. The roonCode argument fills RoomCode, and actionString defaults to
            // an empty notification.
            NotificationMsg msg = new NotificationMsg()
            {
                MsgContent = msgContent,
                MainType = mainType,
                SecondType = secondType,
                RoomNo = roomNo,
                RoomCode = roonCode,
                OrderNo = orderNo,
                Modules = modules,
                Source = MsgSource.当前机器
            };

            SendMessage<NotificationMsg>(msg, actionString);

        }
    }
}
