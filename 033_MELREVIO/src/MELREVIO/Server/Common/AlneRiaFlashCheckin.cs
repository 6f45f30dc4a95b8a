/*
 * Builds check-in notices from OrderCheckInNoticeRQ models and sends them to the PMS gateway's
 * PmsInHouseNotice SOAP operation. The batch method stamps one status on every order, and the
 * single method keeps the order's own status. Each order passes through Effictive before anything
 * is sent. Each method returns one of three strings: the first item of the gateway reply,
 * "Orderid|reason" when validation fails, or the exception message when building or calling
 * throws.
 */
using MELREVIO.Server.NewModel.AlneRia;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELREVIO.Server.Common
{
    public class AlneRiaFlashCheckin
    {

        #region 多个

        public static string OrderCheckInNoticeRQ(List<OrderCheckInNoticeRQ> orders, string states)
        {
            MELREVIO.Server.Common.AlneriaService.PMSGatewayServiceSoapClient wsproxy = new MELREVIO.Server.Common.AlneriaService.PMSGatewayServiceSoapClient();
            try
            {
                int numbera = orders.Count();
                MELREVIO.Server.Common.AlneriaService.OrderCheckInNoticeRQ Data = new MELREVIO.Server.Common.AlneriaService.OrderCheckInNoticeRQ();
                // The detail array has one slot per order. An empty list skips the loop, leaves
                // the header fields unset and still sends the request.
                Data.OrderCheckInInfoList = new MELREVIO.Server.Common.AlneriaService.OrderCheckIn[numbera];
                for (int i = 0; i < numbera; i++)
                {
                    // The header fields are overwritten on each pass, so after the loop they hold
                    // the last order's hotel, order numbers and room.
                    Data.HotelID = orders[i].ZhhotelId;  //众荟酒店ID
                    Data.HtlConfirmNo = orders[i].HtlConfirmNo;  //pms订单号（我们订单的O开头的那个，全局唯一）
                    Data.OrderId = orders[i].Orderid;   //第三方订单号（第三方系统下发那个开头的）
                    Data.RoomNo = orders[i].Roomno;  //房间号
                    Data.OrderCheckInInfoList[i] = new MELREVIO.Server.Common.AlneriaService.OrderCheckIn();
                    // The status is written into the caller's order before validation, so
                    // Effictive checks the passed-in states value, and the caller's objects keep
                    // that status afterwards.
                    orders[i].CheckInStatus = states;  //状态
                    Data.OrderCheckInInfoList[i].CheckInStatus = states;  //状态
                    Data.OrderCheckInInfoList[i].HtlConfirmNo = orders[i].HtlConfirmNo; //pms订单号（我们订单的O开头的那个，全局唯一）
                    Data.OrderCheckInInfoList[i].RoomNo = orders[i].Roomno; //房间号

                    // The first order that fails stops the loop and nothing is sent. For example,
                    // an empty Orderid gives "|第三方订单号不能为空".
                    string isok = Effictive(orders[i]);  //进行规则验证
                    if (!isok.Equals(Constants.SUCCESS))
                    {
                        return orders[i].Orderid + "|" + isok;
                    }
                }
                //获取返回的结
                string result = wsproxy.PmsInHouseNotice(Data).Items[0].ToString();
                wsproxy.Close();
                return result;
            }
            catch (Exception ex)
            {
                // Abort is used on the failure path because a faulted channel cannot be closed
                // cleanly.
                wsproxy.Abort();
                return ex.Message;
            }
        }

        /// <summary>
        /// Unlike the batch method, this is an instance method and sends whatever CheckInStatus the
        /// order already carries.
        /// </summary>
        public string OrderChecInNoticeRQBySingle(OrderCheckInNoticeRQ zhorder)

        {
            string refleResult = "闪住入住失败";
            MELREVIO.Server.Common.AlneriaService.PMSGatewayServiceSoapClient wsproxy = new MELREVIO.Server.Common.AlneriaService.PMSGatewayServiceSoapClient();
            try
            {
                MELREVIO.Server.Common.AlneriaService.OrderCheckInNoticeRQ Data = new MELREVIO.Server.Common.AlneriaService.OrderCheckInNoticeRQ();
                Data.HotelID = zhorder.ZhhotelId;  //众荟酒店ID
                Data.HtlConfirmNo = zhorder.HtlConfirmNo;  //pms订单号（我们订单的O开头的那个，全局唯一）
                Data.OrderId = zhorder.Orderid;   //第三方订单号（第三方系统下发那个开头的）
                Data.RoomNo = zhorder.Roomno;  //房间号
                // The one-slot array is created only when the request object does not already have
                // one, and slot 0 is then filled with this order.
                if (Data.OrderCheckInInfoList == null)
                {
                    Data.OrderCheckInInfoList = new MELREVIO.Server.Common.AlneriaService.OrderCheckIn[1];
                }
                Data.OrderCheckInInfoList[0] = new MELREVIO.Server.Common.AlneriaService.OrderCheckIn();
                Data.OrderCheckInInfoList[0].CheckInStatus = zhorder.CheckInStatus;  //状态
                Data.OrderCheckInInfoList[0].HtlConfirmNo = zhorder.HtlConfirmNo; //pms订单号（我们订单的O开头的那个，全局唯一）
                Data.OrderCheckInInfoList[0].RoomNo = zhorder.Roomno; //房间号
                string isok = AlneRiaFlashCheckin.Effictive(zhorder);  //进行规则验证
                if (!isok.Equals(Constants.SUCCESS))
                {
                    // The assignment is returned directly, so the failure string matches the batch
                    // format "Orderid|reason".
                    return refleResult = zhorder.Orderid + "|" + isok;
                }
                //获取返回的结
                refleResult = wsproxy.PmsInHouseNotice(Data).Items[0].ToString();
                wsproxy.Close();
            }
            catch (Exception ex)
            {
                wsproxy.Abort();
                refleResult = ex.Message;
            }
            return refleResult;
        }
        /// <summary>
        /// 判断是否符合业务规则
        /// </summary>
        /// <param name="orderexamine"></param>
        /// <returns></returns>
        private static string Effictive(OrderCheckInNoticeRQ orderexamine)
        {
            try
            {
                if (string.IsNullOrEmpty(orderexamine.ZhhotelId))
                {
                    throw new Exception("众荟酒店代码不能为空");
                }
                if (string.IsNullOrEmpty(orderexamine.Orderid))
                {
                    throw new Exception("第三方订单号不能为空");
                }
                if (string.IsNullOrEmpty(orderexamine.HtlConfirmNo))
                {
                    throw new Exception("pms订单号不能为空");
                }
                if (string.IsNullOrEmpty(orderexamine.CheckInStatus))
                {
                    throw new Exception("订单状态不能为空");
                }

                return Constants.SUCCESS;
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }
        #endregion
    }
}
