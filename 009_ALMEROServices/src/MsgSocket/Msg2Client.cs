/*
 * Decodes packages pushed from the server and passes their content to the rest of the client
 * through the MVVM Light Messenger. SocketDeal chooses a decoder by package type. Business
 * messages go to BusinessDeal and notifications go to NotificationDeal. Each of these publishes a
 * NotificationMessage whose notification string carries the action or a target module name, so
 * receivers can filter on that string.
 */
using GalaSoft.MvvmLight.Messaging;
using log4net;
using SocketBase;
using static SocketBase.Enums;
using SocketClient;
using System;
using System.Collections.Generic;

namespace ALMERO.Services.MsgSocket
{
    /// <summary>
    /// 客户端-服务端信息交换
    /// </summary>
    public class Msg2Client
    {
        private static ILog log = LogManager.GetLogger(typeof(Msg2Client));
        private static readonly object locker = new object();




        #region Client处理业务数据
        /// <summary>
        /// 处理通知消息
        /// </summary>
        /// <param name="package">数据</param>
        /// <returns>处理结果</returns>
        public static MessageHandle SocketDeal(PackageInfo package)
        {
            MessageHandle mh = null;
            // Package types other than business and notification messages are ignored. mh is not
            // assigned on any path, so the caller receives null.
            switch (package.Type)
            {
                case (byte)PackageType.BusinessSMsg:
                    BusinessDeal(SocketObjectExt<BusinessSendMsg>.BytesToObject(package.Data), package);
                    break;
                case (byte)PackageType.NotificationMsg:
                    NotificationDeal(SocketObjectExt<NotificationMsg>.BytesToObject(package.Data));
                    break;
                default:
                    break;
            }
            return mh;
        }
        /// <summary>
        /// 通知信息处理
        /// </summary>
        /// <param name="nm"></param>
        private static void NotificationDeal(NotificationMsg nm)
        {
            if(nm.Action== "登录提示")
            {
                // A login-prompt notification is published once as a string message carrying the
                // creator, with the action as the notification.
                Messenger.Default.Send(new NotificationMessage<string>(nm.Creater, nm.Action));
            }
            else
            {
                foreach (var module in nm.Modules)
                {
                    // Modules are checked in list order. The first value outside the Basic to PMS
                    // range ends the loop, so any module after it gets no message. Each in-range
                    // module is sent with its enum name as the notification.
                    if (module>(int)CYTargetModule.PMS||module< (int)CYTargetModule.Basic)
                    {
                        break;
                    }else
                    {
                        Messenger.Default.Send(new NotificationMessage<NotificationMsg>(nm, PushMsgUtils.Int2Enums<CYTargetModule>(module).ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// 业务信息处理
        /// </summary>
        /// <param name="bm"></param>
        private static void BusinessDeal(BusinessSendMsg bm,PackageInfo package)
        {
            if (bm.Action == "刷新桌台")
            {
                log.Info("桌台刷新");
                // The same Data bytes are decoded a second time as the table-refresh type to reach
                // its RoomState list, which is then published with the action as the notification.
                var tableRefreshBusinessSend = SocketObjectExt<TableRefreshBusinessSendMsg>.BytesToObject(package.Data);
                Messenger.Default.Send(new NotificationMessage<List<RefreshTableState>>(tableRefreshBusinessSend.RoomState, tableRefreshBusinessSend.Action));
            }
            else
            {
                Messenger.Default.Send(new NotificationMessage<string>(bm.MsgContent, bm.Action));
            }
        }
        #endregion
    }
}
