/*
 * Forwards hotel check-in, check-out and room-change events to the in-room TV system configured
 * for a hotel. Each public operation looks up the hotel's ItvSystem record by hotel code and, when
 * IsOpen is set, compares TypeName with vendor names from ItvSystemTypeEnum. Each vendor gets its
 * own payload: a JSON post, a form-encoded post through RequestFunction, calls on the
 * MyControllerPortTypeClient service client, or a signed GET query. The vendor checks are separate
 * if blocks, but TypeName holds one value, so at most one branch runs per call. Several branches
 * rewrite the Sex field of the passed guest objects in place, so callers see the coded value
 * afterwards.
 */
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.PingLianKeJi;
using MELREVIO.Server.NewModel.TvSystemApi;
using MELREVIO.Server.Common.Utils;
using log4net;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using MELREVIO.Server.Common.EHotelService;

namespace MELREVIO.Server.Common
{
    /*电视系统接口*/
    public class TvSystem
    {
        /// <summary>
        /// Shared logger for vendor responses and failures in every operation.
        /// </summary>
        private ILog u_log = LogManager.GetLogger(typeof(TvSystem));
        /// <summary>
        /// chekinfo is serialized as-is for 明腾 but cast to OpenRoom by every other branch. A wrong
        /// type throws InvalidCastException, which the outer catch logs. Unlike closeRoom and
        /// changeRoom, no exception leaves this method.
        /// </summary>
        public void openRoom(Object chekinfo, string hotelcode, GuestList guest, List<GuestList> guestlist, String certNo)
        {
            try
            {
                // Only HotelCode is set on the query object. A null result would throw at
                // it.IsOpen, which is caught and logged below.
                ItvSystem it = Utils.Utils.getApiItvSystem(new ItvSystem
                {
                    HotelCode = hotelcode
                });
                if (it.IsOpen)
                {
                    if (it.TypeName == ItvSystemTypeEnum.明腾.ToString())
                    {
                        HttpRequestByJson http = new HttpRequestByJson();
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        String postdata = js.Serialize(chekinfo);
                        // For this vendor, Address is a bare host and is combined with Port and a
                        // fixed path. The last argument names the operation, and closeRoom and
                        // changeRoom pass their own names to the same URL.
                        String url = "http://" + it.Address + ":" + it.Port + "/bar/pms/";
                        http.WebRequestPostJson(url, postdata, 10000, "openRoom");
                    }
                }
                if (it.IsOpen)
                {
                    if (it.TypeName == ItvSystemTypeEnum.拼联科技.ToString())
                    {
                        HttpRequestByJson http = new HttpRequestByJson();
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        RequestPingLian req = new RequestPingLian();
                        OpenRoom openroom = (OpenRoom)chekinfo;
                        req.ChainID = it.ChainID;
                        // PostDataType "1" marks a check-in; closeRoom sends "3" for a check-out.
                        req.PostDataType = "1";
                        req.OprtType = "";
                        req.PostTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                        req.RoomNo = openroom.roomId;
                        req.GroupID = it.GroupID;
                        // Check-in sends an empty guest list, while check-out adds the primary
                        // guest.
                        req.GuestList = new List<GuestList>();
                        String postdata = js.Serialize(req);
                        // Here Address is used as the complete endpoint URL, not a host.
                        String url = it.Address;
                        http.WebRequestPostJsonPingjie(url, postdata, 10000);
                    }
                }
                if (it.IsOpen)
                {
                    if (it.TypeName == ItvSystemTypeEnum.好彩头.ToString())
                    {
                        OpenRoom openroom = (OpenRoom)chekinfo;
                        RequestPingLian req = new RequestPingLian();

                        // req only holds the companion list; a null guestlist throws at the Count
                        // check and is caught below.
                        req.GuestList = guestlist;
                        // Sex is recoded on the caller's object: "男" becomes "1", and any other
                        // value, including null, becomes "2".
                        guest.Sex = guest.Sex == "男" ? "1" : "2";
                        string checkincommadstr = string.Format("action=in&id={0}&checkinDate={1}&code={2}&cty=CN&sex={3}&name={4}&boi={5}", it.GroupID, openroom.openRoomTime, openroom.roomId, guest.Sex, guest.Name, guest.Birthday);
                        string url = it.Address;
                        // The primary guest is registered first with action "in", then each
                        // companion with action "add" for the same room and time. RequestFunction
                        // throws on a failed post, so one failure skips the remaining companions.
                        RequestFunction(url + "/services/checkp", "in", checkincommadstr, "10");
                        if (req.GuestList.Count > 0)
                        {
                            for (int i = 0; i < req.GuestList.Count; i++)
                            {
                                req.GuestList[i].Sex = req.GuestList[i].Sex == "男" ? "1" : "2";
                                string addguestcommadstr = string.Format("action=add&id={0}&checkinDate={1}&code={2}&cty=CN&sex={3}&name={4}&boi={5}", it.GroupID, openroom.openRoomTime, openroom.roomId, req.GuestList[i].Sex, req.GuestList[i].Name, req.GuestList[i].Birthday);
                                RequestFunction(url + "/services/checkp", "add", addguestcommadstr, "10");
                            }
                        }
                    }
                }
                //德徕电视
                if (it.IsOpen)
                {
                    if (it.TypeName == ItvSystemTypeEnum.德徕.ToString())
                    {
                        MyControllerPortTypeClient client = new MyControllerPortTypeClient();
                        OpenRoom openroom = (OpenRoom)chekinfo;
                        List<GuestList> guestuserlist = guestlist;
                        var usriId = openroom.roomId;
                        var txtSex = "1";
                        // Names get an honorific chosen by sex: 先生 for "男", 女士 for anything else.
                        var txtName = String.Format("{0}{1}", guest.Name, guest.Sex == "男" ? "先生" : "女士");
                        if (guestuserlist != null && guestuserlist.Count > 0)
                        {
                            foreach (var item in guestuserlist)
                            {
                                // Example with primary 张 (男) and one companion 李 (女): the loop
                                // gives "张先生,李女士," and the Substring below drops the trailing
                                // comma, leaving "张先生,李女士".
                                txtName += String.Format(",{0},", String.Format("{0}{1}", item.Name, item.Sex == "男" ? "先生" : "女士"));
                            }
                            txtName = txtName.Substring(0, txtName.Length - 1);
                        }
                        else
                        {
                            // With no companions, the primary guest's name and honorific alone are
                            // used.
                            txtName = String.Format("{0}{1}", guest.Name, guest.Sex == "男" ? "先生" : "女士");
                        }
                        // The team flag is "1" whenever teamName is non-null, even if it is empty.
                        var txtTeam = openroom.teamName != null ? "1" : "0";
                        var txtTeamName = openroom.teamName;
                        // The idtype attribute gets this sex-derived code, while the sex attribute
                        // always gets txtSex "1".
                        var idtype = guest.Sex == "男" ? "1" : "2";
                        var txtIDNo = guest.DoctNumber;
                        var rbIDTypeValue = "0";
                        var rbIdType = openroom.openRoomTime;
                        int country = 0;
                        string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                                     + "<interface>"
                                     + " <item roomnumber=\"{0}\" customerid=\"{1}\" customer=\"{2}\" group=\"{3}\" groupname=\"{4}\" sex=\"{5}\" idno=\"{6}\" idtype=\"{7}\" checkindate=\"{8}\" coutry=\"{9}\"/>"
                                     + " </interface> ";
                        // The placeholders {0} to {9} are filled in order. Only the guest names,
                        // team name and ID number pass through SecurityElement.Escape, since they
                        // are free text that may contain XML special characters.
                        xml = string.Format(xml, usriId, txtSex, System.Security.SecurityElement.Escape(txtName), txtTeam, System.Security.SecurityElement.Escape(txtTeamName), idtype, System.Security.SecurityElement.Escape(txtIDNo), rbIDTypeValue, rbIdType, country);
                        u_log.Info(string.Format("当前客控信息：{0},当前时间：{1}", xml, DateTime.Now));
                        // The room is checked out on the TV system before the new check-in, so any
                        // occupancy left there is cleared first.
                        client.checkOut(openroom.roomId);
                        // The service takes the XML as Base64 of its UTF-8 bytes.
                        var postdata = Convert.ToBase64String(Encoding.UTF8.GetBytes(xml));
                        var checkIn = client.checkIn(postdata);
                        u_log.Info(string.Format("当前客控返回信息：{0},当前时间：{1}", checkIn, DateTime.Now));
                    }
                }
                if (it.IsOpen)
                {
                    if (it.TypeName == ItvSystemTypeEnum.乐视.ToString())
                    {
                        OpenRoom openroom = (OpenRoom)chekinfo;
                        //当前时间 时间戳
                        Int64 time = Utils.Utils.GetTimeSpan();
                        string url = it.Address;

                        // The caller's guest.Sex is recoded here too, with the same "男" to "1",
                        // else "2" rule.
                        guest.Sex = guest.Sex == "男" ? "1" : "2";
                        //验签参数
                        string txtParameter = "project_id=" + it.GroupID + "&hotel_id=" + hotelcode + "&room=" + openroom.roomId + "&guest_id=" + "" + "&name=" + guest.Name + "&sex=" + guest.Sex + "&birthday=" + guest.Birthday + "&dai=" + "" + "&md5id=" + Utils.Utils.MD5(certNo) + "&time=" + (time) + "&_validate=" + ParseValidate(time, it.Key);
                        //获取返回参数
                        var txtresult = Utils.Utils.HttpGet(url, "action=checkIn" + "&" + txtParameter);
                        // A response without a "status" field throws here and ends up in the outer
                        // catch.
                        JObject result = JObject.Parse(txtresult);
                        // Only status "0" is treated as a failure and logged with the vendor's
                        // message; any other status passes silently.
                        if (result["status"].ToString() == "0")
                        {
                            u_log.Error("操作乐视电视系统房间开房错误;" + result["message"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches every exception from all vendor branches, so callers never see a
                // TV-system failure from check-in.
                u_log.Error("操作第三方电视系统房间开房错误;" + ex.Message);
            }
        }
        /// <summary>
        /// closeRoom has no try/catch: cast errors, null lists and network failures propagate to
        /// the caller. closeroom must be a CloseRoom for every branch except 明腾.
        /// </summary>
        public void closeRoom(Object closeroom, string hotelcode, GuestList guest, List<GuestList> guestlist)
        {
            ItvSystem it = Utils.Utils.getApiItvSystem(new ItvSystem
            {
                HotelCode = hotelcode
            });

            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.明腾.ToString())
                {
                    HttpRequestByJson http = new HttpRequestByJson();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    String postdata = js.Serialize(closeroom);
                    String url = "http://" + it.Address + ":" + it.Port + "/bar/pms/";
                    http.WebRequestPostJson(url, postdata, 10000, "closeRoom");
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.拼联科技.ToString())
                {
                    HttpRequestByJson http = new HttpRequestByJson();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    RequestPingLian req = new RequestPingLian();
                    CloseRoom closeroomvalue = (CloseRoom)closeroom;
                    req.ChainID = it.ChainID;
                    // "3" is the check-out code, matching the "1" used on check-in.
                    req.PostDataType = "3";
                    req.OprtType = "";
                    req.PostTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    req.RoomNo = closeroomvalue.roomId;
                    req.GroupID = it.GroupID;
                    req.GuestList = new List<GuestList>();
                    // Unlike check-in, the primary guest is included in the list.
                    req.GuestList.Add(guest);
                    String postdata = js.Serialize(req);
                    String url = it.Address;
                    http.WebRequestPostJsonPingjie(url, postdata, 10000);
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.好彩头.ToString())
                {
                    CloseRoom closeroomvalue = (CloseRoom)closeroom;
                    RequestPingLian req = new RequestPingLian();

                    req.GuestList = guestlist;
                    String url = it.Address;
                    guest.Sex = guest.Sex == "男" ? "1" : "2";
                    // The check-out time is sent in the checkinDate field. The primary guest and
                    // then every companion are each sent with action "out".
                    string checkoutcommadstr = string.Format("action=out&id={0}&checkinDate={1}&code={2}&cty=CN&sex={3}&name={4}&boi={5}", it.GroupID, closeroomvalue.closeRoomTime, closeroomvalue.roomId, guest.Sex, guest.Name, guest.Birthday);
                    RequestFunction(url + "/services/checkp", "out", checkoutcommadstr, "10");
                    // There is no null check: a null guestlist throws NullReferenceException after
                    // the primary guest's check-out was already posted.
                    for (int i = 0; i < req.GuestList.Count; i++)
                    {
                        req.GuestList[i].Sex = req.GuestList[i].Sex == "男" ? "1" : "2";
                        string removguestcommadstr = string.Format("action=out&id={0}&checkinDate={1}&code={2}&cty=CN&sex={3}&name={4}&boi={5}", it.GroupID, closeroomvalue.closeRoomTime, closeroomvalue.roomId, req.GuestList[i].Sex, req.GuestList[i].Name, req.GuestList[i].Birthday);
                        RequestFunction(url + "/services/checkp", "out", removguestcommadstr, "10");
                    }
                }
            }
            //德徕电视
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.德徕.ToString())
                {
                    MyControllerPortTypeClient client = new MyControllerPortTypeClient();
                    CloseRoom closeroomvalue = (CloseRoom)closeroom;
                    String txt = client.checkOut(closeroomvalue.roomId);
                    // The reply is decoded as Base64 and then read with Encoding.Default (the
                    // system code page) for the log. A reply that is not valid Base64 throws
                    // FormatException after the check-out has already taken effect.
                    u_log.Info(string.Format("德徕电视退房接口返回结果{0},时间{1},房间号{2}", Encoding.Default.GetString(Convert.FromBase64String(txt)), DateTime.Now, closeroomvalue.roomId));
                }
            }
        }
        /// <summary>
        /// The payload type depends on the vendor: ChangeRoom for 明腾, 好彩头 and 德徕, RequestPingLian
        /// for 拼联科技. The caller must pass the matching type or the cast throws. There is no 乐视
        /// branch, so a room change does nothing for that vendor.
        /// </summary>
        public void changeRoom(Object changeroom, string hotelcode)
        {
            ItvSystem it = Utils.Utils.getApiItvSystem(new ItvSystem
            {
                HotelCode = hotelcode
            });
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.明腾.ToString())
                {
                    HttpRequestByJson http = new HttpRequestByJson();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    String postdata = js.Serialize((ChangeRoom)changeroom);
                    String url = "http://" + it.Address + ":" + it.Port + "/bar/pms/";
                    http.WebRequestPostJson(url, postdata, 10000, "changeRoom");
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.拼联科技.ToString())
                {
                    HttpRequestByJson http = new HttpRequestByJson();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    // The caller's RequestPingLian is posted as-is; no chain, group or time fields
                    // are filled in here.
                    String postdata = js.Serialize((RequestPingLian)changeroom);
                    String url = it.Address;
                    http.WebRequestPostJsonPingjie(url, postdata, 10000);
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.好彩头.ToString())
                {
                    HttpRequestByJson http = new HttpRequestByJson();
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    string parmsdata = js.Serialize((ChangeRoom)changeroom);
                    String url = it.Address;
                    ChangeRoom changeroomvalue = (ChangeRoom)changeroom;
                    // usriId goes out as newCode and usroId as oldCode. changeRoomTime is parsed
                    // with DateTime.Parse under the current culture, so an unparsable string
                    // throws FormatException before anything is sent.
                    string parmsdatastr = string.Format("action=change&id={0}&newCode={1}&oldCode={2}&checkinDate={3}", it.GroupID, changeroomvalue.usriId, changeroomvalue.usroId, CommonMethod.ConvertDateTimeLong(DateTime.Parse(changeroomvalue.changeRoomTime)));
                    RequestFunction(url + "/services/checkc", "change", parmsdatastr, "10");
                }
            }
            //德徕电视
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.德徕.ToString())
                {
                    MyControllerPortTypeClient client = new MyControllerPortTypeClient();
                    ChangeRoom changeroomvalue = (ChangeRoom)changeroom;
                    // The service client receives the old room first and the new room second, the
                    // same mapping as the 好彩头 branch.
                    string txtresult = client.change(changeroomvalue.usroId, changeroomvalue.usriId);
                    u_log.Info(string.Format("德徕酒店电视接口返回结果{0},时间{1}", txtresult, DateTime.Now));
                }
            }
        }
        /// <summary>
        /// 判断是否开启
        /// </summary>
        public Boolean GetOpen(string hotelcode)
        {
            // Returns true only when the system is open and TypeName is one of the five vendors
            // below. This includes 乐视, although changeRoom has no branch for it.
            bool txtvalue = false;
            ItvSystem it = Utils.Utils.getApiItvSystem(new ItvSystem
            {
                HotelCode = hotelcode
            });

            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.拼联科技.ToString())
                {
                    txtvalue = true;
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.明腾.ToString())
                {
                    txtvalue = true;
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.好彩头.ToString())
                {
                    txtvalue = true;
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.德徕.ToString())
                {
                    txtvalue = true;
                }
            }
            if (it.IsOpen)
            {
                if (it.TypeName == ItvSystemTypeEnum.乐视.ToString())
                {
                    txtvalue = true;
                }
            }
            return txtvalue;
        }

        private static string ParseValidate(Int64 time, string key)
        {
            // "hh" is the 12-hour clock, so 14:05:09 renders as "02-05-09" with no AM/PM marker.
            var validate = Utils.Utils.TimeSpanToDateTime(time).ToString("yyyy/MM/dd hh-mm-ss");
            // The key is inserted after the four-digit year. For a key K, "YYYY/MM/dd hh-mm-ss"
            // becomes "YYYY" + K + "/MM/dd hh-mm-ss" before Base64 encoding as UTF-8.
            var newValidate = Utils.Utils.EncodeBase64(validate.Substring(0, 4) + key + validate.Substring(4), "utf-8");
            // Only the last 7 Base64 characters are kept. The input is at least 19 bytes, so the
            // encoding is at least 28 characters and the Substring cannot go out of range.
            newValidate = newValidate.Substring(newValidate.Length - 7);
            return newValidate;

        }
        /// <summary>
        /// Posts parmsdata as a UTF-8 form-encoded body and returns the response decoded as UTF-8.
        /// The body must already be in key=value&amp;... form; the values from the callers are
        /// inserted without URL encoding.
        /// </summary>
        public string RequestFunction(string url, string method, string parmsdata, string timeout)
        {
            String service_status = string.Empty;
            try
            {
                WebClient wc = new WebClient();
                byte[] bytes = Encoding.UTF8.GetBytes(parmsdata);
                wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // UploadData blocks until the whole response arrives and throws WebException on
                // HTTP error statuses, which ends up in the catch below.
                byte[] responseBytes = wc.UploadData(url, "POST", bytes);
                service_status = Encoding.UTF8.GetString(responseBytes);
            }
            catch (Exception ex)
            {
                // The original exception type and stack trace are lost; callers receive a plain
                // Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
            return service_status;
        }
    }
}
