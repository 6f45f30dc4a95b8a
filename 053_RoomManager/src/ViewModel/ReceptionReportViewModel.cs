/*
 * Builds a front-desk daily summary and copies it to the clipboard as text. The constructor loads
 * all data into a ReceptionReport at once through blocking ServiceConnect calls: hotel name and
 * timestamp, sellable-room occupancy, OTA channel counts from orders, yesterday's business figures
 * and today's reservation count. For yesterday's figures, ComputeBydayItems first derives the
 * totals of an HBusinessReports record from its TuBusiness fields, and GetReportMethodAsync then
 * copies them into the report. ClipboradSetText formats the filled report; counts such as KSCount,
 * ZZZCount, hourCount, tdCount or ylRoomCount are never set by this class, so they keep whatever
 * the passed-in report held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using Common;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Model.RoomModels;
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;
using Common.ViewModelBase;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;

namespace RoomManager.ViewModel
{
    public class ReceptionReportViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// 前台报表实体
        /// </summary>
        private ReceptionReport report;
        public ReceptionReport Report
        {
            get { return report; }
            set
            {
                // Replacing the whole report raises a change notification so bindings refresh;
                // GetReportMethodAsync only sets properties on the current object and does not
                // replace it.
                report = value;
                RaisePropertyChanged("Report");
            }
        }

        /// <summary>
        /// Used only to record clipboard failures in ClipboradSetText.
        /// </summary>
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(ReceptionReportViewModel));

        /// <summary>
        /// A null argument gets an empty ReceptionReport, so Report is never null after
        /// construction; Init then runs the full data load, so constructing this view model waits
        /// on several service calls.
        /// </summary>
        public ReceptionReportViewModel(ReceptionReport report)
        {
            if (report != null)
            {
                Report = report;
            }
            else
            {
                Report = new ReceptionReport();
            }
            Init();
        }

        /// <summary>
        /// 获取界面的数据
        /// </summary>
        private void GetReportMethodAsync()
        {
            // Takes the first hotel attached to the logged-in user as the report's hotel; despite
            // the method's name, every call in it runs synchronously.
            Report.HotelName = ((THUser)User.GetUser()).HHotels.FirstOrDefault().Name;
            DateTime now = DateTime.Now;
            string currTimeStr = now.ToString("yyyy-MM-dd HH:mm");
            // DayOfWeek.ToString returns the enum name, which is English in any culture, so
            // GetCNDayOfWeek can match it; for example 14:05 on a Wednesday yields the date,
            // "14:05" and "周三".
            string currWeek = now.DayOfWeek.ToString();
            Report.DateTimeString = currTimeStr + " " + GetCNDayOfWeek(currWeek);
            // Guards against division by zero; when KSCount is 0, KSRent keeps the value it came
            // in with. Casting to Decimal makes the division decimal, so 45 occupied of 60
            // sellable gives 75.00 rather than an integer quotient.
            if (Report.KSCount > 0)
            {
                Report.KSRent = Math.Round(report.ZZZCount / (Decimal)Report.KSCount * 100, 2);
            }
            // Channel counters are reset because the loop below only increments them.
            Report.qnrCount = 0;
            Report.mtCount = 0;
            Report.CriptCount = 0;
            Report.ElongCount = 0;
            // Orders are fetched with an empty filter object; every returned order is examined
            // below.
            ObservableCollection<TUOrder> orders = ServiceConnect.UserConnect.SearchUOrder(new TUOrder());
            // Limits the lookup to the eight identifiers for the four OTA channels, each in a cash
            // and a prepaid variant, so any order whose MediCode matches one of these media
            // belongs to one of those channels.
            ObservableCollection<TUMedi> allMedis = ServiceConnect.UserConnect.SearchUMediNew(new TUMedi()
            {
                WhereMediIdentification = "'MEITUAN-CASH','QUNAR-CASH','QUNAR-PRE','CTRIP-CASH','CTRIP-PRE'," +
                    "'ELONG-PRE','ELONG-CASH','MEITUAN-PRE'",
            });
            Report.GYCount = 0;
            Report.xyzCount = 0;
            foreach (var item in orders)
            {
                // Orders with IsMeeting equal to 1 are left out of every count in this loop.
                if (item.IsMeeting != 1)
                {
                    // The first medium with a matching code decides the channel, and the checks
                    // run MEITUAN, QUNAR, ELONG, CTRIP in that order, so each matched order adds
                    // to exactly one of these four counters.
                    if (!string.IsNullOrEmpty(item.MediCode) && allMedis.Count(p => p.MediCode == item.MediCode) > 0)
                    {
                        TUMedi medi = allMedis.Where(p => p.MediCode == item.MediCode).FirstOrDefault();
                        if (medi.MediIdentification.Contains("MEITUAN"))
                        {
                            Report.mtCount++;
                        }
                        else if (medi.MediIdentification.Contains("QUNAR"))
                        {
                            Report.qnrCount++;
                        }
                        else if (medi.MediIdentification.Contains("ELONG"))
                        {
                            Report.ElongCount++;
                        }
                        else if (medi.MediIdentification.Contains("CTRIP"))
                        {
                            Report.CriptCount++;
                        }
                    }
                    // An order counts as overnight when its due checkout falls on a later calendar
                    // date than check-in, e.g. in at 22:00 and due out at 12:00 the next day; a
                    // same-day stay is not counted.
                    if (item.DueCheckOutTime.Value.Date > item.CheckInTime.Value.Date)
                    {
                        Report.GYCount += 1;
                    }
                    // Orders with source "6" go to xyzCount, printed under the 飞猪 label; this test
                    // is independent of the media match above, so one order can add to both.
                    if (item.OrderSource == "6")
                    {
                        Report.xyzCount += 1;
                    }
                }
            }
            // The OTA total is the sum of the five channel counters, e.g. 3 + 2 + 1 + 4 + 0 gives
            // 10.
            Report.OTACount = Report.xyzCount + Report.qnrCount + Report.mtCount + Report.CriptCount + Report.ElongCount;
            // These four start at 0 so the "yesterday" section prints zeros when no business
            // record exists for that date.
            Report.AverageRoomPrice = 0;
            Report.RentRate = 0;
            Report.Revpar = 0;
            Report.TotalIncome = 0;
            //查询所有历史营业统计信息昨天的数据
            ObservableCollection<HBusinessReports> hsl = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness()
            {
                BusinessDate = now.Date.AddDays(-1)
            });
            // Only the first record for yesterday is used.
            if (hsl.Count > 0)
            {
                HBusinessReports hihs = hsl.FirstOrDefault();
                // ComputeBydayItems must run before the copies below because it fills the fields
                // they read. For example, room revenue 12000 over 40 rooms sold gives an average
                // price of 300.00. With a sold-rooms occupancy of 80, RevPAR becomes 0.80 × 300.00
                // = 240.00.
                ComputeBydayItems(hihs);
                Report.AverageRoomPrice = hihs.AveragePrice ?? 0;
                // RentRate takes occupancy against available rooms, whereas Revpar was computed
                // from occupancy against all rooms.
                Report.RentRate = hihs.OccupancyOfAvailable ?? 0;
                Report.Revpar = hihs.AverageRevenue ?? 0;
                // Revenues here is room revenue plus minibar, bathroom, catering, damages,
                // meeting, telephone, other and rich fees; TotalRoomPrice is the sum of the five
                // room-fee kinds.
                Report.TotalIncome = hihs.Revenues ?? 0;
                Report.TotalRoomPrice = hihs.RoomRevenue ?? 0;
            }
            //预定数量
            var reserveAmountdt = ServiceConnect.UserConnect.SelectDestineRoomAmount(new TUReserve()
            {
                InTime1 = now.Date,
                InTime2 = now.Date.AddDays(1)
            });

            // Rows come back as Hashtables; only those whose "state" entry reads "0" are counted
            // as reservations due today, and rows with a missing or other state are skipped. The
            // query window runs from today's midnight to the next midnight.
            int ydCount = 0;
            foreach (Hashtable hb in reserveAmountdt)
            {
                if (hb["state"] != null && hb["state"].ToString() == "0")
                {
                    ydCount++;
                }
            }
            Report.ydCount = ydCount;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            //在初始化方法中设置界面的数据
            GetReportMethodAsync();
        }

        /// <summary>
        /// 计算历史营业统计对象的各项数据
        /// </summary>
        /// <param name="hBusinessRept">历史营业统计对象</param>
        public void ComputeBydayItems(HBusinessReports hBusinessRept)
        {
            //1，房费
            hBusinessRept.RoomRevenue = hBusinessRept.TuBusiness.FullRoomFee + hBusinessRept.TuBusiness.HalfRoomFee + hBusinessRept.TuBusiness.HourRoomFee
                + hBusinessRept.TuBusiness.DiscountRoomFee + hBusinessRept.TuBusiness.ExtraRoomFee;
            //2，客房酒水饮料
            hBusinessRept.GuestRoomBar = hBusinessRept.TuBusiness.MinbarFee + hBusinessRept.TuBusiness.BathroomFee;

            //3，前台回款=当班现金+当班刷卡+当班支票+会员卡+挂账+免单+代金券+当班其他-第三方消费+当班支付宝+当班微信支付
            hBusinessRept.FrontGathering =
                hBusinessRept.TuBusiness.StageCash + hBusinessRept.TuBusiness.StageCard + hBusinessRept.TuBusiness.StageCheque +
                hBusinessRept.TuBusiness.StageMemberCard + hBusinessRept.TuBusiness.StageLedge + hBusinessRept.TuBusiness.StageFree +
                hBusinessRept.TuBusiness.StageVoucher + hBusinessRept.TuBusiness.StageOthers - hBusinessRept.TuBusiness.ThirdConsume +
                hBusinessRept.TuBusiness.AliPay + hBusinessRept.TuBusiness.WeChatPay;

            //4，营收=房费+迷你吧+浴室+餐饮消费+维修赔偿+会议室+话费+其他+富文本
            hBusinessRept.Revenues = hBusinessRept.RoomRevenue + hBusinessRept.TuBusiness.MinbarFee + hBusinessRept.TuBusiness.BathroomFee
                + hBusinessRept.TuBusiness.CateringFee + hBusinessRept.TuBusiness.DamagesFee + hBusinessRept.TuBusiness.MeetingFee
                + hBusinessRept.TuBusiness.TelFee + hBusinessRept.TuBusiness.OthersFee + (hBusinessRept.TuBusiness.RichFee ?? 0);

            //5，宾客账=前台回款-营收 
            hBusinessRept.GuestAccountCurr = (hBusinessRept.FrontGathering ?? 0) - (hBusinessRept.Revenues ?? 0);

            //6，宾客账=当班宾客账+昨日余额
            hBusinessRept.GuestAccount = hBusinessRept.GuestAccountCurr + (hBusinessRept.TuBusiness.StageOldBalance ?? 0);

            //7，会员储值=当班会员现金+当班会员卡+当班会员赠送+当班会员支付宝+当班会员微信
            hBusinessRept.MembershipValue = hBusinessRept.TuBusiness.MemberCash + hBusinessRept.TuBusiness.MemberCard +
                hBusinessRept.TuBusiness.MemberPresent + hBusinessRept.TuBusiness.MemberAli + hBusinessRept.TuBusiness.MemberWXin;

            //8，会员预付消费=当班会员卡
            hBusinessRept.MemberPrepaidConsumption = hBusinessRept.TuBusiness.StageMemberCard;

            //9，单位预付款=当班转入刷卡+当班转入现金+当班转入支票+当班转入支付宝+当班转入微信
            hBusinessRept.UnitMediAdvances = hBusinessRept.TuBusiness.UnitMediCard + hBusinessRept.TuBusiness.UnitMediCash
                + hBusinessRept.TuBusiness.UnitMediCheque + hBusinessRept.TuBusiness.UnitMediAli + hBusinessRept.TuBusiness.UnitMediWXin;

            //10，转入宾客账款=单位回款+媒介回款
            hBusinessRept.TurnReceivable = hBusinessRept.TuBusiness.TurnReceivablesUnit + hBusinessRept.TuBusiness.TurnReceivablesMedi;

            //11，应收回款=应收回款刷卡+应收回款现金+应收回款支票+应收微信+应收支付宝+应收自定义+应收预付款项
            hBusinessRept.ReceivableRecovery = hBusinessRept.TuBusiness.ReceivableRecoveryCash + hBusinessRept.TuBusiness.ReceivableRecoveryCard
                + hBusinessRept.TuBusiness.ReceivableRecoveryCheque + (hBusinessRept.TuBusiness.ReceivableRecoveryWeChat ?? 0)
                + (hBusinessRept.TuBusiness.ReceivableRecoveryAli ?? 0) + (hBusinessRept.TuBusiness.ReceivableRecoveryZDY ?? 0)
                + (hBusinessRept.TuBusiness.ReceivableRecoveryAdvance ?? 0);

            //12，房售数=包房总数+团队总数
            hBusinessRept.RoomSalesNum = (float)(hBusinessRept.TuBusiness.PrivateRoomTotal + hBusinessRept.TuBusiness.TeamRoomTotal).Value;

            //13，售房汇总占用率=房售数/全天房售总数
            hBusinessRept.OccupancyOfSum = hBusinessRept.TuBusiness.AllRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDouble(hBusinessRept.RoomSalesNum.GetValueOrDefault() / (float)hBusinessRept.TuBusiness.AllRoomTotal.GetValueOrDefault()) * 100, 2);

            //14，可售房占用率=房售数/可售房总数
            hBusinessRept.OccupancyOfAvailable = hBusinessRept.TuBusiness.AvailableRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDouble(hBusinessRept.RoomSalesNum.GetValueOrDefault() / (float)hBusinessRept.TuBusiness.AvailableRoomTotal.GetValueOrDefault()) * 100, 2);

            //15，平均房价=房费/房售数
            hBusinessRept.AveragePrice = (hBusinessRept.RoomSalesNum == 0 || hBusinessRept.RoomSalesNum == null) ? 0 :
                Math.Round(Convert.ToDecimal(hBusinessRept.RoomRevenue / (decimal)hBusinessRept.RoomSalesNum), 2);

            //16，RevPAR=售房汇总占用率*平均房价
            hBusinessRept.AverageRevenue = Math.Round(Convert.ToDecimal((((decimal)hBusinessRept.OccupancyOfSum) / 100) * hBusinessRept.AveragePrice), 2);


        }
        /// <summary>
        /// 英文的星期转换成中文的
        /// </summary>
        /// <param name="dayOfWeek">英文的星期</param>
        /// <returns>中文的星期</returns>
        private string GetCNDayOfWeek(string dayOfWeek)
        {
            var str = "";
            // Matches the English enum names exactly, so any other string, including a localized
            // name, falls to the default and yields an empty suffix.
            switch (dayOfWeek)
            {
                case "Monday":
                    str = "周一";
                    break;
                case "Tuesday":
                    str = "周二";
                    break;
                case "Wednesday":
                    str = "周三";
                    break;
                case "Thursday":
                    str = "周四";
                    break;
                case "Friday":
                    str = "周五";
                    break;
                case "Saturday":
                    str = "周六";
                    break;
                case "Sunday":
                    str = "周日";
                    break;
                default:
                    str = "";
                    break;
            }
            return str;
        }
        /// <summary>
        /// 复制文本域到剪切板
        /// </summary>
        public void ClipboradSetText()
        {
            // Each line ends with "\n" and rooms carry the unit 间; values are concatenated with
            // their default ToString, so decimals print with their stored scale, e.g. 75.00.
            StringBuilder str = new StringBuilder();
            str.Append("伙伴们！" + Report.HotelName + "数据汇报\n");
            str.Append(Report.DateTimeString + "\n");
            str.Append("---------------------------\n");
            str.Append("可售房：" + Report.KSCount + "间\n");
            str.Append("入住率（可售房）：" + Report.KSRent + "%\n");
            str.Append("总在住房间：" + Report.ZZZCount + "间\n");
            str.Append("过夜房：" + Report.GYCount + "间\n");
            str.Append("钟点房：" + Report.hourCount + "间\n");
            str.Append("OTA总在住：" + Report.OTACount + "间\n");
            // Channel order in the text is Meituan, Ctrip, Elong, Qunar, then xyzCount under 飞猪,
            // matching the counters summed into OTACount.
            str.Append("其中：美团：" + Report.mtCount + "间 携程：" + Report.CriptCount + "间 艺龙：" + Report.ElongCount + "间 去哪儿：" + Report.qnrCount + "间 飞猪：" + Report.xyzCount + "间\n");
            str.Append("团队：" + Report.tdCount + "间\n");
            str.Append("单位：" + Report.unitCount + "间\n");
            str.Append("中介：" + Report.mediCount + "间\n");
            str.Append("会员：" + Report.vipCount + "间\n");
            str.Append("散客：" + Report.skCount + "间\n");
            str.Append("预订预抵：" + Report.ydCount + "间\n");
            str.Append("预离：" + Report.ylRoomCount + "间\n");
            str.Append("会议室：" + Report.MeetingNumStr + "间\n");
            // Everything below this divider comes from yesterday's business record, or zeros when
            // none was found.
            str.Append("-----------昨日-----------\n");
            str.Append("总营收：" + Report.TotalIncome + "（房费：" + Report.TotalRoomPrice + "）" + "\n");
            str.Append("入住率（可售房）：" + Report.RentRate + "%\n");
            str.Append("平均房价：" + Report.AverageRoomPrice + "\n");
            str.Append("Revpar：" + Report.Revpar + "\n");
            try
            {
                // Clipboard access can throw when another process holds the clipboard, which is
                // why this call is inside the try.
                Clipboard.SetDataObject(str.ToString());
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs()
                {
                    Message = "成功复制数据至剪切板"
                });
            }
            catch (Exception ex)
            {
                // A failed copy is reported to the user as "clipboard busy, try again later"
                // rather than raised further.
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs()
                {
                    Message = "剪切板被占用，请稍后再试"
                });
                // The failure is logged at Info level with the exception attached.
                log.Info(ex.Message, ex);
            }
        }

    }
}
