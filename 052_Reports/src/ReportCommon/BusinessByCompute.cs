/*
 * Loads hotel business data from the hotel service and derives the summary figures for daily,
 * monthly, yearly and date-range reports. Each load method builds a THBusiness query carrying the
 * report hotel code. It fetches single-day records through SearchHBusiness or summed records
 * through QuerySumBusinessReport, then hands them to a matching Compute method that fills totals,
 * occupancy rates and average prices from the raw fields. Comparison results (same period last
 * year, each month of a year, a free period) are left in public properties, so callers read them
 * after the load call returns. Two static settings, read once when the class is first used, steer
 * the maths: a config flag that drops hourly-room fees from average prices, and a
 * reconciliation-day constant that shifts month boundaries. GetCurrentMonthData then copies a
 * computed monthly summary into a BusinessByRptModels row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.HotelModels;
using Common;
using MELREVIO.Client.Services;
using Reports.ReportModels;
using MELREVIO.Server.Models.Hotel;

namespace Reports.ReportCommon
{
    /// <summary>
    /// 营业报表实体运算类
    /// </summary>
    public class BusinessByCompute
    {
        /// <summary>
        /// Loads the daily report for the given date, or for the current date when BeginDateTime is
        /// null. The same day one year earlier is stored in HBusinessReportsLastYearByday as a side
        /// effect. When the service has no record for that day, the returned object is a fresh,
        /// uncomputed HBusinessReports.
        /// </summary>
        public HBusinessReports QueryDays(string ReportType, DateTime? BeginDateTime)
        {
            HBusinessReports hThSumBusiness = new HBusinessReports();
            hThSumBusiness = Refshers(BeginDateTime ?? System.DateTime.Now);
            return hThSumBusiness;
        }

        /// <summary>
        /// Entry point for summed reports, chosen by exact match on ReportType. For "月报" a blank
        /// year or month falls back to the current one, and SplitDay is passed on so the month can
        /// start after a reconciliation day. For "年报" the results land in the
        /// HBusinessReportsNMonth and HBusinessReportsLastYearByYear properties, and the value
        /// returned is the empty object created below. "时间段报表" and any other text also return that
        /// empty object.
        /// </summary>
        public HSumBusinessReports QueryBusiness(string ReportType, string SelectedYear,
                    string SelectedMonth, int SplitDay)
        {
            // Starts empty, and only the month branch replaces it with a service result.
            HSumBusinessReports hThSumBusiness = new HSumBusinessReports();
            switch (ReportType)
            {
                case "月报":
                    if (string.IsNullOrWhiteSpace(SelectedYear))
                    {
                        // Year and month stay strings because Refsher builds date text from them.
                        // The month is not zero-padded here, so March arrives as "3".
                        SelectedYear = System.DateTime.Now.Year.ToString();
                    }
                    if (string.IsNullOrWhiteSpace(SelectedMonth))
                    {
                        SelectedMonth = System.DateTime.Now.Month.ToString();
                    }
                    // Besides returning the current period, Refsher stores the same period one
                    // year earlier in HBusinessReportsLastYearByMonth.
                    hThSumBusiness = Refsher(SelectedYear, SelectedMonth, SplitDay);//月报数据
                    break;
                case "年报":
                    if (string.IsNullOrWhiteSpace(SelectedYear))
                    {
                        SelectedYear = System.DateTime.Now.Year.ToString();
                    }
                    // The yearly load has no return value, so callers take its results from the
                    // month properties after this call.
                    Refsher(SelectedYear);
                    break;
                case "时间段报表":

                    break;
            }
            return hThSumBusiness;
        }
        #region "数据载入和分类"
        //每日
        private HBusinessReports Refshers(DateTime queryDate)
        {
            // Starting from an empty report means a day with no service record returns an object
            // with no computed figures rather than null.
            HBusinessReports hThSumBusiness=new HBusinessReports();
            DateTime nt = queryDate;
            string t1 = nt.ToString("yyyy-MM-dd");
            // Formatting to "yyyy-MM-dd" and parsing back with a midnight time drops the time of
            // day. A query at 2024-03-15 14:30 therefore asks for business date 2024-03-15 00:00.
            DateTime dt = Convert.ToDateTime(t1 + " 00:00:00");
            // The comparison day is one year earlier, and AddYears turns 2024-02-29 into
            // 2023-02-28.
            DateTime dt1 = dt.AddYears(-1);
            // Setting only BusinessDate asks for a single day's record, unlike the range fields
            // used by the period and summed loads.
            var businessReports = ServiceConnect.HotelConnect.SearchHBusiness(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessDate = dt,
                HotelCode = CommonEnums.ReportHotelCode,
            });
            var previousYearBusinessReports = ServiceConnect.HotelConnect.SearchHBusiness(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessDate = dt1,
                HotelCode = CommonEnums.ReportHotelCode,
            });
            // Only the first record returned for the day is computed and used; any further records
            // for that date are ignored.
            if (businessReports.Count > 0)
            {
                hThSumBusiness = businessReports[0];
                ComputeBydayItems(hThSumBusiness);
            }
            if (previousYearBusinessReports.Count > 0)
            {
                // When last year has no record this assignment is skipped, so the property keeps
                // whatever an earlier call stored there.
                HBusinessReportsLastYearByday = previousYearBusinessReports[0];
                ComputeBydayItems(HBusinessReportsLastYearByday);
            }
            return hThSumBusiness;
        }

        //时间段
        private HBusinessReports Refshers(DateTime queryStartDate, DateTime queryEndDate)
        {
            // Range form of the daily load. It sends a start and an end instead of one business
            // date, computes only the first record found, and returns an empty object when there
            // is none.
            HBusinessReports hThSumBusiness = new HBusinessReports();
            var businessReports = ServiceConnect.HotelConnect.SearchHBusiness(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = queryStartDate,
                BusinessEndDatetime = queryEndDate,
                HotelCode = CommonEnums.ReportHotelCode
            });
            if (businessReports.Count > 0)
            {
                hThSumBusiness = businessReports[0];
                ComputeBydayItems(hThSumBusiness);
            }
            return hThSumBusiness;
        }

        //月
        private HSumBusinessReports Refsher(string year, string month, int SplitDay)
        {
            // This instance is replaced by the service result below and is never the one returned.
            HSumBusinessReports sumReport = new HSumBusinessReports();
            DateTime dt, dt1, dt_year, dt1_year;
            // With a reconciliation day, the month runs from the day after the split in the
            // previous month up to the split day. Example: year 2024, month 3, SplitDay 25 gives
            // 2024-03-25, then 2024-03-26, then 2024-02-26 as the start.
            if (SplitDay > 0)
            {
                dt = Convert.ToDateTime(year + "-" + month + "-" + SplitDay + " 00:00:00");
                dt = dt.AddDays(1);
                dt = dt.AddMonths(-1);
            }
            else
            {
                // Without a split day the period starts on the first of the month, for example
                // 2024-03-01.
                dt = Convert.ToDateTime(year + "-" + month + "-01 00:00:00");
            }
            // The end is one month after the start minus one day. A start of 2024-02-26 gives
            // 2024-03-25, and 2024-03-01 gives 2024-03-31. Both bounds carry midnight, so the
            // service receives the last day's date rather than its closing time.
            dt1 = dt.AddMonths(1);
            dt1 = dt1.AddDays(-1);
            // The comparison window is the same start and end moved back a year, for example
            // 2023-02-26 to 2023-03-25.
            dt_year = dt.AddYears(-1);
            dt1_year = dt1.AddYears(-1);
            sumReport = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = dt,
                BusinessEndDatetime = dt1,
                HotelCode = CommonEnums.ReportHotelCode
            });
            HSumBusinessReports preYearReports = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = dt_year,
                BusinessEndDatetime = dt1_year,
                HotelCode = CommonEnums.ReportHotelCode
            });
            // The compute step must run first, because it reads StageOldBalance to build
            // GuestAccount; both are cleared only afterwards. Later readers of this object, such
            // as GetCurrentMonthData, then see null there, which Convert.ToDecimal turns into 0.
            ComputeByMonthItems(sumReport);
            sumReport.GuestAccount = null;
            sumReport.ThSumBusiness.StageOldBalance = null;
            // Last year's total is computed and cleared the same way, then kept in
            // HBusinessReportsLastYearByMonth rather than returned.
            HBusinessReportsLastYearByMonth = preYearReports;
            ComputeByMonthItems(HBusinessReportsLastYearByMonth);
            HBusinessReportsLastYearByMonth.GuestAccount = null;
            HBusinessReportsLastYearByMonth.ThSumBusiness.StageOldBalance = null;
            return sumReport;
        }

        //年
        public void Refsher(string year)
        {
            // Runs one summed query per calendar month. Each result is computed, has GuestAccount
            // and StageOldBalance overwritten, and is stored in the property for its month number.
            for (int i = 1; i <= 12; i++)
            {
                DateTime startTime = new DateTime();
                DateTime endTime = new DateTime();
                HSumBusinessReports hBusinessRept=new HSumBusinessReports();
                // Months below 10 get a leading zero so the text reads like "2024-03-01". Both
                // branches then send an identical query.
                if (i < 10)
                {
                    startTime = System.Convert.ToDateTime(year + "-0" + i + "-01 00:00:00");
                    // A month ends on the next month's first day minus one, so February 2024 ends
                    // on 2024-02-29 and April on 2024-04-30.
                    endTime = startTime.AddMonths(1).AddDays(-1);
                    hBusinessRept = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
                    {
                        BusinessStartDatetime = startTime,
                        BusinessEndDatetime = endTime,
                        HotelCode = CommonEnums.ReportHotelCode
                    });
                }
                else
                {
                    startTime = System.Convert.ToDateTime(year + "-" + i + "-01 00:00:00");
                    endTime = startTime.AddMonths(1).AddDays(-1);
                    hBusinessRept = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
                    {
                        BusinessStartDatetime = startTime,
                        BusinessEndDatetime = endTime,
                        HotelCode = CommonEnums.ReportHotelCode
                    });
                }
                // Month 1 also triggers one extra query covering the whole previous year, stored
                // in HBusinessReportsLastYearByYear.
                switch (i)
                {
                    case 1:
                        HBusinessReports1Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports1Month);
                        HBusinessReports1Month.GuestAccount = null;
                        HBusinessReports1Month.ThSumBusiness.StageOldBalance = null;
                        // Example for year 2024: dt1 is 2023-01-01. dt2 is 2023-12-31, the last
                        // day of the previous year.
                        DateTime dt1 = startTime.AddYears(-1);
                        DateTime dt2 = startTime.AddMonths(12).AddYears(-1).AddDays(-1);
                        // This single query spans all twelve months of the prior year, so the
                        // property holds one yearly total rather than per-month figures.
                        hBusinessRept = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
                        {
                            BusinessStartDatetime = dt1,
                            BusinessEndDatetime = dt2,
                            HotelCode = CommonEnums.ReportHotelCode
                        });
                        HBusinessReportsLastYearByYear = hBusinessRept;
                        ComputeByyearItems(HBusinessReportsLastYearByYear);
                        HBusinessReportsLastYearByYear.GuestAccount = null;
                        HBusinessReportsLastYearByYear.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 2:
                        HBusinessReports2Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports2Month);
                        HBusinessReports2Month.GuestAccount = null;
                        HBusinessReports2Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 3:
                        HBusinessReports3Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports3Month);
                        HBusinessReports3Month.GuestAccount = null;
                        HBusinessReports3Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 4:
                        HBusinessReports4Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports4Month);
                        HBusinessReports4Month.GuestAccount = null;
                        HBusinessReports4Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 5:
                        HBusinessReports5Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports5Month);
                        HBusinessReports5Month.GuestAccount = null;
                        HBusinessReports5Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 6:
                        HBusinessReports6Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports6Month);
                        HBusinessReports6Month.GuestAccount = null;
                        HBusinessReports6Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 7:
                        HBusinessReports7Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports7Month);
                        HBusinessReports7Month.GuestAccount = null;
                        HBusinessReports7Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 8:
                        HBusinessReports8Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports8Month);
                        HBusinessReports8Month.GuestAccount = null;
                        HBusinessReports8Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 9:
                        HBusinessReports9Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports9Month);
                        HBusinessReports9Month.GuestAccount = null;
                        HBusinessReports9Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 10:
                        HBusinessReports10Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports10Month);
                        HBusinessReports10Month.GuestAccount = null;
                        HBusinessReports10Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 11:
                        HBusinessReports11Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports11Month);
                        HBusinessReports11Month.GuestAccount = null;
                        HBusinessReports11Month.ThSumBusiness.StageOldBalance = null;
                        break;
                    case 12:
                        HBusinessReports12Month = hBusinessRept;
                        ComputeByyearItems(HBusinessReports12Month);
                        HBusinessReports12Month.GuestAccount = 0;
                        HBusinessReports12Month.ThSumBusiness.StageOldBalance = 0;
                        break;
                }
            }
        }

        //时间段
        public void RefsherPeriod(DateTime beginDate, DateTime endDate)
        {
            // Loads a free date range and the same range shifted back one year, both as summed
            // reports. Nothing is returned; the results land in HBusinessReportPeriod and
            // HBusinessReportPeriodLastYear. The bounds are passed exactly as given, time of day
            // included.
            DateTime dtStart = beginDate;
            DateTime dtEnd = endDate;
            // AddYears keeps month and day where it can, so a bound of 2024-02-29 becomes
            // 2023-02-28.
            DateTime dtStart1 = dtStart.AddYears(-1);
            DateTime dtEnd1 = dtEnd.AddYears(-1);
            var businessReports = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = dtStart,
                BusinessEndDatetime = dtEnd,
                HotelCode = CommonEnums.ReportHotelCode
            });
            HBusinessReportPeriod = businessReports;
            ComputeByperiodItems(HBusinessReportPeriod);
            // As in the month path, the computed GuestAccount and StageOldBalance are cleared
            // after use, so readers of the period objects see null for both.
            HBusinessReportPeriod.GuestAccount = null;
            HBusinessReportPeriod.ThSumBusiness.StageOldBalance = null;

            var businessReports1 = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = dtStart1,
                BusinessEndDatetime = dtEnd1,
                HotelCode = CommonEnums.ReportHotelCode
            });
            HBusinessReportPeriodLastYear = businessReports1;
            ComputeByperiodItems(HBusinessReportPeriodLastYear);
            HBusinessReportPeriodLastYear.GuestAccount = null;
            HBusinessReportPeriodLastYear.ThSumBusiness.StageOldBalance = null;
        }
        /// <summary>
        /// Same query as RefsherPeriod without the prior-year half. Only HBusinessReportPeriod is
        /// replaced; HBusinessReportPeriodLastYear keeps the value from any earlier call.
        /// </summary>
        public void RefsherPeriodTime(DateTime beginDate, DateTime endDate)
        {
            DateTime dtStart = beginDate;
            DateTime dtEnd = endDate;

            var businessReports = ServiceConnect.HotelConnect.QuerySumBusinessReport(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = dtStart,
                BusinessEndDatetime = dtEnd,
                HotelCode = CommonEnums.ReportHotelCode
            });
            HBusinessReportPeriod = businessReports;
            ComputeByperiodItems(HBusinessReportPeriod);
            HBusinessReportPeriod.GuestAccount = null;
            HBusinessReportPeriod.ThSumBusiness.StageOldBalance = null;
        }

        #region "计算项"
        //每日
        public void ComputeBydayItems(HBusinessReports hBusinessRept)
        {
            // Fills the derived fields of a daily report from its TuBusiness record; the month,
            // year and period methods repeat these formulas on ThSumBusiness. A null HourRoomFee
            // makes RoomRevenue null through lifted addition, even though the HourRoomFee field
            // set next falls back to 0.
            hBusinessRept.RoomRevenue = hBusinessRept.TuBusiness.FullRoomFee + hBusinessRept.TuBusiness.HalfRoomFee + hBusinessRept.TuBusiness.DiscountRoomFee 
                + hBusinessRept.TuBusiness.ExtraRoomFee + hBusinessRept.TuBusiness.HourRoomFee;
            #region "小时房、可售房、可租房、载客收入"//
            // Defaulting to 0 lets the flag branch below subtract hourly fees without producing
            // null from this term.
            hBusinessRept.HourRoomFee = hBusinessRept.TuBusiness.HourRoomFee ?? 0;
            hBusinessRept.GuestRoomBar= hBusinessRept.TuBusiness.MinbarFee
               + hBusinessRept.TuBusiness.BathroomFee;
            #endregion
            #region "收入信息"
            // FrontGathering sums the Stage payment fields plus AliPay and WeChatPay, with
            // ThirdConsume as the only subtracted term. Example: StageCash 5000, StageCard 3000,
            // ThirdConsume 200 and the rest 0 give 7800.
            hBusinessRept.FrontGathering= hBusinessRept.TuBusiness.StageCash
                + hBusinessRept.TuBusiness.StageCard
                + hBusinessRept.TuBusiness.StageCheque
                + hBusinessRept.TuBusiness.StageMemberCard
                + hBusinessRept.TuBusiness.StageLedge
                + hBusinessRept.TuBusiness.StageFree
                + hBusinessRept.TuBusiness.StageVoucher
                + hBusinessRept.TuBusiness.StageOthers
                - hBusinessRept.TuBusiness.ThirdConsume
                + hBusinessRept.TuBusiness.AliPay
                + hBusinessRept.TuBusiness.WeChatPay;
           
            // Revenues starts from RoomRevenue and adds the fee fields. Only RichFee is defaulted,
            // so a null RoomRevenue or any other null term leaves Revenues null.
            hBusinessRept.Revenues = hBusinessRept.RoomRevenue 
                + hBusinessRept.TuBusiness.MinbarFee 
                + hBusinessRept.TuBusiness.BathroomFee
                + hBusinessRept.TuBusiness.CateringFee
                + hBusinessRept.TuBusiness.DamagesFee//CompensationFee
                + hBusinessRept.TuBusiness.MeetingFee
                + hBusinessRept.TuBusiness.TelFee
                + hBusinessRept.TuBusiness.OthersFee
                + (hBusinessRept.TuBusiness.RichFee ?? 0);
            // The period balance is takings minus revenue, with nulls read as 0: 7800 and 9500
            // give −1700. GuestAccount then adds the carried StageOldBalance, so 2500 turns it
            // into 800.
            hBusinessRept.GuestAccountCurr = (hBusinessRept.FrontGathering ?? 0) -(hBusinessRept.Revenues ?? 0);
            hBusinessRept.GuestAccount = hBusinessRept.GuestAccountCurr + (hBusinessRept.TuBusiness.StageOldBalance ?? 0);
            // No term here is null-coalesced, so one null Member field leaves the whole total
            // null.
            hBusinessRept.MembershipValue = hBusinessRept.TuBusiness.MemberCash//CashValue
                + hBusinessRept.TuBusiness.MemberCard//SwipeValue 
                + hBusinessRept.TuBusiness.MemberPresent//GivingValue
                + hBusinessRept.TuBusiness.MemberAli//AliValue
                + hBusinessRept.TuBusiness.MemberWXin;//WXinValue;
            // Copied straight from StageMemberCard, which is also one of the terms of
            // FrontGathering above.
            hBusinessRept.MemberPrepaidConsumption = hBusinessRept.TuBusiness.StageMemberCard;
            hBusinessRept.UnitMediAdvances = hBusinessRept.TuBusiness.UnitMediCard //UBankCard
                + hBusinessRept.TuBusiness.UnitMediCash //UCash
                + hBusinessRept.TuBusiness.UnitMediCheque //UCheck
                + hBusinessRept.TuBusiness.UnitMediAli //UAli
                + hBusinessRept.TuBusiness.UnitMediWXin; //UWXin;
            hBusinessRept.TurnReceivable= hBusinessRept.TuBusiness.TurnReceivablesUnit + hBusinessRept.TuBusiness.TurnReceivablesMedi;
            // The WeChat, Ali, ZDY and Advance terms default to 0, so a null among them does not
            // null the total. The cash, card and cheque terms carry no such default.
            hBusinessRept.ReceivableRecovery= hBusinessRept.TuBusiness.ReceivableRecoveryCash //RCarsh
                + hBusinessRept.TuBusiness.ReceivableRecoveryCard//RBankCard 
                + hBusinessRept.TuBusiness.ReceivableRecoveryCheque //RCheck
                + (hBusinessRept.TuBusiness.ReceivableRecoveryWeChat??0) //WeChatPay
                + (hBusinessRept.TuBusiness.ReceivableRecoveryAli??0)  //AliPay
                + (hBusinessRept.TuBusiness.ReceivableRecoveryZDY??0)
                + (hBusinessRept.TuBusiness.ReceivableRecoveryAdvance ?? 0);
            #endregion
            #region "间数和率"
            // Rooms sold are individual plus team rooms, stored as float; for example 30 + 15
            // gives 45.
            hBusinessRept.RoomSalesNum = (float)(hBusinessRept.TuBusiness.PrivateRoomTotal+hBusinessRept.TuBusiness.TeamRoomTotal);
            // Occupancy is a percentage over all rooms, rounded to two places. A zero or null room
            // total yields 0 instead of a division by zero. Example: 45 of 60 rooms gives 75.00.
            hBusinessRept.OccupancyOfSum = 
                hBusinessRept.TuBusiness.AllRoomTotal.GetValueOrDefault() == 0 ? 0:(float)Math.Round(Convert.ToDouble(hBusinessRept.RoomSalesNum.GetValueOrDefault() / (float)hBusinessRept.TuBusiness.AllRoomTotal.GetValueOrDefault()) * 100, 2);
            // Same ratio measured against rooms available for sale; 45 of 55 gives 81.82.
            hBusinessRept.OccupancyOfAvailable =
               hBusinessRept.TuBusiness.AvailableRoomTotal.GetValueOrDefault() == 0 ? 0:(float)Math.Round(Convert.ToDouble(hBusinessRept.RoomSalesNum.GetValueOrDefault() / (float)hBusinessRept.TuBusiness.AvailableRoomTotal.GetValueOrDefault()) * 100, 2);
            #endregion
            #region "均价和平效"
            // The null-or-zero guard must come first, because both branches cast RoomSalesNum to
            // decimal, which throws on null, and divide by it.
            if (hBusinessRept.RoomSalesNum == 0 || hBusinessRept.RoomSalesNum == null)
            {
                hBusinessRept.AveragePrice = decimal.Zero;
            }
            else
            {
                decimal tempAverageRevenue = new decimal();
                // flag comes from the ReportDataByZD config; when it is set, hourly fees leave the
                // numerator. With RoomRevenue 9000, HourRoomFee 600 and 45 rooms, a set flag gives
                // 8400/45 = 186.67 and an unset flag gives 9000/45 = 200.00. A null revenue makes
                // the quotient null, which Convert.ToDecimal turns into 0.
                if (flag)
                {
                    var tempRevenueNoHourRoom = (hBusinessRept.RoomRevenue - hBusinessRept.HourRoomFee);
                    tempAverageRevenue = Convert.ToDecimal(tempRevenueNoHourRoom / (decimal)hBusinessRept.RoomSalesNum);
                }
                else
                {
                    tempAverageRevenue = Convert.ToDecimal(hBusinessRept.RoomRevenue / (decimal)hBusinessRept.RoomSalesNum);
                }
              
                hBusinessRept.AveragePrice = Math.Round(tempAverageRevenue, 2);
                
            }
            // Revenue per room is occupancy as a fraction times average price. With 75.00 and
            // 200.00 this gives 0.75 × 200 = 150.00, rounded to two places. A zero average price
            // from the guard above yields 0.
            hBusinessRept.AverageRevenue =
                Math.Round(Convert.ToDecimal(((decimal)hBusinessRept.OccupancyOfSum / 100.00m) * hBusinessRept.AveragePrice), 2);
            #endregion
        }

        //月
        public static HSumBusinessReports ComputeByMonthItems(HSumBusinessReports hBusinessRept)
        {
            #region"赋值"
            // Applies the daily formulas to a summed ThSumBusiness record and returns the same
            // object it changed. Being static, it relies only on the static flag, so Refsher can
            // call it on both the current and the prior-year result.
            hBusinessRept.RoomRevenue = hBusinessRept.ThSumBusiness.FullRoomFee + hBusinessRept.ThSumBusiness.HalfRoomFee + hBusinessRept.ThSumBusiness.DiscountRoomFee
                   + hBusinessRept.ThSumBusiness.ExtraRoomFee + hBusinessRept.ThSumBusiness.HourRoomFee;
            hBusinessRept.HourRoomFee = hBusinessRept.ThSumBusiness.HourRoomFee ?? 0;
            hBusinessRept.GuestRoomBar = hBusinessRept.ThSumBusiness.MinbarFee
               + hBusinessRept.ThSumBusiness.BathroomFee;

            hBusinessRept.FrontGathering = hBusinessRept.ThSumBusiness.StageCash
                + hBusinessRept.ThSumBusiness.StageCard
                + hBusinessRept.ThSumBusiness.StageCheque
                + hBusinessRept.ThSumBusiness.StageMemberCard
                + hBusinessRept.ThSumBusiness.StageLedge
                + hBusinessRept.ThSumBusiness.StageFree
                + hBusinessRept.ThSumBusiness.StageVoucher
                + hBusinessRept.ThSumBusiness.StageOthers
                - hBusinessRept.ThSumBusiness.ThirdConsume
                + hBusinessRept.ThSumBusiness.AliPay
                + hBusinessRept.ThSumBusiness.WeChatPay;

            hBusinessRept.Revenues = hBusinessRept.RoomRevenue
                + hBusinessRept.ThSumBusiness.MinbarFee
                + hBusinessRept.ThSumBusiness.BathroomFee
                + hBusinessRept.ThSumBusiness.CateringFee
                + hBusinessRept.ThSumBusiness.DamagesFee
                + hBusinessRept.ThSumBusiness.MeetingFee
                + hBusinessRept.ThSumBusiness.TelFee
                + hBusinessRept.ThSumBusiness.OthersFee
                + (hBusinessRept.ThSumBusiness.RichFee ?? 0);
            // Nulls are read as 0 here, so a report with no takings and 9500 revenue still shows a
            // balance of −9500.
            hBusinessRept.GuestAccountCurr = ( hBusinessRept.FrontGathering ?? 0)- ( hBusinessRept.Revenues ?? 0);
            hBusinessRept.GuestAccount = hBusinessRept.GuestAccountCurr + (hBusinessRept.ThSumBusiness.StageOldBalance??0);
            hBusinessRept.MembershipValue = hBusinessRept.ThSumBusiness.MemberCash
                + hBusinessRept.ThSumBusiness.MemberCard
                + hBusinessRept.ThSumBusiness.MemberPresent
                + hBusinessRept.ThSumBusiness.MemberAli
                + hBusinessRept.ThSumBusiness.MemberWXin;
            hBusinessRept.MemberPrepaidConsumption = hBusinessRept.ThSumBusiness.StageMemberCard;
            hBusinessRept.UnitMediAdvances = hBusinessRept.ThSumBusiness.UnitMediCard
                + hBusinessRept.ThSumBusiness.UnitMediCash
                + hBusinessRept.ThSumBusiness.UnitMediCheque
                + hBusinessRept.ThSumBusiness.UnitMediAli
                + hBusinessRept.ThSumBusiness.UnitMediWXin;
            hBusinessRept.TurnReceivable = hBusinessRept.ThSumBusiness.TurnReceivablesUnit + hBusinessRept.ThSumBusiness.TurnReceivablesMedi;
            hBusinessRept.ReceivableRecovery = hBusinessRept.ThSumBusiness.ReceivableRecoveryCash
                + hBusinessRept.ThSumBusiness.ReceivableRecoveryCard
                + hBusinessRept.ThSumBusiness.ReceivableRecoveryCheque
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryWeChat ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryAli ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryZDY ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryAdvance ?? 0);
            hBusinessRept.RoomSalesNum = (float)(hBusinessRept.ThSumBusiness.PrivateRoomTotal + hBusinessRept.ThSumBusiness.TeamRoomTotal);
            // Unlike the daily version, the ratio is divided in decimal. Zero or null room totals
            // still give 0, and 45 of 60 still gives 75.00.
            hBusinessRept.OccupancyOfSum =
                hBusinessRept.ThSumBusiness.AllRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDecimal((decimal)hBusinessRept.RoomSalesNum.GetValueOrDefault()
                / hBusinessRept.ThSumBusiness.AllRoomTotal.GetValueOrDefault()) * 100, 2);
            hBusinessRept.OccupancyOfAvailable =
               hBusinessRept.ThSumBusiness.AvailableRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDecimal(
                   (decimal)hBusinessRept.RoomSalesNum.GetValueOrDefault() / hBusinessRept.ThSumBusiness.AvailableRoomTotal.GetValueOrDefault()) * 100, 2);

            // The same guard as the daily version protects the decimal cast and division from a
            // null or zero room count.
            if (hBusinessRept.RoomSalesNum == 0 || hBusinessRept.RoomSalesNum == null)
            {
                hBusinessRept.AveragePrice = decimal.Zero;
            }
            else
            {
                decimal tempAverageRevenue = new decimal();
                // With flag set, average price excludes hourly fees while RoomRevenue itself keeps
                // them; GetCurrentMonthData applies the same rule to RoomChargeIncome.
                if (flag)
                {
                    var tempRevenueNoHourRoom = (hBusinessRept.RoomRevenue - hBusinessRept.HourRoomFee);
                    tempAverageRevenue = Convert.ToDecimal(tempRevenueNoHourRoom /
                         (decimal)hBusinessRept.RoomSalesNum);
                }
                else
                {
                    tempAverageRevenue = Convert.ToDecimal(hBusinessRept.RoomRevenue / (decimal)hBusinessRept.RoomSalesNum);
                }
                
                hBusinessRept.AveragePrice = Math.Round(tempAverageRevenue, 2);
            }
            // Uses the percentage just computed. Because OccupancyOfSum is a float, it is cast to
            // decimal before scaling by 100.00m.
            hBusinessRept.AverageRevenue =
                Math.Round( Convert.ToDecimal(((decimal)hBusinessRept.OccupancyOfSum / 100.00m) * hBusinessRept.AveragePrice),2);
            #endregion
            return hBusinessRept;
        }

        //年
        public HSumBusinessReports ComputeByyearItems(HSumBusinessReports hBusinessRept)
        {
            #region"赋值"
            // Yearly counterpart, run by Refsher(year) on each month and on the prior-year total.
            // It returns the object it received, but that caller ignores the return value and
            // keeps its own reference.
            hBusinessRept.RoomRevenue = hBusinessRept.ThSumBusiness.FullRoomFee + hBusinessRept.ThSumBusiness.HalfRoomFee + hBusinessRept.ThSumBusiness.DiscountRoomFee
                   + hBusinessRept.ThSumBusiness.ExtraRoomFee + hBusinessRept.ThSumBusiness.HourRoomFee;
            hBusinessRept.HourRoomFee = hBusinessRept.ThSumBusiness.HourRoomFee ?? 0;
            hBusinessRept.GuestRoomBar = hBusinessRept.ThSumBusiness.MinbarFee
               + hBusinessRept.ThSumBusiness.BathroomFee;

            hBusinessRept.FrontGathering = hBusinessRept.ThSumBusiness.StageCash
                + hBusinessRept.ThSumBusiness.StageCard
                + hBusinessRept.ThSumBusiness.StageCheque
                + hBusinessRept.ThSumBusiness.StageMemberCard
                + hBusinessRept.ThSumBusiness.StageLedge
                + hBusinessRept.ThSumBusiness.StageFree
                + hBusinessRept.ThSumBusiness.StageVoucher
                + hBusinessRept.ThSumBusiness.StageOthers
                 - hBusinessRept.ThSumBusiness.ThirdConsume
                 + hBusinessRept.ThSumBusiness.AliPay
                + hBusinessRept.ThSumBusiness.WeChatPay;

            hBusinessRept.Revenues = hBusinessRept.RoomRevenue
                + hBusinessRept.ThSumBusiness.MinbarFee
                + hBusinessRept.ThSumBusiness.BathroomFee
                + hBusinessRept.ThSumBusiness.CateringFee
                + hBusinessRept.ThSumBusiness.DamagesFee
                + hBusinessRept.ThSumBusiness.MeetingFee
                + hBusinessRept.ThSumBusiness.TelFee
                + hBusinessRept.ThSumBusiness.OthersFee
                + (hBusinessRept.ThSumBusiness.RichFee ?? 0);
            hBusinessRept.GuestAccountCurr = ( hBusinessRept.FrontGathering ?? 0)- ( hBusinessRept.Revenues ?? 0);
            hBusinessRept.GuestAccount = hBusinessRept.GuestAccountCurr + (hBusinessRept.ThSumBusiness.StageOldBalance??0);
            hBusinessRept.MembershipValue = hBusinessRept.ThSumBusiness.MemberCash
                + hBusinessRept.ThSumBusiness.MemberCard
                + hBusinessRept.ThSumBusiness.MemberPresent
                + hBusinessRept.ThSumBusiness.MemberOthers;
            hBusinessRept.MemberPrepaidConsumption = hBusinessRept.ThSumBusiness.StageMemberCard;
            hBusinessRept.UnitMediAdvances = hBusinessRept.ThSumBusiness.UnitMediCard
                + hBusinessRept.ThSumBusiness.UnitMediCash
                + hBusinessRept.ThSumBusiness.UnitMediCheque
                + hBusinessRept.ThSumBusiness.UnitMediAli
                + hBusinessRept.ThSumBusiness.UnitMediWXin;
            hBusinessRept.TurnReceivable = hBusinessRept.ThSumBusiness.TurnReceivablesUnit + hBusinessRept.ThSumBusiness.TurnReceivablesMedi;
            // This sum takes the same terms as the other three compute methods, including
            // ReceivableRecoveryAdvance.
            hBusinessRept.ReceivableRecovery = hBusinessRept.ThSumBusiness.ReceivableRecoveryCash
                + hBusinessRept.ThSumBusiness.ReceivableRecoveryCard
                + hBusinessRept.ThSumBusiness.ReceivableRecoveryCheque
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryWeChat ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryAli ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryZDY ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryAdvance ?? 0);
            // Counts, rates and the average price follow the same rules as the month version,
            // including the zero-room and null-count guards.
            hBusinessRept.RoomSalesNum = (float)(hBusinessRept.ThSumBusiness.PrivateRoomTotal + hBusinessRept.ThSumBusiness.TeamRoomTotal);
            hBusinessRept.OccupancyOfSum =
                hBusinessRept.ThSumBusiness.AllRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDecimal((decimal)hBusinessRept.RoomSalesNum.GetValueOrDefault()
                / hBusinessRept.ThSumBusiness.AllRoomTotal.GetValueOrDefault()) * 100, 2);
            hBusinessRept.OccupancyOfAvailable =
               hBusinessRept.ThSumBusiness.AvailableRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDecimal(
                   (decimal)hBusinessRept.RoomSalesNum.GetValueOrDefault() / hBusinessRept.ThSumBusiness.AvailableRoomTotal.GetValueOrDefault()) * 100, 2);
            if (hBusinessRept.RoomSalesNum == 0 || hBusinessRept.RoomSalesNum == null)
            {
                hBusinessRept.AveragePrice = decimal.Zero;
            }
            else
            {
                decimal tempAverageRevenue = new decimal();
                if (flag)
                {
                    var tempRevenueNoHourRoom = (hBusinessRept.RoomRevenue - hBusinessRept.HourRoomFee);
                    tempAverageRevenue = Convert.ToDecimal(
                        tempRevenueNoHourRoom / (decimal)hBusinessRept.RoomSalesNum);
                }
                else
                {
                    tempAverageRevenue = Convert.ToDecimal(
                       hBusinessRept.RoomRevenue / (decimal)hBusinessRept.RoomSalesNum);
                }
                
                hBusinessRept.AveragePrice = Math.Round(tempAverageRevenue, 2);
            }

            // Revenue per room again multiplies the occupancy fraction by the rounded average
            // price; 81.82 and 186.67 give 152.73.
            hBusinessRept.AverageRevenue =
                Math.Round(Convert.ToDecimal(((decimal)hBusinessRept.OccupancyOfSum / 100.00m) * hBusinessRept.AveragePrice), 2);
            #endregion
            return hBusinessRept;
        }

        //时间段
        public void ComputeByperiodItems(HSumBusinessReports hBusinessRept)
        {
            #region"赋值"
            // Period counterpart, run by RefsherPeriod and RefsherPeriodTime. It returns nothing,
            // because those callers already hold the object they passed in.
            hBusinessRept.RoomRevenue = hBusinessRept.ThSumBusiness.FullRoomFee + hBusinessRept.ThSumBusiness.HalfRoomFee + hBusinessRept.ThSumBusiness.DiscountRoomFee
                   + hBusinessRept.ThSumBusiness.ExtraRoomFee + hBusinessRept.ThSumBusiness.HourRoomFee;
            hBusinessRept.HourRoomFee = hBusinessRept.ThSumBusiness.HourRoomFee ?? 0;
            hBusinessRept.GuestRoomBar = hBusinessRept.ThSumBusiness.MinbarFee
               + hBusinessRept.ThSumBusiness.BathroomFee;

            hBusinessRept.FrontGathering = hBusinessRept.ThSumBusiness.StageCash
                + hBusinessRept.ThSumBusiness.StageCard
                + hBusinessRept.ThSumBusiness.StageCheque
                + hBusinessRept.ThSumBusiness.StageMemberCard
                + hBusinessRept.ThSumBusiness.StageLedge
                + hBusinessRept.ThSumBusiness.StageFree
                + hBusinessRept.ThSumBusiness.StageVoucher
                + hBusinessRept.ThSumBusiness.StageOthers
                 - hBusinessRept.ThSumBusiness.ThirdConsume
                 + hBusinessRept.ThSumBusiness.AliPay
                + hBusinessRept.ThSumBusiness.WeChatPay;

            hBusinessRept.Revenues = hBusinessRept.RoomRevenue
                + hBusinessRept.ThSumBusiness.MinbarFee
                + hBusinessRept.ThSumBusiness.BathroomFee
                + hBusinessRept.ThSumBusiness.CateringFee
                + hBusinessRept.ThSumBusiness.DamagesFee
                + hBusinessRept.ThSumBusiness.MeetingFee
                + hBusinessRept.ThSumBusiness.TelFee
                + hBusinessRept.ThSumBusiness.OthersFee
                + (hBusinessRept.ThSumBusiness.RichFee ?? 0);
            // Nulls again count as 0. The resulting GuestAccount is overwritten by the period
            // loaders straight after this method returns.
            hBusinessRept.GuestAccountCurr = ( hBusinessRept.FrontGathering ?? 0)- ( hBusinessRept.Revenues ?? 0);
            hBusinessRept.GuestAccount = hBusinessRept.GuestAccountCurr + (hBusinessRept.ThSumBusiness.StageOldBalance??0);
            hBusinessRept.MembershipValue = hBusinessRept.ThSumBusiness.MemberCash
                + hBusinessRept.ThSumBusiness.MemberCard
                + hBusinessRept.ThSumBusiness.MemberPresent
                + hBusinessRept.ThSumBusiness.MemberAli
                + hBusinessRept.ThSumBusiness.MemberWXin;
            hBusinessRept.MemberPrepaidConsumption = hBusinessRept.ThSumBusiness.StageMemberCard;
            hBusinessRept.UnitMediAdvances = hBusinessRept.ThSumBusiness.UnitMediCard
                + hBusinessRept.ThSumBusiness.UnitMediCash
                + hBusinessRept.ThSumBusiness.UnitMediCheque
                + hBusinessRept.ThSumBusiness.UnitMediAli
                + hBusinessRept.ThSumBusiness.UnitMediWXin;
            hBusinessRept.TurnReceivable = hBusinessRept.ThSumBusiness.TurnReceivablesUnit + hBusinessRept.ThSumBusiness.TurnReceivablesMedi;
            hBusinessRept.ReceivableRecovery = hBusinessRept.ThSumBusiness.ReceivableRecoveryCash
                + hBusinessRept.ThSumBusiness.ReceivableRecoveryCard
                + hBusinessRept.ThSumBusiness.ReceivableRecoveryCheque
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryWeChat ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryAli ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryZDY ?? 0)
                + (hBusinessRept.ThSumBusiness.ReceivableRecoveryAdvance ?? 0);
            hBusinessRept.RoomSalesNum = (float)(hBusinessRept.ThSumBusiness.PrivateRoomTotal + hBusinessRept.ThSumBusiness.TeamRoomTotal);
            hBusinessRept.OccupancyOfSum =
                hBusinessRept.ThSumBusiness.AllRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDecimal((decimal)hBusinessRept.RoomSalesNum.GetValueOrDefault()
                / hBusinessRept.ThSumBusiness.AllRoomTotal.GetValueOrDefault()) * 100, 2);
            hBusinessRept.OccupancyOfAvailable =
               hBusinessRept.ThSumBusiness.AvailableRoomTotal.GetValueOrDefault() == 0 ? 0 : (float)Math.Round(Convert.ToDecimal(
                   (decimal)hBusinessRept.RoomSalesNum.GetValueOrDefault() / hBusinessRept.ThSumBusiness.AvailableRoomTotal.GetValueOrDefault()) * 100, 2);

            // The guard precedes the decimal cast of RoomSalesNum, which would throw on null.
            if (hBusinessRept.RoomSalesNum == 0 || hBusinessRept.RoomSalesNum == null)
            {
                hBusinessRept.AveragePrice = decimal.Zero;
            }
            else
            {
                decimal tempAverageRevenue = new decimal();
                if (flag)
                {
                    var tempRevenueNoHourRoom = (hBusinessRept.RoomRevenue - hBusinessRept.HourRoomFee);
                    tempAverageRevenue = Convert.ToDecimal(
                        tempRevenueNoHourRoom / (decimal)hBusinessRept.RoomSalesNum);
                }
                else
                {
                    tempAverageRevenue = Convert.ToDecimal(
                        hBusinessRept.RoomRevenue / (decimal)hBusinessRept.RoomSalesNum);
                }
                
                hBusinessRept.AveragePrice = Math.Round(tempAverageRevenue, 2);
            }
            hBusinessRept.AverageRevenue =
                Math.Round(Convert.ToDecimal(((decimal)hBusinessRept.OccupancyOfSum / 100.00m) * hBusinessRept.AveragePrice), 2);
            #endregion
        }

        #endregion

        #region "私有方法"
        /// <summary>
        /// Results of the load methods. Each property is replaced only by its own load call and
        /// otherwise keeps its last value, so callers must run the load before reading.
        /// </summary>
        public HBusinessReports HBusinessReportsLastYearByday { get; set; }
        public HSumBusinessReports HBusinessReportsLastYearByMonth { get; set; }
        /// <summary>
        /// Filled by Refsher(year) in month order; the number in each name is the calendar month.
        /// </summary>
        public HSumBusinessReports HBusinessReports1Month { get; set; }
        public HSumBusinessReports HBusinessReports2Month { get; set; }
        public HSumBusinessReports HBusinessReports3Month { get; set; }
        public HSumBusinessReports HBusinessReports4Month { get; set; }
        public HSumBusinessReports HBusinessReports5Month { get; set; }
        public HSumBusinessReports HBusinessReports6Month { get; set; }
        public HSumBusinessReports HBusinessReports7Month { get; set; }
        public HSumBusinessReports HBusinessReports8Month { get; set; }
        public HSumBusinessReports HBusinessReports9Month { get; set; }
        public HSumBusinessReports HBusinessReports10Month { get; set; }
        public HSumBusinessReports HBusinessReports11Month { get; set; }
        public HSumBusinessReports HBusinessReports12Month { get; set; }
        /// <summary>
        /// Whole previous calendar year, loaded while month 1 of Refsher(year) is processed.
        /// </summary>
        public HSumBusinessReports HBusinessReportsLastYearByYear { get; set; }
        /// <summary>
        /// Set by both RefsherPeriod and RefsherPeriodTime, so it holds whichever ran last.
        /// </summary>
        public HSumBusinessReports HBusinessReportPeriod { get; set; }
        public HSumBusinessReports HBusinessReportPeriodLastYear { get; set; }

        /// <summary>
        /// Always returns two times: the start of the earliest business day and the end of the
        /// latest one found between the two dates, with the time of day dropped from both bounds.
        /// With no records in range it uses yesterday's record, and with none there either it
        /// returns the current time twice. Every record used must carry both times, since .Value
        /// throws on null.
        /// </summary>
        internal List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate)
        {
            #region"报表的营业日数据"
            List<DateTime> lstResult = new List<DateTime>();
            // Sorting newest first makes First() the latest business day and Last() the earliest.
            var lst = ServiceConnect.HotelConnect.SearchHBusiness(new MELREVIO.Server.Models.Hotel.THBusiness()
            {
                BusinessStartDatetime = startDate.Date,
                BusinessEndDatetime = endDate.Date,
                HotelCode = CommonEnums.ReportHotelCode
            }).OrderByDescending(cc => cc.TuBusiness.BusinessDate).ToList();
            if (lst.Count > 0)
            {
                lstResult.Add(lst.Last().TuBusiness.BusinessStartDatetime.Value);
                lstResult.Add(lst.First().TuBusiness.BusinessEndDatetime.Value);
            }
            else
            {
               // Yesterday is taken from the local clock at call time, not from the requested
               // range.
               var result= ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness()
                {
                    BusinessDate = DateTime.Now.AddDays(-1).Date,
                    HotelCode = CommonEnums.ReportHotelCode
                });
               if (result.Count>0)
               {
                   lstResult.Add(result.First().TuBusiness.BusinessStartDatetime.Value);
                   lstResult.Add(result.First().TuBusiness.BusinessEndDatetime.Value);
               }
               else
               {
                   lstResult.Add(DateTime.Now);
                   lstResult.Add(DateTime.Now);
               }

            }
            return lstResult;
            #endregion
        }
        /// <summary>
        /// Copies a computed monthly summary into a report row. It sets the query date and the
        /// business-day bounds, then maps each total and raw field. A null u_th leaves u_new
        /// untouched. Null nullable values passed to Convert.ToDecimal, ToSingle or ToInt32 arrive
        /// as 0.
        /// </summary>
        internal void GetCurrentMonthData(HSumBusinessReports u_th, BusinessByRptModels u_new, string selectYear, string selectMonth)
        {
            #region"赋值"
            if (u_th == null)
            {
                return;
            }
            int SplitDay = 0;
            // DZR holds the reconciliation-day constant. A missing constant, an empty value,
            // unparsable text or a day outside 20 to 28 all leave SplitDay at 0, so the month
            // starts on the 1st. A failed TryParse also writes 0.
            if (DZR != null)
            {
                string splitValue = DZR.FirstValue;
                if (!string.IsNullOrEmpty(splitValue))
                {
                    int.TryParse(splitValue, out SplitDay);
                    if (SplitDay < 20 || SplitDay > 28)
                    {
                        SplitDay = 0;
                    }
                }
            }

            // Uses the same start rule as Refsher: year 2024, month 3, day 25 gives 2024-02-26.
            if (SplitDay > 0)
            {
                u_new.QueryDate = Convert.ToDateTime(selectYear + "-" + selectMonth + "-" + SplitDay);
                u_new.QueryDate = u_new.QueryDate.AddDays(1).AddMonths(-1);
            }
            else
            {
                u_new.QueryDate = Convert.ToDateTime(selectYear + "-" + selectMonth + "-01"); ;
            }

            // The end passed is the last day of that window, for example 2024-03-25. StartTime and
            // EndTime come from actual business-day records, so they can differ from these
            // calendar bounds.
            var lst = GetBeginAndEndBusinessDate(u_new.QueryDate, u_new.QueryDate.AddMonths(1).AddDays(-1));
            u_new.StartTime = lst[0];
            u_new.EndTime = lst[1];

            // BusinissHandin receives the computed Revenues and RoomRecharge the full RoomRevenue,
            // hourly fees included. RoomChargeIncome further down is the room figure that follows
            // flag.
            u_new.BusinissHandin = Convert.ToDecimal(u_th.Revenues);
            u_new.RoomRecharge = Convert.ToDecimal(u_th.RoomRevenue);
            u_new.RoomAllRecharge = Convert.ToDecimal(u_th.ThSumBusiness.FullRoomFee);
            u_new.RoomHalfRecharge = Convert.ToDecimal(u_th.ThSumBusiness.HalfRoomFee);
            u_new.HourRoom = Convert.ToDecimal(u_th.ThSumBusiness.HourRoomFee);
            u_new.RentDiscount = Convert.ToDecimal(u_th.ThSumBusiness.DiscountRoomFee);
            u_new.ExtraBedFee = Convert.ToDecimal(u_th.ThSumBusiness.ExtraRoomFee);
            u_new.RoomBar = Convert.ToDecimal(u_th.GuestRoomBar);
            u_new.MiniBar = Convert.ToDecimal(u_th.ThSumBusiness.MinbarFee);
            u_new.cateringBar = Convert.ToDecimal(u_th.ThSumBusiness.CateringFee);   //餐饮消费
            u_new.BathroomItem = Convert.ToDecimal(u_th.ThSumBusiness.BathroomFee);
            u_new.Compensation = Convert.ToDecimal(u_th.ThSumBusiness.DamagesFee);
            u_new.Meeting = Convert.ToDecimal(u_th.ThSumBusiness.MeetingFee);
            u_new.Phone = Convert.ToDecimal(u_th.ThSumBusiness.TelFee);
            u_new.Othera = Convert.ToDecimal(u_th.ThSumBusiness.OthersFee);

            // The names cross here: u_new.GuestAccount receives FrontGathering, while the
            // summary's GuestAccount balance goes to ReceptionBanlance below.
            u_new.GuestAccount = Convert.ToDecimal(u_th.FrontGathering);
            u_new.Cash = Convert.ToDecimal(u_th.ThSumBusiness.StageCash);
            u_new.BankCard = Convert.ToDecimal(u_th.ThSumBusiness.StageCard);
            u_new.Check = Convert.ToDecimal(u_th.ThSumBusiness.StageCheque);
            u_new.MemberCard = Convert.ToDecimal(u_th.ThSumBusiness.StageMemberCard);
            u_new.Bill = Convert.ToDecimal(u_th.ThSumBusiness.StageLedge);
            u_new.FreeOrder = Convert.ToDecimal(u_th.ThSumBusiness.StageFree);
            u_new.Voucher = Convert.ToDecimal(u_th.ThSumBusiness.StageVoucher);
            u_new.Otherb = Convert.ToDecimal(u_th.ThSumBusiness.StageOthers);

            u_new.ThirdPartyCollection = Convert.ToDecimal(u_th.ThSumBusiness.ThirdConsume);
            // After Refsher clears GuestAccount and StageOldBalance, these two become 0, while
            // CurrentPeriod still carries the computed period balance.
            u_new.ReceptionBanlance = Convert.ToDecimal(u_th.GuestAccount);
            u_new.CurrentPeriod = Convert.ToDecimal(u_th.GuestAccountCurr);
            u_new.OldBanlance = Convert.ToDecimal(u_th.ThSumBusiness.StageOldBalance);
            // Fixed at 0; no source field is mapped to it.
            u_new.Finance = Convert.ToDecimal(0);    //经理签单

            u_new.MemberValue = Convert.ToDecimal(u_th.MembershipValue);
            u_new.CashValue = Convert.ToDecimal(u_th.ThSumBusiness.MemberCash);
            u_new.SwipeValue = Convert.ToDecimal(u_th.ThSumBusiness.MemberCard);
            u_new.GivingValue = Convert.ToDecimal(u_th.ThSumBusiness.MemberPresent);
            u_new.AliValue = Convert.ToDecimal(u_th.ThSumBusiness.MemberAli);
            u_new.WXinValue = Convert.ToDecimal(u_th.ThSumBusiness.MemberWXin);
            u_new.QTValue = Convert.ToDecimal(u_th.ThSumBusiness.MemberOthers);
            u_new.MemberSavingComsumption = Convert.ToDecimal(u_th.MemberPrepaidConsumption);

            u_new.MemberCardNum = Convert.ToInt32(u_th.ThSumBusiness.MemberCount);

            u_new.UnitAdvanceRecption = Convert.ToDecimal(u_th.UnitMediAdvances);
            u_new.UCash = Convert.ToDecimal(u_th.ThSumBusiness.UnitMediCash);
            u_new.UBankCard = Convert.ToDecimal(u_th.ThSumBusiness.UnitMediCard);
            u_new.UCheck = Convert.ToDecimal(u_th.ThSumBusiness.UnitMediCheque);
            u_new.UAli = Convert.ToDecimal(u_th.ThSumBusiness.UnitMediAli);
            u_new.UWXin = Convert.ToDecimal(u_th.ThSumBusiness.UnitMediWXin);
            u_new.TransferReceivable = Convert.ToDecimal(u_th.TurnReceivable);
            u_new.UnitBill = Convert.ToDecimal(u_th.ThSumBusiness.TurnReceivablesUnit);
            u_new.AgencyBill = Convert.ToDecimal(u_th.ThSumBusiness.TurnReceivablesMedi);
            u_new.ReceivableBack = Convert.ToDecimal(u_th.ReceivableRecovery);
            u_new.RCarsh = Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryCash);
            u_new.RBankCard = Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryCard);
            // RCheck folds the WeChat, Ali, ZDY and Advance recoveries into the cheque figure.
            // RCarsh + RBankCard + RCheck therefore equals ReceivableBack whenever no term is
            // null.
            u_new.RCheck = Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryCheque) + Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryWeChat ?? 0) + Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryAli ?? 0) + Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryZDY ?? 0)
               + Convert.ToDecimal(u_th.ThSumBusiness.ReceivableRecoveryAdvance ?? 0);

            // Fixed at 0; no source field is mapped to it.
            u_new.RoomSalesStatistic = 0;
            u_new.TotalRoom = Convert.ToSingle(u_th.ThSumBusiness.AllRoomTotal);
            u_new.RepairRoom = Convert.ToSingle(u_th.ThSumBusiness.RepairRoomTotal);
            u_new.ForSaleRoom = Convert.ToSingle(u_th.ThSumBusiness.AvailableRoomTotal);
            u_new.SoldRoom = Convert.ToSingle(u_th.RoomSalesNum);
            u_new.FITRoom = Convert.ToSingle(u_th.ThSumBusiness.PrivateRoomTotal);
            u_new.TeamRoom = Convert.ToSingle(u_th.ThSumBusiness.TeamRoomTotal);
            u_new.TRentRate = Convert.ToSingle(u_th.OccupancyOfSum);
            u_new.ARentRate = Convert.ToSingle(u_th.OccupancyOfAvailable);
            // With flag set, hourly fees are removed, matching how AveragePrice was computed: 9000
            // − 600 gives 8400.
            u_new.RoomChargeIncome = Convert.ToDecimal(flag ? u_th.RoomRevenue - u_th.HourRoomFee : u_th.RoomRevenue); //总房费计算方法有更改 去掉小时房
            u_new.AveRoomCharge = Convert.ToDecimal(u_th.AveragePrice);
            u_new.AverageYield = Convert.ToDecimal(u_th.AverageRevenue);
            u_new.AgencyCommission = Convert.ToDecimal(u_th.ThSumBusiness.Commission);
            u_new.AliPay = Convert.ToDecimal(u_th.ThSumBusiness.AliPay);
            u_new.WeChatPay = Convert.ToDecimal(u_th.ThSumBusiness.WeChatPay);
            #endregion
        }
        #endregion
        #endregion"数据载入和分类"

        #region"特别参数"
        /// <summary>
        /// Read from the hotel service once, when the class is first used, and kept for the life of
        /// the process. ComputeByMonthItems can read it because it is static. DZR below is fetched
        /// the same way: the first C_DZR constant for the report hotel, or null when none exists. A
        /// failure in either call surfaces as a TypeInitializationException on first use of the
        /// class.
        /// </summary>
        private static bool flag = ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD");
        //对账日
        public static readonly THSysConstant DZR = ServiceConnect.
              HotelConnect.SearchHSysConstant(
              new MELREVIO.Server.Models.Hotel.THSysConstant()
              {
                  Code = "C_DZR",
                  HotelCode = CommonEnums.ReportHotelCode
              }).FirstOrDefault();
        #endregion
    }
}
