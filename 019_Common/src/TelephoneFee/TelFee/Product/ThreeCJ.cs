/*
 * Turns one fixed-width call-fee record that starts with "03" into a TUCallFee, ties it to a room
 * by extension, may post a charge to that room's order account, and stores the fee record.
 * SaveTelFeeData puts the raw message and hotel code into instance fields, then MainAnalysisMethod
 * runs AnalysisReceivedData, which reads those fields, and passes any result to AddTelAccount. The
 * fields must therefore be set before the parameterless methods run. CalculationCost prices a call
 * separately from the fee settings, and the overrides that take the message as a parameter throw
 * NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELREVIO.Server.NewModel.User;
using System.Windows;
using MELREVIO.Server.Models.Room;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using System.Globalization;
using MELREVIO.Server.Models.Hotel;
using System.Xml.Serialization;
using MELREVIO.Server.NewCommon;
using System.ServiceModel;
using ALMERO.SvcModel;
using Common.TelephoneFee.TelFee.Base;

namespace Common.TelephoneFee.TelFee.Product
{
    public class ThreeCJ : TelFeeBase
    {
        public static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ThreeCJ));
        /// <summary>
        /// Hotel code of the current message; stamped on the fee and used for the room lookup and
        /// payment method in AddTelAccount.
        /// </summary>
        string HotelCode = null;
        /// <summary>
        /// Raw record of the current message; read by AnalysisReceivedData and replaced on each
        /// SaveTelFeeData call.
        /// </summary>
        string data = null;

        /// <summary>
        /// Entry point for one message. Any failure is caught and logged inside MainAnalysisMethod,
        /// so the caller never sees an exception and the fee is simply not stored.
        /// </summary>
        public void SaveTelFeeData(string msg, string hotelcode)
        {
            this.data = msg;
            this.HotelCode = hotelcode;
            this.MainAnalysisMethod();
        }

        /// <summary>
        /// 整个方法的运行都在该方法里面完成，如果有新的方法需要运行到该方法里面添加即可
        /// </summary>
        public void MainAnalysisMethod()
        {
            // Only the exception message is logged; a failure in parsing or in any service call
            // ends processing before InsertUCallFee runs.
            try
            {
                TUCallFee tuCallFee = AnalysisReceivedData();
                // Null means the record did not start with "03", so nothing is stored.
                if (tuCallFee != null)
                {
                    AddTelAccount(tuCallFee);
                } 
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
        }

        //解析03开头的话费数据
        public TUCallFee AnalysisReceivedData()
        {
            log.Info("====开始解析收到的中间件发送的消息====");
            log.Info("接受的完整消息：" + data);
            TUCallFee tuCallFee = new TUCallFee();
            // A null message or one shorter than two characters throws here, and
            // MainAnalysisMethod's catch handles it.
            string checkCode = data.Substring(0, 2).Trim();

            if (checkCode == "03")
            {
                // Fields sit at fixed offsets, and the last one ends at character 105, so any
                // shorter "03" record throws ArgumentOutOfRangeException on one of these Substring
                // calls.
                string extensionString = data.Substring(2, 6).Trim(); //分机号
                string numLength = data.Substring(8, 7).Trim(); //话费长度
                string callType = data.Substring(15, 1).Trim(); //话费类型 1-直接话费 2-前台人员代接 3-员工代打 4-被呼入 
                string soucrce = data.Substring(16, 1).Trim();//通话方向
                string callDate = data.Substring(17, 8).Trim(); //日期
                string callTime = data.Substring(25, 4).Trim(); //通话时间
                string telTime = data.Substring(29, 6).Trim();//时长
                string calledNumber = data.Substring(35, 20).Trim(); //被叫号码
                string number_amount = data.Substring(55, 9).Trim(); //分钟数
                string price_amount = data.Substring(64, 9).Trim(); //电话费计费
                string service_amount = data.Substring(73, 9).Trim(); //服务费计费
                string monitor_amount = data.Substring(82, 9).Trim(); //监控费计费
                string price = data.Substring(91, 9).Trim(); //总价
                string other = data.Substring(100, 5).Trim(); //备用

                tuCallFee.ExtentionNumber = extensionString;
                // The date (yyyyMMdd) and time (HHmm) get zero seconds appended to fit the
                // yyyyMMddHHmmss pattern, so a time field of "1305" becomes 13:05:00.
                string callStartTimeString = callDate + callTime + "00";

                DateTime callStartTimeDateTime;
                callStartTimeDateTime = new DateTime();
                IFormatProvider ifp = new System.Globalization.CultureInfo("zh-CN", true);
                if (DateTime.TryParseExact(callStartTimeString, "yyyyMMddHHmmss", ifp, DateTimeStyles.AllowInnerWhite, out callStartTimeDateTime))
                {
                    DateTime a = Convert.ToDateTime(callStartTimeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    tuCallFee.CallStartTime = a;
                }
                else
                {
                    int year = int.Parse(callDate.Substring(0, 4));
                    int month = int.Parse(callDate.Substring(5, 2));
                    int day = int.Parse(callDate.Substring(8, 2));
                    int hour = int.Parse(callTime.Substring(0, 2));
                    int minute = int.Parse(callTime.Substring(2, 2));
                    tuCallFee.CallStartTime = new DateTime(year, month, day, hour, minute, 0);
                }
                


                // The duration field is read as HHmmss: "001530" gives 0 h, 15 min, 30 s, which is
                // 930 seconds. A trimmed value shorter than six digits throws.
                TimeSpan timeSpan = new TimeSpan(Convert.ToInt32(telTime.Substring(0, 2)), Convert.ToInt32(telTime.Substring(2, 2)), Convert.ToInt32(telTime.Substring(4, 2)));
                tuCallFee.CallTime = Convert.ToInt32(timeSpan.TotalSeconds);
                tuCallFee.CalledNumber = calledNumber;
                // State starts at 1, and AddTelAccount lowers it to 0 once the room is found to
                // have an order.
                tuCallFee.State = 1;
                tuCallFee.CreateTime = System.DateTime.Now;
                // The total-price field becomes the fee amount; an empty or non-numeric field
                // throws FormatException.
                tuCallFee.Amount = Convert.ToDecimal(price);
                tuCallFee.HotelCode = this.HotelCode;
                // Both parse branches above assign CallStartTime, so Value is present, and the end
                // time is start plus the duration in seconds.
                tuCallFee.CallEndTime = tuCallFee.CallStartTime.Value.AddSeconds(Convert.ToDouble(tuCallFee.CallTime));
                tuCallFee.Remark = "3CJ";
                tuCallFee.Type = Convert.ToInt32(callType);
                log.Info("通话开始时间：" + callStartTimeString + ",通话时间：" + tuCallFee.CallTime + ",主叫号码：" + tuCallFee.ExtentionNumber + ",被叫号码：" + tuCallFee.CalledNumber + ",总价：" + tuCallFee.Amount.Value.ToString("n"));
                return tuCallFee;
            }
            // Only records that are not "03" reach this end log, because the "03" path has already
            // returned.
            log.Info("====结束解析收到的中间件发送的消息====");
            return null;
        }


        /// <summary>
        /// Prices a call from the undeleted fee settings whose AreaNumber is a prefix of
        /// calledNumber. The first match in the order the service returns is used, because nothing
        /// is sorted here. If no setting matches, cost and type both stay null.
        /// </summary>
        public override decimal? CalculationCost(string calledNumber, int? callTime, out int? type)
        {
            // ServiceCharge is treated as a percentage, so a charge of 10 adds a tenth of the
            // subtotal.
            int scale = 100;
            decimal? cost = null;
            type = null;

            //按被呼叫号码匹配费率信息查询取得时间最短的费率信息
            List<TUCallFeeSetting> tuCallFeeSettingList = ServiceConnect.UserConnect.SearchCallFeeSettingForList(new Hashtable { { "IsDelete", 0 } }).Where(p => calledNumber.StartsWith(p.AreaNumber)).ToList();

            if (tuCallFeeSettingList.Count > 0)
            {
                #region

                TUCallFeeSetting tuCallFeeSetting = tuCallFeeSettingList.FirstOrDefault();
                // DiscountPeriod is read as HHmmHHmm, start then end; "22000700" means 22:00 to
                // 07:00.
                if (!string.IsNullOrWhiteSpace(tuCallFeeSetting.DiscountPeriod))
                {
                    int endHourInt = int.Parse(tuCallFeeSetting.DiscountPeriod.Substring(4, 2));
                    int endMinuteInt = int.Parse(tuCallFeeSetting.DiscountPeriod.Substring(6, 2));
                    int startHourInt = int.Parse(tuCallFeeSetting.DiscountPeriod.Substring(0, 2));
                    int startMinuteInt = int.Parse(tuCallFeeSetting.DiscountPeriod.Substring(2, 2));

                    #region
                    // When the end hour is lower than the start hour, the window spans midnight,
                    // so it starts yesterday and ends today, or starts today and ends tomorrow
                    // once today's start time has passed.
                    if (endHourInt - startHourInt < 0)
                    {
                        DateTime yesterday = System.DateTime.Now.AddDays(-1);
                        DateTime startTime = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day, startHourInt, startMinuteInt, 0);
                        DateTime endTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, endHourInt, endMinuteInt, 0);
                        // Once the current time is past today's start, the window moves forward a
                        // day. For 22:00–07:00 at 23:00 the window is today 22:00 to tomorrow
                        // 07:00; at 03:00 it is yesterday 22:00 to today 07:00.
                        if (DateTime.Now > startTime.AddDays(1)) { startTime = startTime.AddDays(1); endTime = endTime.AddDays(1); }
                        // Seconds beyond the first block are rounded up to whole units. With
                        // callTime 200, FirstLength 60 and UnitLength 60, 140/60 rounds to 3
                        // units. Below FirstLength the difference is negative and Ceiling moves
                        // toward zero, so -40/60 gives 0. A null UnitLength throws on Value, and
                        // zero throws DivideByZeroException.
                        decimal DiscountTimeLength = Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(tuCallFeeSetting.FirstLength ?? 0);
                        decimal DiscounDTelNum = Convert.ToInt32(Math.Ceiling((DiscountTimeLength / tuCallFeeSetting.UnitLength).Value));
                        // The discount depends on the current clock, not on the call's start time.
                        // The bounds are strict, so the exact start or end minute uses UnitPrice.
                        if (DateTime.Now > startTime && DateTime.Now < endTime)
                        {
                            decimal firstfares = (tuCallFeeSetting.FirstLength ?? 0) * (tuCallFeeSetting.FirstPrice ?? 0);
                            // Only the units after the first block get DiscountPrice; the first
                            // block always uses FirstPrice.
                            decimal? DiscounDTelPrice = DiscounDTelNum * tuCallFeeSetting.DiscountPrice;
                            decimal? a = firstfares + DiscounDTelPrice;
                            // Worked example: FirstPrice 0.5 and UnitPrice 0.3 give a = 60×0.5 +
                            // 3×0.3 = 30.9; with ServiceCharge 10, b = 309 and cost = 30.9 + 3.09
                            // = 33.99. A null ServiceCharge or price makes the whole cost null.
                            decimal? b = a * tuCallFeeSetting.ServiceCharge;
                            cost = a + (b / scale);
                        }
                        else
                        {
                            decimal firstfares = (tuCallFeeSetting.FirstLength ?? 0) * (tuCallFeeSetting.FirstPrice ?? 0);
                            decimal? DiscounDTelPrice = DiscounDTelNum * tuCallFeeSetting.UnitPrice;
                            decimal? a = firstfares + DiscounDTelPrice;
                            decimal? b = a * tuCallFeeSetting.ServiceCharge;
                            cost = a + (b / scale);
                        }

                    }
                    else
                    {
                        // The window falls within one day here, including equal hours, because
                        // only the hours are compared above.
                        DateTime startTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, startHourInt, startMinuteInt, 0);
                        DateTime endTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, endHourInt, endMinuteInt, 0);
                        decimal DiscountTimeLength = Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(tuCallFeeSetting.FirstLength ?? 0);
                        decimal DiscounDTelNum = Convert.ToInt32(Math.Ceiling((DiscountTimeLength / tuCallFeeSetting.UnitLength).Value));
                        if (DateTime.Now > startTime && DateTime.Now < endTime)
                        {
                            decimal firstfares = (tuCallFeeSetting.FirstLength ?? 0) * (tuCallFeeSetting.FirstPrice ?? 0);
                            decimal? DiscounDTelPrice = DiscounDTelNum * tuCallFeeSetting.DiscountPrice;
                            decimal? a = firstfares + DiscounDTelPrice;
                            decimal? b = a * tuCallFeeSetting.ServiceCharge;
                            cost = a + (b / scale);
                        }
                        else
                        {
                            decimal firstfares = (tuCallFeeSetting.FirstLength ?? 0) * (tuCallFeeSetting.FirstPrice ?? 0);
                            decimal? DiscounDTelPrice = DiscounDTelNum * tuCallFeeSetting.UnitPrice;
                            decimal? a = firstfares + DiscounDTelPrice;
                            decimal? b = a * tuCallFeeSetting.ServiceCharge;
                            cost = a + (b / scale);
                        }
                    }
                    #endregion

                }
                else
                {
                    // Without a discount period, every unit after the first block is billed at
                    // UnitPrice.
                    decimal DiscountTimeLength = Convert.ToDecimal(callTime ?? 0) - Convert.ToDecimal(tuCallFeeSetting.FirstLength ?? 0);
                    decimal DiscounDTelNum = Convert.ToInt32(Math.Ceiling((DiscountTimeLength / tuCallFeeSetting.UnitLength).Value));

                    decimal firstfares = (tuCallFeeSetting.FirstLength ?? 0) * (tuCallFeeSetting.FirstPrice ?? 0);
                    decimal? DiscounDTelPrice = DiscounDTelNum * tuCallFeeSetting.UnitPrice;
                    decimal? a = firstfares + DiscounDTelPrice;
                    decimal? b = a * tuCallFeeSetting.ServiceCharge;
                    cost = a + (b / scale);
                }
                // Type is set only when a setting matched, so it stays null exactly when cost
                // does.
                type = tuCallFeeSetting.Type;
                log.Info("计费价格：" + cost);
                #endregion
            }
            return cost;
        }

        /// <summary>
        /// Finds the room whose extension matches the fee, then marks and posts the fee only if
        /// that room has an order. The fee is inserted at the end whether or not a room or order
        /// was found, and the returned flag is always 0.
        /// </summary>
        public override long AddTelAccount(TUCallFee tuCallFee)
        {
            long flag = 0;
            // All rooms of the hotel are loaded and filtered in memory, and if several rooms share
            // the extension, the first one wins.
            List<TRRoom> trRoomList = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { HotelCode = this.HotelCode }).ToList();
            List<TRRoom> trRoomListNew = trRoomList.Where(p => p.TelExt == tuCallFee.ExtentionNumber).ToList();
            if (trRoomListNew.Count > 0)
            {
                //记录话费账单的房间号
                tuCallFee.RoomCode = trRoomListNew.FirstOrDefault().RoomCode;
                List<TUOrder> tuOrderList = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RoomCode = tuCallFee.RoomCode }).ToList();

                //如果房间上有订单并且话费对应的日期和订单的入住日期匹配
                if (tuOrderList.Count > 0)
                {
                    // The state changes whenever any order exists for the room, even when the
                    // posting below is skipped by the setting or the date check.
                    tuCallFee.State = 0;
                    //房间费用记账

                    ObservableCollection<THSysConstant> sysConstantObservableCollection = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "DH-JF" });
                    // Posting to the account happens only when the "DH-JF" constant exists and its
                    // FirstValue is "1".
                    if (sysConstantObservableCollection.Count > 0 && sysConstantObservableCollection.FirstOrDefault().FirstValue == "1")
                    {
                        THAccounts tHAccounts = new THAccounts();
                        // The first order the search returns is used; the query does not filter by
                        // stay dates, and only the check further down does.
                        TUOrder tUOrder = tuOrderList.First();
                        tHAccounts.No = tUOrder.OrderNo;
                        tHAccounts.Name = tUOrder.Name;
                        tHAccounts.RoomNo = tUOrder.RoomNo;
                        tHAccounts.HotelCode = tUOrder.Hotelcode;
                        tHAccounts.ArchivesNo = tUOrder.ArchivesNo;

                        tHAccounts.ConsumeTime = tuCallFee.CallStartTime;

                        tHAccounts.CreateTime = System.DateTime.Now;
                        tHAccounts.Creater = "System";
                        tHAccounts.Money = tuCallFee.Amount;

                        tHAccounts.BusinessType = "YW-SR-XF-DH";

                        // For example, 930 seconds is shown as "00:15:30" in the account detail.
                        string time = getTimeBySeconds(tuCallFee.CallTime.Value);
                        tHAccounts.BusinessDetail = "房间话费：" + tuCallFee.CallStartTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + "-" + tuCallFee.CallEndTime.Value.ToString("yyyy-MM-dd HH:mm:ss") + ",通话时间：" + time;
                        tHAccounts.RoomCode = tUOrder.RoomCode;
                        tHAccounts.Num = 1;

                        // The payment method is the current hotel code with the fixed suffix
                        // "000003" appended.
                        tHAccounts.PaymentMethod = this.HotelCode + "000003";
                        // First() throws when no hotel matches, and the exception ends processing
                        // before the fee is inserted.
                        string qlyhotelcode = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = tUOrder.Hotelcode }).First().QlyHotelCode;
                        // Indexing [0] throws when the shift search returns nothing, which also
                        // stops the fee insert.
                        string newClassNo = ServiceConnect.HotelConnect.SearchHShift(new THShift { Hotelcode = tUOrder.Hotelcode, Whether = 0 })[0].No;
                        tHAccounts.ClassNo = newClassNo;

                        //判断通话时间是否属于入住时间内
                        if (tuCallFee.CallStartTime >= tUOrder.CheckInTime.Value && tuCallFee.CallStartTime <= tUOrder.DueCheckOutTime)
                        {
                            ServiceConnect.HotelConnect.SaveHAccounts(tHAccounts);
                        }
                    }
                }
            }
            // Reached for every parsed fee unless an exception occurred earlier. RoomCode stays
            // null when no extension matched, and State is 1 or 0 depending on the order lookup.
            ServiceConnect.UserConnect.InsertUCallFee(tuCallFee);
            return flag;
        }

        /// <summary>
        /// Formats seconds as HH:mm:ss: 3725 gives hour 1, leaving 125, then minute 2, leaving 5,
        /// so "01:02:05". Zero or negative input gives "00:00:00", and hours above 99 print with
        /// more digits.
        /// </summary>
        public string getTimeBySeconds(int seconds)
        {
            int hour = 60 * 60;
            int minute = 60;
            if (seconds <= 0)
            {
                return "00:00:00";
            }
            else
            {
                int hourLeave = seconds / hour;
                if (hourLeave > 0)
                {
                    seconds = seconds - hourLeave * hour;
                }
                int minuteLeave = seconds / minute;
                if (minuteLeave > 0)
                {
                    seconds = seconds - minuteLeave * minute;
                }
                return (hourLeave < 10 ? "0" + hourLeave.ToString() : hourLeave.ToString()) + ":" + (minuteLeave < 10 ? "0" + minuteLeave.ToString() : minuteLeave.ToString()) + ":" + (seconds < 10 ? "0" + seconds.ToString() : seconds.ToString());
            }
        }

        #region 不需要的方法

        /// <summary>
        /// This class is driven only through SaveTelFeeData, so the base-class entry points that
        /// scan or take the message directly throw NotSupportedException.
        /// </summary>
        public override void Scan()
        {
            throw new NotSupportedException();
        }

        public override void MainAnalysisMethod(string msg)
        {
            throw new NotSupportedException();
        }

        public override TUCallFee AnalysisReceivedData(string data)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
