/*
 * Builds OTA_HotelStayInfoNotifRQ stay-status notices from OrderExamine records and sends them
 * through the PMS gateway SOAP client. OrdersException sends one record, and OrdersExceptionMore
 * packs a list into one request. Both set ResStatus from the Orderstatus argument, check records
 * with Effictive, and call the gateway only when the checks pass. Each returns a string: the
 * gateway's first reply item, an "id|message" text for a failed check, or an exception's message,
 * since neither method rethrows. SerializerObjectToXmlString is a standalone XML helper.
 */
using MELREVIO.Server.Common.AlneriaService;
using MELREVIO.Server.NewModel.AlneRia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace MELREVIO.Server.Common
{
    public class AlneriaOrderByException
    {
        /// <summary>
        /// 单个
        /// </summary>
        public static string OrdersException(Orderstatus optratorstatus, OrderExamine orderexamine)
        {
            // The client is closed after the gateway reply or the validation message, and aborted
            // in the catch.
            PMSGatewayServiceSoapClient PMSserver = new PMSGatewayServiceSoapClient();
            string PMSRs = string.Empty;
            try
            {
                // The whole nested graph is created up front with one-element arrays, so the
                // indexed assignments below, such as ResGuests[0].Profiles[0], never meet a null
                // element.
                MELREVIO.Server.Common.AlneriaService.OTA_HotelStayInfoNotifRQ pmsStayInfoNofify = new MELREVIO.Server.Common.AlneriaService.OTA_HotelStayInfoNotifRQ
                {
                    Version = decimal.Parse("1.0"),
                    StayInfos = new MELREVIO.Server.Common.AlneriaService.StayInfosType
                    {
                        StayInfo = new AlneriaService.StayInfoType[1]
                        {

                            new AlneriaService.StayInfoType
                            {
                                 HotelReservation = new AlneriaService.HotelReservationType
                                {
                                    ResGuests =new AlneriaService.ResGuestType[1] { new AlneriaService.ResGuestType{
                                Profiles = new AlneriaService.ArrayOfProfilesTypeProfileInfoProfileInfo[1]{
                                new AlneriaService.ArrayOfProfilesTypeProfileInfoProfileInfo{
                                  Profile = new AlneriaService.ProfileType{
                            Customer = new AlneriaService.CustomerType{
                                PersonName = new AlneriaService.PersonNameType[1] { new AlneriaService.PersonNameType {
                                   }
                                 },
                             }
                           }
                         }              
                       } }
                     },
                                    ResGlobalInfo = new AlneriaService.ResGlobalInfoType
                                    {
                                        HotelReservationIDs = new AlneriaService.ArrayOfHotelReservationIDsTypeHotelReservationIDHotelReservationID[1] { new AlneriaService.ArrayOfHotelReservationIDsTypeHotelReservationIDHotelReservationID{ } },
                                          TimeSpan = new AlneriaService.ResCommonDetailTypeTimeSpan { }
                                        },
                                    RoomStays = new AlneriaService.ArrayOfRoomStaysTypeRoomStayRoomStay[1] {
                                    new AlneriaService.ArrayOfRoomStaysTypeRoomStayRoomStay {
                                    RoomTypes = new AlneriaService.RoomTypeType[1] { new AlneriaService.RoomTypeType{ } }
                                 }
                               },
                                }
                      }
                        }
                    }
                };

                // Each listed case writes the enum member's own name, so for these five values
                // ResStatus equals optratorstatus.ToString(). Any other value leaves ResStatus
                // null.
                switch (optratorstatus)
                {
                    case Orderstatus.Reserved:
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResStatus = Orderstatus.Reserved.ToString();
                        break;
                    case Orderstatus.InHouse:
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResStatus = Orderstatus.InHouse.ToString();
                        break;
                    case Orderstatus.CheckOut:
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResStatus = Orderstatus.CheckOut.ToString();
                        break;
                    case Orderstatus.Cancelled:
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResStatus = Orderstatus.Cancelled.ToString();
                        break;
                    case Orderstatus.CheckedOut:
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResStatus = Orderstatus.CheckedOut.ToString();
                        break;
                    default:
                        break;
                }
                // Surname and GivenName are copied as given. Unlike the batch method, the name is
                // not split here.
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResGuests[0].Profiles[0].Profile.Customer.PersonName[0].Surname = orderexamine.Subname;
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResGuests[0].Profiles[0].Profile.Customer.PersonName[0].GivenName = orderexamine.Givenname;
                // The single order carries one reservation id, and both its value and its type
                // come from the record.
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResGlobalInfo.HotelReservationIDs[0].ResID_Value = orderexamine.ZHResid_value;
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResGlobalInfo.HotelReservationIDs[0].ResID_Type = orderexamine.Resid_type;
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.RoomStays[0].RoomTypes[0].RoomTypeCode = orderexamine.Roomtypecode;
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.RoomStays[0].RoomTypes[0].RoomID = orderexamine.Roomno;
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.RoomStays[0].RoomTypes[0].RoomTab = orderexamine.InhouseNo;
                // Dates go into ResGlobalInfo.TimeSpan as yyyy-MM-dd text, while the batch method
                // puts them on RoomStays[0].TimeSpan.
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResGlobalInfo.TimeSpan.Start = orderexamine.Starttime.ToString("yyyy-MM-dd");
                pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.ResGlobalInfo.TimeSpan.End = orderexamine.Endtime.ToString("yyyy-MM-dd");

                // Hotel code and name go on StayInfos itself, not on a room stay.
                pmsStayInfoNofify.StayInfos.HotelCode = orderexamine.Hotelcode;
                pmsStayInfoNofify.StayInfos.HotelName = orderexamine.HotelName;

                // The request is fully built before validation, so a failed check only discards
                // it. Effictive checks the record's Resstatus, not optratorstatus, when deciding
                // whether a room number is required.
                string rsEffictive = Effictive(orderexamine);
                if (Effictive(orderexamine).Equals(Constants.SUCCESS))
                {
                    // Only the first reply item is returned. An empty Items array throws, and the
                    // catch returns that exception's message.
                    PMSRs = PMSserver.OTA_HotelStayInfoNotifRQ(pmsStayInfoNofify).Items[0].ToString();
                }
                else
                {
                    PMSRs = "订单号" + orderexamine.ZHResid_value + "|" + rsEffictive;
                }
                PMSserver.Close();
                return PMSRs;
            }
            catch (Exception ex)
            {
                PMSserver.Abort();

                // The exception message is returned as the result, so callers can tell errors from
                // gateway replies only by the text.
                return ex.Message;
            }

        }


        /// <summary>
        /// 多个
        /// </summary>
        public static string OrdersExceptionMore(Orderstatus optratorstatus, List<OrderExamine> orderexamines)
        {
            // Sends stay status notices for many orders in one gateway call. Any exception is
            // logged and its message is returned to the caller.
            log4net.ILog logger = log4net.LogManager.GetLogger(typeof(AlneriaOrderByException));
            PMSGatewayServiceSoapClient PMSserver = new PMSGatewayServiceSoapClient();
            try
            {
                // count sizes the StayInfo array, with one StayInfoType per record in list order.
                int count = orderexamines.Count();
                string pmsRS = string.Empty;
                logger.Info("开始写日志");
                // Version and StayInfos are set only when the list has entries.
                MELREVIO.Server.Common.AlneriaService.OTA_HotelStayInfoNotifRQ pmsStayInfoNofify = new MELREVIO.Server.Common.AlneriaService.OTA_HotelStayInfoNotifRQ();
                logger.Info("开始写日志1");
                // With an empty list StayInfos stays null. Line 372 then throws, and the catch
                // below returns the exception message.
                if (count > 0)
                {
                    pmsStayInfoNofify.Version = decimal.Parse("1.0");
                    pmsStayInfoNofify.StayInfos = new AlneriaService.StayInfosType
                    {
                        StayInfo = new AlneriaService.StayInfoType[count]                        
                        
                    };
                    for (int i = 0; i < count; i++)
                    {
                        // Each stay gets a two-slot HotelReservationIDs array. Slot 0 holds the
                        // record's Orderid and slot 1 its ZHResid_value, each with a fixed type
                        // code.
                        pmsStayInfoNofify.StayInfos.StayInfo[i] = new AlneriaService.StayInfoType
                        {
                            HotelReservation = new AlneriaService.HotelReservationType
                            {
                                ResGuests = new AlneriaService.ResGuestType[1] { new AlneriaService.ResGuestType{
                                Profiles = new AlneriaService.ArrayOfProfilesTypeProfileInfoProfileInfo[1]{
                                new AlneriaService.ArrayOfProfilesTypeProfileInfoProfileInfo{ 
                                  Profile = new AlneriaService.ProfileType{
                                      Customer=new AlneriaService.CustomerType{
                                    PersonName = new AlneriaService.PersonNameType[1]{
                                       new AlneriaService.PersonNameType{ }
                                      }
                                  
                                 }
                               }                          
                              }
                            }
                    } },
                                ResGlobalInfo = new AlneriaService.ResGlobalInfoType
                                {
                                    HotelReservationIDs = new AlneriaService.ArrayOfHotelReservationIDsTypeHotelReservationIDHotelReservationID[2] { new AlneriaService.ArrayOfHotelReservationIDsTypeHotelReservationIDHotelReservationID{ }, new AlneriaService.ArrayOfHotelReservationIDsTypeHotelReservationIDHotelReservationID { } },                              
                                    TimeSpan=new AlneriaService.ResCommonDetailTypeTimeSpan{ }
                                },
                                RoomStays = new AlneriaService.ArrayOfRoomStaysTypeRoomStayRoomStay[1] 
                                { 
                               new AlneriaService.ArrayOfRoomStaysTypeRoomStayRoomStay{ 
                             RoomTypes=new AlneriaService.RoomTypeType[1]{ new AlneriaService.RoomTypeType {} } 
                              } },
                           }
                        };

                        // BasicPropertyInfo and RoomStays[0].TimeSpan are created here because the
                        // initializer above leaves them null and later lines write into them.
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].BasicPropertyInfo = new AlneriaService.BasicPropertyInfoType { };
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].TimeSpan = new AlneriaService.DateTimeSpanType     
                                    {
                        //房间预定时间
                    };
                        //预定状态（执行操作）
                        switch (optratorstatus)
                        {
                            // Same mapping as in OrdersException: the five listed values write
                            // their own names, and any other value leaves this stay's ResStatus
                            // null.
                            case Orderstatus.Reserved:
                                pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResStatus = Orderstatus.Reserved.ToString();
                                break;
                            case Orderstatus.InHouse:
                                pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResStatus = Orderstatus.InHouse.ToString();
                                break;
                            case Orderstatus.CheckOut:
                                pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResStatus = Orderstatus.CheckOut.ToString();
                                break;
                            case Orderstatus.Cancelled:
                                pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResStatus = Orderstatus.Cancelled.ToString();
                                break;
                            case Orderstatus.CheckedOut:
                                pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResStatus = Orderstatus.CheckedOut.ToString();
                                break;
                            default:
                                break;
                        }
                        //客人姓名 ，需要姓和名分开
                        if (string.IsNullOrEmpty(orderexamines[i].Subname))
                        {
                            // An empty Subname ends the whole batch here, before Effictive runs
                            // and before the gateway is called, and returns
                            // "ZHResid_value|message".
                            return orderexamines[i].ZHResid_value + "|" + "客人姓名不能为空";
                        }
                        // The first character becomes the surname and the rest becomes one given
                        // name. "ABC" gives Surname "A" and GivenName ["BC"], while a
                        // one-character name gives GivenName [""].
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResGuests[0].Profiles[0].Profile.Customer.PersonName[0].Surname = orderexamines[i].Subname.Substring(0, 1);
                        string[] givenNames = new string[] { orderexamines[i].Subname.Substring(1) };
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResGuests[0].Profiles[0].Profile.Customer.PersonName[0].GivenName = givenNames;

                        //订单类型
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResGlobalInfo.HotelReservationIDs[0].ResID_Type = "14";
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResGlobalInfo.HotelReservationIDs[0].ResID_Value = orderexamines[i].Orderid;

                    //平台预订编号ID 
                    pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResGlobalInfo.HotelReservationIDs[1].ResID_Value = orderexamines[i].ZHResid_value;
                    // The type in slot 1 is hardcoded, not taken from Resid_type, although
                    // Effictive still requires Resid_type to be non-empty.
                    pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.ResGlobalInfo.HotelReservationIDs[1].ResID_Type = "13";
                    pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].RoomTypes[0].RoomTypeCode = orderexamines[i].Roomtypecode;
                    pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].RoomTypes[0].RoomID = orderexamines[i].Roomno;          
                    pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].RoomTypes[0].RoomTab = orderexamines[i].InhouseNo;
                        // These two lines index StayInfo[0] and orderexamines[0] on every pass, so
                        // only the first stay receives a hotel code and name in BasicPropertyInfo.
                        // Later stays keep the empty object created above.
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.RoomStays[0].BasicPropertyInfo.HotelCode = orderexamines[0].Hotelcode;
                        pmsStayInfoNofify.StayInfos.StayInfo[0].HotelReservation.RoomStays[0].BasicPropertyInfo.HotelName = orderexamines[0].HotelName;

                        //房间入住时间
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].TimeSpan.Start = orderexamines[i].Starttime.ToString("yyyy-MM-dd");
                        //房间离店时间
                        pmsStayInfoNofify.StayInfos.StayInfo[i].HotelReservation.RoomStays[0].TimeSpan.End = orderexamines[i].Endtime.ToString("yyyy-MM-dd");

                        // Validation runs last in each pass, so a record that fails stops the
                        // batch after its stay was filled in, and no partial request is sent.
                        string rsEffictive = Effictive(orderexamines[i]);
                        if (!rsEffictive.Equals(Constants.SUCCESS))
                        {
                            return orderexamines[i].ZHResid_value + "|" + rsEffictive;
                        }
                    }

                }
              
                

                // The top-level hotel code also comes from the first record, so a list spanning
                // several hotels is sent under that one code.
                pmsStayInfoNofify.StayInfos.HotelCode = orderexamines[0].Hotelcode;
                logger.Info("开始写日志2:审核");
               
                logger.Info("开始记录日志------:");

                
                 // The full request is logged as XML before sending, so the log holds what was
                 // sent even when the call then fails.
                 logger.Info(pmsStayInfoNofify.ToXmlString());
                logger.Info("结束记录日志------:");
                // As in the single method, only Items[0] of the reply is returned.
                pmsRS = PMSserver.OTA_HotelStayInfoNotifRQ(pmsStayInfoNofify).Items[0].ToString();
                logger.Info("开始写日志3:审核成功");
                PMSserver.Close();
                return pmsRS;
            }
            catch (Exception ex)
            {               
                PMSserver.Abort();
                // Failures are logged at Error level with their message and then returned as the
                // result instead of being thrown.
                logger.Error("众荟对接错误:" + ex.Message);
                return ex.Message;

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
        /// 审核订单有效性验证
        /// </summary>
        private static string Effictive(OrderExamine orderexamine)
        {
            // Checks run in a fixed order and the first empty field throws. The catch turns its
            // message into the return value, so one call reports only the first problem, or
            // Constants.SUCCESS when all checks pass.
            string returnMessag;
            try
            {
                if (string.IsNullOrEmpty(orderexamine.Hotelcode))
                {
                    throw (new Exception("酒店代码不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamine.HotelName))
                {
                    throw (new Exception("酒店名称不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamine.Resid_type))
                {
                    throw (new Exception("订单类型不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamine.ZHResid_value))
                {
                    throw (new Exception("订单号不能为空"));
                }

                if (string.IsNullOrEmpty(orderexamine.Resstatus))
                {
                    throw (new Exception("订单状态不能为空"));
                }

                // A room number is required only when the record's Resstatus is exactly "InHouse"
                // or "CheckedOut". Any other status, including differently cased text, skips this
                // check.
                if (orderexamine.Resstatus == "InHouse" || orderexamine.Resstatus == "CheckedOut")
                {
                    if (string.IsNullOrEmpty(orderexamine.Roomno))
                    {
                        throw (new Exception("房间号不能为空"));
                    }
                }
                if (string.IsNullOrEmpty(orderexamine.Roomtypecode))
                {
                    throw (new Exception("房间类型不能为空"));
                }
                // Start and end times are checked through their ToString text, not by value.
                if (string.IsNullOrEmpty(orderexamine.Starttime.ToString()))
                {
                    throw (new Exception("入住时间不能为空"));
                }
                if (string.IsNullOrEmpty(orderexamine.Endtime.ToString()))
                {
                    throw (new Exception("离店时间不能为空"));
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
