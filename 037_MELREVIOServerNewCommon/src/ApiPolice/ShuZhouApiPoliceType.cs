/*
 * Holds the address, port and hotel id of a SOAP guest-upload service, and sends check-in,
 * check-out and cancel-check-out calls to it. GetApiPoliceType returns the settings from the
 * memory cache, or else deserializes them from an XML file under the application directory and
 * caches them. setApiPoliceType rewrites that file and evicts the cache entry, so the next read
 * reloads it. Each send method loads the settings and does nothing unless IsOpen is set. Otherwise
 * it opens a channel, makes the call and closes the channel. sendGuestInfo builds one request per
 * guest through GetRequests and collects the numeric ids the service returns.
 */
using System;
using System.Collections.Generic;
using MELREVIO.Server.NewModel.ApiPolice;
using log4net;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.ServiceModel;
using MELREVIO.Server.NewCommon.ShuZhouUploadGuestInfoService;
using MELREVIO.Server.Common;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Common.Utils;

namespace MELREVIO.Server.NewCommon.ApiPolice
{
    /// <summary>
    /// Public read-write properties and the implicit parameterless constructor let XmlSerializer
    /// load and save instances of this type.
    /// </summary>
    public class ShuZhouApiPoliceType:ApiPoliceType
    {
        private ILog log = LogManager.GetLogger(typeof(ShuZhouApiPoliceType));
        private String ipaddress;
        private String port;
        private String hotelId;

        public String Ipaddress
        {
            get { return ipaddress; }
            set { ipaddress = value; }
        }

        public String Port
        {
            get { return port; }
            set { port = value; }
        }

        public String HotelId
        {
            get { return hotelId; }
            set { hotelId = value; }
        }

