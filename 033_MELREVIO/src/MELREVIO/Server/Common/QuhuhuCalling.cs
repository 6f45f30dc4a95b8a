/*
 * Posts room-lock and order requests to an HTTP service whose base address comes from the
 * QuhuhuCallingUrl app setting, and turns each JSON reply into a result string. Each public method
 * fills a form dictionary with its arguments and the four fixed static fields, sends it through
 * HttpHelper.Post, and scans the reply for status and errMsg. A status of "0" gives
 * Constants.SUCCESS, any other status gives the reply's errMsg, and any exception gives
 * Constants.ERROR0. The methods share only the static fields, so they need no particular call
 * order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web.Script.Serialization;
using MELREVIO.Server.Core.Common.Utils;

namespace MELREVIO.Server.Common
{
    public class QuhuhuCalling
    {
        /// <summary>
        /// Read once when the type first initializes, and each endpoint path is appended to it with
        /// no separator, so the configured value must end with "/". A missing setting is null,
        /// which concatenates as empty and leaves only the bare path as the address.
        /// </summary>
        private static string url = System.Configuration.ConfigurationManager.AppSettings["QuhuhuCallingUrl"];
        /// <summary>
        /// These four values are sent unchanged as SignKey, version, Hmac and KeyType in every
        /// request from this class; none is computed per request, so Hmac does not vary with the
        /// other parameters.
        /// </summary>
        private static string signKey = "YOUR_SIGN_KEY";
        private static string version = "1.0";
        private static string hmac = "3333";
        private static string keyType = "customer";

        public QuhuhuCalling()
        { }

        /// <summary>
        /// 网络智能锁激活
        /// </summary>
        /// <returns></returns>
        public string QuhuhuCheckIn(string hotelId, string roomId, string orderNo, string telNo)
        {
            string result = null;
            try
            {
                // The trailing "?" is part of the address string given to HttpHelper.Post; the
                // parameters are passed separately in the dictionary.
                string xianurl = url + "RoomPassword/enablePassword.do?";
                // Dictionary.Add throws on a duplicate key, so each parameter name appears once; a
                // null argument is stored as a null value and left to HttpHelper.Post.
                IDictionary<String, String> arr = new Dictionary<String, String>();
                arr.Add("hotelId", hotelId);
                arr.Add("roomId", roomId);
                arr.Add("channelOrderNo", orderNo);
                arr.Add("telNo", telNo);
                arr.Add("SignKey", signKey);
                arr.Add("version", version);
                arr.Add("Hmac", hmac);
                arr.Add("KeyType", keyType);
                // Any exception thrown by the post falls to the catch below and becomes
                // Constants.ERROR0.
                string redata = HttpHelper.Post(xianurl, arr);
                var js = new JavaScriptSerializer();//new一个JavaScriptSerializer类，这个类在System.Web.Script.Serialization命名空间下
                // The cast assumes the reply is a JSON object; an array or bare value fails the
                // cast, and an empty reply deserializes to null and fails in the loop, all ending
                // in Constants.ERROR0.
                Dictionary<string, object> o1 = (Dictionary<string, object>)js.DeserializeObject(redata);
                string status = null;//0:成功
                string errmsg = null;
                // Scanning the pairs instead of indexing means a missing key leaves the value null
                // instead of throwing. Values are compared as text, so a JSON number 0 and a
                // string "0" both become "0".
                foreach (KeyValuePair<string, object> key in o1)
                {
                    if (key.Key == "status" && key.Value != null)
                    {
                        status = key.Value.ToString();
                    }
                    if (key.Key == "errMsg" && key.Value != null)
                    {
                        errmsg = key.Value.ToString();
                    }
                }
                // Example: {"status":1,"errMsg":"room busy"} returns "room busy", while
                // {"status":0} returns Constants.SUCCESS even with no errMsg.
                if (status == "0")
                {
                    result = Constants.SUCCESS;
                }
                else
                {
                    // Null when the reply has no errMsg, so a null result marks a failure with no
                    // message, not success.
                    result = errmsg;
                }
            }
            catch (Exception)
            {
                // The exception detail is dropped; callers see only Constants.ERROR0.
                result = Constants.ERROR0;
            }
            return result;
        }

        /// <summary>
        /// 网络智能锁退房
        /// </summary>
        /// <returns></returns>
        public string QuhuhuCheckOut(string hotelId, string roomId, string orderNo)
        {
            string result = null;
            try
            {
                // Same flow as QuhuhuCheckIn, sent to the disable endpoint and without telNo.
                string xianurl = url + "RoomPassword/disablePassword.do?";
                IDictionary<String, String> arr = new Dictionary<String, String>();
                arr.Add("hotelId", hotelId);
                arr.Add("roomId", roomId);
                arr.Add("channelOrderNo", orderNo);
                arr.Add("SignKey", signKey);
                arr.Add("version", version);
                arr.Add("Hmac", hmac);
                arr.Add("KeyType", keyType);
                string redata = HttpHelper.Post(xianurl, arr);
                var js = new JavaScriptSerializer();//new一个JavaScriptSerializer类，这个类在System.Web.Script.Serialization命名空间下
                Dictionary<string, object> o1 = (Dictionary<string, object>)js.DeserializeObject(redata);
                string status = null;//0:成功
                string errmsg = null;
                foreach (KeyValuePair<string, object> key in o1)
                {
                    if (key.Key == "status" && key.Value != null)
                    {
                        status = key.Value.ToString();
                    }
                    if (key.Key == "errMsg" && key.Value != null)
                    {
                        errmsg = key.Value.ToString();
                    }
                }
                // Example: {"status":"0"} returns Constants.SUCCESS; a reply with no status key
                // returns errMsg, possibly null.
                if (status == "0")
                {
                    result = Constants.SUCCESS;
                }
                else
                {
                    result = errmsg;
                }
            }
            catch (Exception)
            {
                result = Constants.ERROR0;
            }
            return result;
        }

        /// <summary>
        /// 网络智能锁换房
        /// </summary>
        /// <returns></returns>
        public string QuhuhuChangeRoom(string hotelId, string newRoomId, string roomId, string orderNo, string orderContent)
        {
            string result = null;
            try
            {
                // Unlike the two lock methods, this uses the order path, sends the order number
                // under orderNo rather than channelOrderNo, and passes the old roomId, the
                // newRoomId and free-form orderContent.
                string xianurl = url + "order/changeRoom.do?";
                IDictionary<String, String> arr = new Dictionary<String, String>();
                arr.Add("hotelId", hotelId);
                arr.Add("newRoomId", newRoomId);
                arr.Add("roomId", roomId);
                arr.Add("orderNo", orderNo);
                arr.Add("orderContent", orderContent);
                arr.Add("SignKey", signKey);
                arr.Add("version", version);
                arr.Add("Hmac", hmac);
                arr.Add("KeyType", keyType);

                string redata = HttpHelper.Post(xianurl, arr);
                var js = new JavaScriptSerializer();//new一个JavaScriptSerializer类，这个类在System.Web.Script.Serialization命名空间下
                Dictionary<string, object> o1 = (Dictionary<string, object>)js.DeserializeObject(redata);
                string status = null;//0:成功
                string errmsg = null;
                foreach (KeyValuePair<string, object> key in o1)
                {
                    if (key.Key == "status" && key.Value != null)
                    {
                        status = key.Value.ToString();
                    }
                    if (key.Key == "errMsg" && key.Value != null)
                    {
                        errmsg = key.Value.ToString();
                    }
                }
                // A status of "0" is the only success; any other value, or none, returns errMsg.
                if (status == "0")
                {
                    result = Constants.SUCCESS;
                }
                else
                {
                    result = errmsg;
                }
            }
            catch (Exception)
            {
                result = Constants.ERROR0;
            }
            return result;
        }

        /// <summary>
        /// 网络延迟退房
        /// </summary>
        /// <returns></returns>
        public string QuhuhuExtendCheckOutTime(string hotelId, string roomId, string checkOutTime, string orderNo, string orderContent)
        {
            string result = null;
            try
            {
                // checkOutTime is forwarded as given with no format check, so the caller supplies
                // the text exactly as it should be sent.
                string xianurl = url + "order/updateOrderCO.do?";
                IDictionary<String, String> arr = new Dictionary<String, String>();
                arr.Add("hotelId", hotelId);
                arr.Add("roomId", roomId);
                arr.Add("checkOutTime", checkOutTime);
                arr.Add("orderNo", orderNo);
                arr.Add("orderContent", orderContent);
                arr.Add("SignKey", signKey);
                arr.Add("version", version);
                arr.Add("Hmac", hmac);
                arr.Add("KeyType", keyType);
                string redata = HttpHelper.Post(xianurl, arr);
                var js = new JavaScriptSerializer();//new一个JavaScriptSerializer类，这个类在System.Web.Script.Serialization命名空间下
                Dictionary<string, object> o1 = (Dictionary<string, object>)js.DeserializeObject(redata);
                string status = null;//0:成功
                string errmsg = null;
                foreach (KeyValuePair<string, object> key in o1)
                {
                    if (key.Key == "status" && key.Value != null)
                    {
                        status = key.Value.ToString();
                    }
                    if (key.Key == "errMsg" && key.Value != null)
                    {
                        errmsg = key.Value.ToString();
                    }
                }
                // Same reply handling as the other three methods: "0" gives Constants.SUCCESS,
                // anything else gives errMsg, and exceptions give Constants.ERROR0.
                if (status == "0")
                {
                    result = Constants.SUCCESS;
                }
                else
                {
                    result = errmsg;
                }
            }
            catch (Exception)
            {
                result = Constants.ERROR0;
            }
            return result;
        }
    }
}
