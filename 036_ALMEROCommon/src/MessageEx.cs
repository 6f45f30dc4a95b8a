/*
 * Broadcasts table-refresh and menu-refresh notices through the MVVM Light default messenger, so
 * senders need no reference to the views that react. Each table message wraps a list of
 * RefreshTableState in a NotificationMessage. The notification text on that message says which
 * kind of refresh is meant. The menu refresh instead sends a bare string.
 */
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using System.Collections.Generic;

namespace ALMERO.Common
{
    public class MessageEx
    {
        /// <summary>
        /// 发送信息，第一个参数是接收类型，第二个参数是发送命令
        /// </summary>
        /// <typeparam name="TMessage"></typeparam>
        /// <param name="content"></param>
        /// <param name="notification"></param>
        public static void SendMessage<TMessage>(TMessage content, string notification)
        {
            // Only receivers registered for NotificationMessage<TMessage> with the same TMessage
            // get this message.
            Messenger.Default.Send(new NotificationMessage<TMessage>(content, notification));
        }

        /// <summary>
        /// 刷新桌台状态
        /// </summary>
        /// <param name="tableCodeList">桌台号集合</param>
        public static void RefreshTableState(List<RefreshTableState> tableCodeList)
        {
            // The three table methods send the same payload type and differ only in this text, so
            // a receiver can tell them apart only by comparing the string.
            SendMessage<List<RefreshTableState>>(tableCodeList, "刷新桌台");
        }

        /// <summary>
        /// 刷新抹台状态
        /// </summary>
        /// <param name="tableCodeList">桌台号集合</param>
        public static void RefreshWipeState(List<RefreshTableState> tableCodeList)
        {
            SendMessage<List<RefreshTableState>>(tableCodeList, "抹台刷新");
        }

        /// <summary>
        /// 刷新抹台清零状态
        /// </summary>
        /// <param name="tableCodeList">桌台号集合</param>
        public static void RefreshWipeClaerState(List<RefreshTableState> tableCodeList)
        {
            SendMessage<List<RefreshTableState>>(tableCodeList, "抹台清零刷新");
        }

        /// <summary>
        /// 刷新菜谱
        /// </summary>
        public static void RefushReserveList()
        {
            // This is a plain string message, not a NotificationMessage, so it reaches only
            // string-typed registrations.
            Messenger.Default.Send<string>("RefushReserveList");
        }
    }
}