        public static ShuZhouApiPoliceType GetApiPoliceType()
        {
            CacheEnum cachetype = CacheEnum.ApiPoliceType;
            // A cache hit skips the file entirely, so edits made to the XML by hand only take
            // effect after the cache entry expires or setApiPoliceType evicts it.
            if (MemoryCacheHelper.IsContains(cachetype.ToString()))
            {
                cachetype = CacheEnum.ApiPoliceType;
                return MemoryCacheHelper.Get<ShuZhouApiPoliceType>(cachetype.ToString());
            }
            else
            {
                String path = AppDomain.CurrentDomain.BaseDirectory + "\\SuZhouApiPolice\\ApiPoliceType.xml";
                ShuZhouApiPoliceType apt = new ShuZhouApiPoliceType();
                // When the file is missing, a fresh instance with IsOpen false is returned and
                // nothing is cached. Every call therefore checks for the file again, and the send
                // methods do nothing.
                if (File.Exists(path))
                {
                    FileStream fs = new FileStream(path, FileMode.Open);
                    XmlSerializer xs = new XmlSerializer(typeof(ShuZhouApiPoliceType));
                    // Prohibiting DTD processing makes Deserialize throw on a file that contains a
                    // DTD instead of processing it.
                    apt = (ShuZhouApiPoliceType)xs.Deserialize(XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit }));
                    fs.Close();
                    cachetype = CacheEnum.ApiPoliceType;
                    // Later calls get this same cached instance until the entry is removed or
                    // expires.
                    MemoryCacheHelper.Add(cachetype.ToString(),apt, 480);
                }
                else {
                    apt.IsOpen = false;
                }
                return apt;
            }
        }

        public static string setApiPoliceType(ShuZhouApiPoliceType apt)
        {
            String path = AppDomain.CurrentDomain.BaseDirectory + "SuZhouApiPolice\\ApiPoliceType.xml";
            if(!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\SuZhouApiPolice")){
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\SuZhouApiPolice");
            }
            // FileMode.Create truncates an existing file, so the saved settings fully replace the
            // previous ones.
            FileStream fs = new FileStream(path,FileMode.Create);
            XmlSerializer xs = new XmlSerializer(typeof(ShuZhouApiPoliceType));
            xs.Serialize(fs, apt);
            fs.Close();

            // Evicting the cache makes the next GetApiPoliceType read the file that was just
            // written.
            if (MemoryCacheHelper.IsContains(CacheEnum.ApiPoliceType.ToString()))
            {
                MemoryCacheHelper.Remove(CacheEnum.ApiPoliceType.ToString());
            }
            return "sucess";
        }

        public List<ShuZhouGuest> sendGuestInfo(List<TUCheckIn> checkinlist,string oparetoretype) {
            List<ShuZhouGuest> shuZhouGuestList = new List<ShuZhouGuest>();

            try
            {
                ShuZhouApiPoliceType apt = ShuZhouApiPoliceType.GetApiPoliceType();
                // When the settings are closed or missing, no call is made and an empty list is
                // returned.
                if (apt.IsOpen)
                {
                    UploadGuestInfoDelegateChannel channel = InvokeContext.CreateWCFServiceByURL<UploadGuestInfoDelegateChannel>(
                     String.Format("http://{0}:{1}/HotelSer/UploadGuestInfoPort?wsdl", apt.Ipaddress, apt.Port),
                    "basichttpbinding");

                    foreach (TUCheckIn ckin in checkinlist)
                    {
                        ShuZhouGuest sz = new ShuZhouGuest();
                        sendGuestInfoRequest requests = GetRequests(ckin.TuOrder, ckin.TuGest, oparetoretype, apt.HotelId);
                        // Each non-null companion is sent before the check-in's main guest, so
                        // companions appear earlier in the result list.
                        foreach (TUGuest cguest in ckin.Tutogethers)
                        {
                            if (cguest != null)
                            {
                                ShuZhouGuest sz1 = new ShuZhouGuest();
                                sendGuestInfoRequest requests1 = GetRequests(ckin.TuOrder, cguest, oparetoretype, apt.HotelId);

                                sz1.Guestid = channel.sendGuestInfo(requests1).Body.@return;
                                // Only all-digit return values are kept. For example, "12345" is
                                // added, "ERR" is dropped, and an empty string also matches the
                                // pattern and is added. A null return makes IsMatch throw.
                                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("^[0-9]*$");
                                if (reg.IsMatch(sz1.Guestid))
                                {
                                    sz1.OrderNo = ckin.TuOrder.OrderNo;
                                    shuZhouGuestList.Add(sz1);
                                }
                            }
                        }
                       
                        // The main guest is sent with the same operation type and hotel id as the
                        // companions.
                        sz.Guestid = channel.sendGuestInfo(requests).Body.@return;
                        sz.OrderNo = ckin.TuOrder.OrderNo;
                        System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex("^[0-9]*$");
                        if (reg1.IsMatch(sz.Guestid))
                        {
                            shuZhouGuestList.Add(sz);
                        }
                    }
                    channel.Close();
                }
                return shuZhouGuestList;
            }
            catch (Exception ex)
            {
                // The original exception is logged with its stack trace. The exception thrown to
                // the caller carries only the message text.
                log.Error("发送公安系统的入住请求失败:"+ex.Message, ex);
                throw new Exception("发送公安系统的入住请求失败:" + ex.Message);
            }
        }

        private sendGuestInfoRequest GetRequests(TUOrder order, TUGuest guest, string oparetoretype,string hotelid)
        {
            sendGuestInfoRequest request = new sendGuestInfoRequest();

            request.Body = new sendGuestInfoRequestBody();
            request.Body.arg0 = oparetoretype;
            request.Body.arg1 = hotelid;
            request.Body.arg2 = String.Empty;
            // A missing check-in time becomes DateTime.MinValue, which is sent as "0001-01-01
            // 00:00:00". The birthday in arg9 is handled the same way.
            request.Body.arg3 = order.CheckInTime.GetValueOrDefault().ToString("yyyy-MM-dd HH:mm:ss");

            // Maps the order's credential code to the numeric value of a CertificatesTypeEnum
            // member. Codes "1", "2" and "4" share one member. Code "0", any unlisted code and
            // null share another. ToString("d") yields the member's integer as digits, and the
            // Int32 round-trip keeps those digits.
            switch (order.CredTypeCode)
            {
                case "0":
                    request.Body.arg4 = Convert.ToInt32(CertificatesTypeEnum.社会保障将.ToString("d")).ToString();
                    break;
                case "1":
                    request.Body.arg4 = Convert.ToInt32(CertificatesTypeEnum.其他证件.ToString("d")).ToString();
                    break;
                case "2":
                    request.Body.arg4 = Convert.ToInt32(CertificatesTypeEnum.其他证件.ToString("d")).ToString();
                    break;
                case "3":
                    request.Body.arg4 = Convert.ToInt32(CertificatesTypeEnum.港澳通行证.ToString("d")).ToString();
                    break;
                case "4":
                    request.Body.arg4 = Convert.ToInt32(CertificatesTypeEnum.其他证件.ToString("d")).ToString();
                    break;
                default:
                    request.Body.arg4 = Convert.ToInt32(CertificatesTypeEnum.社会保障将.ToString("d")).ToString();
                    break;
            }
            request.Body.arg5 = guest.CertNo;
            request.Body.arg6 = guest.Name;
            request.Body.arg7 = guest.Sex.ToString();
            request.Body.arg8 = "01";
            request.Body.arg9 = guest.Birthday.GetValueOrDefault().ToString("yyyy-MM-dd");
            // Sends the first six characters of the order's credential number, so "ABCDEFGH" gives
            // "ABCDEF". A shorter value gets the fixed code instead, and a null CredNo throws.
            request.Body.arg10 = order.CredNo.Length < 6 ? "320500" : order.CredNo.Substring(0, 6);
            request.Body.arg11 = guest.Address;
            request.Body.arg12 = order.RoomNo;
            // StandardType text "2" is sent as "3"; "1" and every other value are sent as "1".
            switch (order.StandardType.ToString())
            {
                case "1":
                    request.Body.arg13 = "1";
                    break;
                case "2":
                    request.Body.arg13 = "3";
                    break;
                default:
                    request.Body.arg13 = "1";
                    break;
            }
            request.Body.arg14 = "1";
            // Only a GroupMark of exactly "2" changes arg14. Null or any other value leaves it as
            // "1".
            if ("2".Equals(order.GroupMark))
            {
                request.Body.arg14 = "2";
            }
            request.Body.arg15 = "0";
            request.Body.arg16 = order.InCreater;
            request.Body.arg17 = "1";

            // The photo bytes go as Base64, or as an empty string when there is no photo.
            request.Body.arg18 = guest.Photo == null ? String.Empty : Convert.ToBase64String(guest.Photo);

            return request;
        }

        public void sendCheckOutInfo(String gasthauscode,String guestid) {
            try
            {
                ShuZhouApiPoliceType sApt = GetApiPoliceType();
                if (sApt.IsOpen)
                {
                    // Check-out calls target the blwws.asmx path on the same host and port as the
                    // upload service.
                    UploadGuestInfoDelegateChannel channel = InvokeContext.CreateWCFServiceByURL<UploadGuestInfoDelegateChannel>(
                            String.Format("http://{0}:{1}/blwws.asmx", sApt.Ipaddress, sApt.Port),
                           "basichttpbinding");

                    sendCheckOutInfoRequest request = new sendCheckOutInfoRequest();
                    request.Body = new sendCheckOutInfoRequestBody();
                    request.Body.arg0 = gasthauscode;
                    request.Body.arg1 = guestid;
                    channel.sendCheckOutInfo(request);
                    channel.Close();
                }
            }
            catch (Exception ex) {
                // Failures are only logged; the caller is never told that the check-out was not
                // delivered.
                log.Error("传送公安退房客人失败:"+ex.Message);
            }
        }

        public void sendCancleCheckOutInfo(String gasthauscode,String guestid) {
            try
            {
                ShuZhouApiPoliceType sApt = GetApiPoliceType();
                if (sApt.IsOpen)
                {
                    UploadGuestInfoDelegateChannel channel = InvokeContext.CreateWCFServiceByURL<UploadGuestInfoDelegateChannel>(
                            String.Format("http://{0}:{1}/blwws.asmx", sApt.Ipaddress, sApt.Port),
                           "basichttpbinding");

                    sendCancleCheckOutInfoRequest request = new sendCancleCheckOutInfoRequest();
                    request.Body = new sendCancleCheckOutInfoRequestBody();
                    request.Body.arg0 = gasthauscode;
                    request.Body.arg1 = guestid;
                    string res = channel.sendCancleCheckOutInfo(request).Body.@return;
                    channel.Close();
                    // Any reply other than "1" is logged as a rejected cancellation. Exceptions
                    // are logged but not rethrown.
                    if (res != "1")
                    {
                        log.Error("传送取消客人退房信息验证失败:" + res);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("传送取消客人退房信息异常失败:" + ex.Message);
            }
        }
    }
}
