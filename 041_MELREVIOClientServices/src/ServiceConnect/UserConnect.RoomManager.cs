// 补写：首次提交缺少 UserConnect 的联房、换房弃早、续住调用，按调用方（053 AllianceRoomViewModel 的 SaveAllianceRoom/QuitAlliance/DismissAlliance、
// ChangeRoomViewModel 的 AbandonedBreakFast、ProlongLivedViewModel 的 SaveProLivedNew(…, ref, ref, ref)）写出，转给 022 已有的 IUOrderService、IBreakFastService。
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MELREVIO.Shared.ServiceInvoke;
using MELREVIO.Server.Contracts.User;
using MELREVIO.Server.Models.User;

namespace MELREVIO.Client.Services.ServiceConnect
{
    public partial class UserConnect
    {
        /// <summary>
        /// 加入联房
        /// </summary>
        public static string SaveAllianceRoom(string mainOrderNo, List<string> orderNoList, List<string> oldRoomNoList)
        {
            // Like QuitAlliance and DismissAlliance below, this forwards its lists unchanged and
            // returns the service's string reply; it does not check that orderNoList and
            // oldRoomNoList have the same count.
            return CommonServiceInvoke.Invoke<IUOrderService, string>(client => client.SaveAllianceRoom(mainOrderNo, orderNoList, oldRoomNoList));
        }

        /// <summary>
        /// 退出联房
        /// </summary>
        public static string QuitAlliance(List<string> orderNoList, string relaCode, List<string> oldRoomNoList)
        {
            return CommonServiceInvoke.Invoke<IUOrderService, string>(client => client.QuitAlliance(orderNoList, relaCode, oldRoomNoList));
        }

        /// <summary>
        /// 解散联房
        /// </summary>
        public static string DismissAlliance(string relaCode, List<string> dismissAllianceRoomCodeList)
        {
            return CommonServiceInvoke.Invoke<IUOrderService, string>(client => client.DismissAlliance(relaCode, dismissAllianceRoomCodeList));
        }

        /// <summary>
        /// 换房时放弃早餐
        /// </summary>
        public static string AbandonedBreakFast(string orderno, string oldroomno, string remark, string hotelcode, string newRoomNo, decimal _NewPrice)
        {
            // The new price goes through as a decimal with no rounding, and the reply string comes
            // back unaltered.
            return CommonServiceInvoke.Invoke<IBreakFastService, string>(client => client.AbandonedBreakFast(orderno, oldroomno, remark, hotelcode, newRoomNo, _NewPrice));
        }

        /// <summary>
        /// 续住（契约以 out 返回押金、第三方结果与续住后的订单；调用方以 ref 传入）。
        /// out 参数不能在 lambda 中捕获，照 QueryUReservePage 直接建通道
        /// </summary>
        public static string SaveProLivedNew(List<ProliveOrder> listorder, ref decimal DepositMoney, ref string thirdresult, ref List<ProliveOrder> listproorder)
        {
            // Builds the factory from the client endpoint configuration named IUOrderService; if
            // that name is missing from the configuration, construction throws.
            var channel = new ChannelFactory<IUOrderService>("IUOrderService");
            try
            {
                // Passing the ref parameters as out lets the service write its deposit,
                // third-party result and order list straight into the caller's variables, so
                // whatever the caller put in them is never read by the call.
                return channel.CreateChannel().SaveProLivedNew(listorder, out DepositMoney, out thirdresult, out listproorder);
            }
            finally
            {
                // Cleanup runs after both success and failure and chooses between Close and Abort
                // based on the factory's state.
                try
                {
                    // Close is tried only on a factory that has not faulted, because closing a
                    // faulted WCF communication object throws; a faulted factory is aborted
                    // instead.
                    if (channel.State != CommunicationState.Faulted)
                    {
                        channel.Close();
                    }
                    else
                    {
                        channel.Abort();
                    }
                }
                catch (Exception)
                {
                    // If Close itself throws, for example on a timeout, Abort still tears the
                    // factory down and the exception is swallowed, so the caller sees the call's
                    // own result or exception.
                    channel.Abort();
                }
            }
        }
    }
}
