/*
 * Sends a flash-checkout payment notice for a batch of orders to the PMS gateway SOAP service and
 * returns the first item of the gateway's reply as a string. Each input order is copied into one
 * request entry, its status is forced to "3", and it is validated; the first invalid order stops
 * the batch before anything is sent. The request is written to the console as XML and the reply is
 * logged as JSON. Gateway errors abort the client and are rethrown to the caller.
 */
using MELREVIO.Server.NewModel.AlneRia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace MELREVIO.Server.Common
{
    public class AlneRiaFlashCheckout
    {
        /// <summary>
        /// Returns either the gateway's reply text or "OrderID|message" for the first order that
        /// fails validation. The input list is modified: each processed item's CheckedOutStatus is
        /// set to "3".
        /// </summary>
        public static string OrderApplyPaymentRQ (List<OrderApplyPaymentRQ> outorde)
        {
            // The client is closed after a successful call and aborted in the catch before the
            // exception is rethrown.
            AlneriaService.PMSGatewayServiceSoapClient PMSserver = new AlneriaService.PMSGatewayServiceSoapClient();
            try
            {
                string rs = "闪住离店失败";
                MELREVIO.Server.Common.AlneriaService.OrderApplyPaymentRQ pmsOrderApplyPayment = new MELREVIO.Server.Common.AlneriaService.OrderApplyPaymentRQ
                {
                    OrderApplyPaymentRequestList = new AlneriaService.OrderApplyPaymentRequestList()
                };
                // With an empty list the entries array is never allocated, so the request goes out
                // with OrderApplyPaymentRequests left null.
                int num = outorde.Count();
                if (num > 0)
                {
                    pmsOrderApplyPayment.OrderApplyPaymentRequestList.OrderApplyPaymentRequests = new AlneriaService.OrderApplyPaymentRequest[num];
                    for (int i = 0; i < num; i++)
                    {

                        // HotelId and OrderId sit on the list, not on each entry, so every pass
                        // overwrites them. With items for hotels A then B, the request carries B.
                        pmsOrderApplyPayment.OrderApplyPaymentRequestList.HotelId = outorde[i].HotelId;

                        pmsOrderApplyPayment.OrderApplyPaymentRequestList.OrderId = outorde[i].OrderID;

                        pmsOrderApplyPayment.OrderApplyPaymentRequestList.OrderApplyPaymentRequests[i] = new AlneriaService.OrderApplyPaymentRequest
                        {
                            ArriveTime = outorde[i].ArriveTime.ToString("yyyy-MM-dd"),
                            DepartureTime = outorde[i].DepartureTime.ToString("yyyy-MM-dd"),
                            RoomNo = outorde[i].RoomNo,
                            TotalCost = decimal.Zero, CheckedOutStatus = outorde[i].CheckedOutStatus, ClientName = outorde[i].ClientName, HtlConfirmNo = outorde[i].HtlConfirmNo
                        };
                        // TotalCost is zeroed in the initializer and then replaced by parsing the
                        // item's TotalCost text, so text that is not a decimal throws
                        // FormatException here.
                        pmsOrderApplyPayment.OrderApplyPaymentRequestList.OrderApplyPaymentRequests[i].TotalCost = decimal.Parse(outorde[i].TotalCost.ToString());
                        // The status is forced to "3" on the caller's item before it is copied and
                        // validated, so the status check in Effictive cannot fail for these
                        // orders.
                        outorde[i].CheckedOutStatus = "3";
                        pmsOrderApplyPayment.OrderApplyPaymentRequestList.OrderApplyPaymentRequests[i].CheckedOutStatus = outorde[i].CheckedOutStatus;
                       // Validation runs after the entry is filled, so an invalid item returns
                       // early with earlier entries built but nothing sent.
                       string Effictives= Effictive(outorde[i]);
                        if (!Constants.SUCCESS.Equals(Effictives))
                        {
                            return rs = outorde[i].OrderID + "|" + Effictives;                          
                        }
                    }
                }                              
               
                Console.WriteLine(SerializerObjectToXmlString(pmsOrderApplyPayment));
                Console.WriteLine("\n--------------------------\npmsRS:\n");

                // Only the first reply item is returned. A reply with no items throws here and
                // reaches the outer catch.
                AlneriaService.OrderApplyPaymentRS rsCheckOut = PMSserver.PmsCheckedOutNotice(pmsOrderApplyPayment);
                rs = rsCheckOut.Items[0].ToString();
                PMSserver.Close();

                // Logging failures are swallowed so they cannot change the returned result. The
                // reply is written at Error level whatever its content.
                try
                {
                    log4net.ILog log = log4net.LogManager.GetLogger(typeof(AlneRiaFlashCheckout));
                   
                    log.Error(JsonHelper.SerializeObject(rsCheckOut));
                }
                catch (Exception)
                {
                }
                return rs;
                
            }
            catch (Exception)
            {
                PMSserver.Abort();
                throw;
            }
        }


        /// <summary>
        /// 对象序列化为XML字符串
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="entity">对象</param>
        /// <returns>XML字符串</returns>
        public static string SerializerObjectToXmlString<T>(T entity)
        {
            StringBuilder sb = new StringBuilder();
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The writer is disposed before sb is read, so all serialized text is already in the
            // builder.
            using (TextWriter writer = new StringWriter(sb))
            {
                serializer.Serialize(writer, entity);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 有效性验证
        /// </summary>
        private static string Effictive(OrderApplyPaymentRQ orderexamineout)
        {
            // Checks run in a fixed order and the first empty field throws. The catch turns that
            // message into the return value, so the caller sees one message, or Constants.SUCCESS
            // when all five fields are set.
            string returnMessag;
            try
            {
                if (string.IsNullOrEmpty(orderexamineout.HotelId))
                {
                    throw (new Exception("众荟酒店代码不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamineout.OrderID))
                {
                    throw (new Exception("第三方订单号不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamineout.RoomNo))
                {
                    throw (new Exception("房间号不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamineout.HtlConfirmNo))
                {
                    throw (new Exception("pms订单号不能为空"));
                }                
                if (string.IsNullOrEmpty(orderexamineout.CheckedOutStatus))
                {
                    throw (new Exception("订单状态不能为空"));
                }
                returnMessag = Constants.SUCCESS;
            }
            catch (Exception ex)
            {
                returnMessag = ex.Message;
            }
            return returnMessag;
        }
    }
}
