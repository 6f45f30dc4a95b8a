/*
 * Fetches drill-down report rows from the hotel service for one hotel and a consume-time range.
 * Most methods split a comma-separated business-type string and make one service call per type,
 * appending each result to a single list in the order the types were given. Where isLink is 1, the
 * requested dates are first replaced by the start of the earliest and the end of the latest
 * business day that GetBeginAndEndBusinessDate finds. The two room-night methods read the
 * customized config flag ReportDataByZD on each call. No state is kept between calls, since each
 * call builds its own search object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Collections.ObjectModel;
using Model.HotelModels;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Client.Services;
using CustomerManagement.Bussiness;
using MELREVIO.Server.NewModel.Account;


namespace Reports.ReportCommon
{
    public class ChildrenMethod
    {
        /// <summary>
        /// Makes one SearchBusinessChildrenRpt call per type and reuses a single THAccounts,
        /// overwriting its BusinessType on each pass; each result is copied with ToList before the
        /// next pass. Duplicate rows are not removed. A null BusinessTypes throws. An empty string
        /// still makes one call, because Split yields one empty element. For example,
        /// "YW-JS-GZ-DW,YW-JS-GZ-ZJ" gives two calls and one combined list.
        /// </summary>
        public static List<Accounts> GetBusinessChildrenRptResult(string BusinessTypes, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode)
        {
            List<Accounts> Accountslist = new List<Accounts>();
            THAccounts search = new THAccounts();
            search.ConsumeTime = ConsumeTime;
            search.ConsumeTime2 = ConsumeTime2;
            search.HotelCode = HotelCode;
            search.BusinessType = "";
            foreach (var type in BusinessTypes.Split(','))
            {
                search.BusinessType = type;
                Accountslist.AddRange(ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(search).ToList());
            }
            foreach (var item in Accountslist)
            {
                //回显BusinessName
                if (item.BusinessType.Contains("YW-SR-XF"))
                {
                    item.BusinessName = item.BusinessDetail;
                }
                else if (item.BusinessType.Contains("YW-JS-GZ-DW") || item.BusinessType.Contains("YW-JS-GZ-ZJ"))
                {
                    item.BusinessName = item.BusinessDetail;
                }
            }
            return Accountslist;
        }

        /// <summary>
        /// 商品类型按大小类取数
        /// </summary>
        /// <param name="BusinessTypes"></param>
        /// <param name="ConsumeTime"></param>
        /// <param name="ConsumeTime2"></param>
        /// <param name="HotelCode"></param>
        /// <returns></returns>
        public static List<Accounts> GetLinkBusinessChildrenRptResult(string BusinessTypes, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode)
        {
            // Runs the same per-type loop as GetBusinessChildrenRptResult, but returns the rows as
            // the service gave them, with no BusinessName replacement.
            List<Accounts> Accountslist = new List<Accounts>();
            THAccounts search = new THAccounts();
            search.ConsumeTime = ConsumeTime;
            search.ConsumeTime2 = ConsumeTime2;
            search.HotelCode = HotelCode;
            search.BusinessType = "";
            foreach (var type in BusinessTypes.Split(','))
            {
                search.BusinessType = type;
                Accountslist.AddRange(ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(search).ToList());
            }

            return Accountslist;
        }

        /// <summary>
        /// 挂账类型查找
        /// </summary>
        /// <param name="BusinessTypes">1：单位挂账 2：中介挂账</param>
        /// <param name="ConsumeTime"></param>
        /// <param name="ConsumeTime2"></param>
        /// <param name="HotelCode"></param>
        /// <returns></returns>
        public static List<AClearingModel> GetBusinessUnitChildrenRpt(string BusinessTypes, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode, short isLink = 0)
        {
            // When isLink is 1, both dates must have values, because .Value on a null DateTime?
            // throws InvalidOperationException. Any other isLink value passes the dates through
            // unchanged, nulls included.
            if (isLink == 1)
            {
                List<DateTime> list = GetBeginAndEndBusinessDate(ConsumeTime.Value, ConsumeTime2.Value, HotelCode);
                ConsumeTime = list[0];
                ConsumeTime2 = list[1];
            }
            List<AClearingModel> Accountslist = new List<AClearingModel>();
            // The keys are the service's query parameter names. BusinessType starts empty and is
            // overwritten for each split type, while HotelCode, the two times and BusinessSource
            // stay the same across all calls.
            Hashtable table = new Hashtable();
            table.Add("HotelCode", HotelCode);
            table.Add("StartCreateTime", ConsumeTime);
            table.Add("EndCreateTime", ConsumeTime2);
            table.Add("BusinessType", "");
            table.Add("BusinessSource", 1);//增加入账类型条件
            foreach (var type in BusinessTypes.Split(','))
            {
                table["BusinessType"] = type;
                // Only the List of the returned page is kept, and null is passed as the second
                // argument on every call.
                Accountslist.AddRange(ServiceConnect.HotelConnect.QueryHUnitAccountPage(table, null).List.ToList());
            }
            return Accountslist;
        }

        /// <summary>
        /// 预授权,中介挂账差异比对
        /// </summary>
        /// <param name="BusinessTypes"></param>
        /// <param name="ConsumeTime"></param>
        /// <param name="ConsumeTime2"></param>
        /// <param name="HotelCode"></param>
        /// <param name="isLink"></param>
        /// <returns></returns>
        public static List<CommChildReport> GetBusinessUnitYSKChildrenRpt(string BusinessTypes, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode, short isLink = 0)
        {
            // The same isLink rule applies as in GetBusinessUnitChildrenRpt, so both dates are
            // required when it is 1.
            if (isLink == 1)
            {
                List<DateTime> list = GetBeginAndEndBusinessDate(ConsumeTime.Value, ConsumeTime2.Value, HotelCode);
                ConsumeTime = list[0];
                ConsumeTime2 = list[1];
            }
            List<CommChildReport> Accountslist = new List<CommChildReport>();
            Hashtable table = new Hashtable();
            table.Add("HotelCode", HotelCode);
            table.Add("BusinessType", "");
            table.Add("StartCreateTime", ConsumeTime);
            table.Add("EndCreateTime", ConsumeTime2);
            table.Add("BusinessSource", 1);//增加入账类型条件
            foreach (var type in BusinessTypes.Split(','))
            {
                table["BusinessType"] = type;
                Accountslist.AddRange(ServiceConnect.HotelConnect.SelectTHUnitAndMediYSKAcc(table));
            }
            return Accountslist;
        }

        /// <summary>
        /// 争对房费的流量查找
        /// </summary>
        /// <param name="BusinessType">2:房费</param>
        /// <param name="ConsumeTime"></param>
        /// <param name="ConsumeTime2"></param>
        /// <param name="HotelCode"></param>
        /// <returns></returns>
        public static List<CommChildReport> GetBusinessRoomNightChildrenRpt(string BusinessType, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode)
        {
            // When the flag is true the method calls SelectBusrptRoomNightChildZDRpt, otherwise
            // SelectBusrptRoomNightChildRpt. This method takes a single type and has no isLink
            // step.
            bool isZDRpt = ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD");
            List<CommChildReport> Accountslist = new List<CommChildReport>();
            Hashtable table = new Hashtable();
            table.Add("HotelCode", HotelCode);
            table.Add("StartCreateTime", ConsumeTime);
            table.Add("EndCreateTime", ConsumeTime2);
            table.Add("BusinessType", "");
            // Only "2" is forwarded. Any other value, such as "1" or null, leaves BusinessType as
            // the empty string.
            if (BusinessType == "2")
            {
                table["BusinessType"] = "2";
            }
            if (isZDRpt)
            {
                Accountslist = ServiceConnect.HotelConnect.SelectBusrptRoomNightChildZDRpt(table).ToList();
            }
            else
            {
                Accountslist = ServiceConnect.HotelConnect.SelectBusrptRoomNightChildRpt(table).ToList();
            }
            return Accountslist;
        }

        /// <summary>
        /// Passes the filter straight to SelectMediSkChildrenRpt, with no date change and no type
        /// splitting.
        /// </summary>
        public static List<THUnitAccount> GetMediSkChildrenRpt(THUnitAccount unitacc)
        {
            return ServiceConnect.HotelConnect.SelectMediSkChildrenRpt(unitacc);
        }

        #region 20170824 业务流水优化需求
        /// <summary>
        /// 根据业务类型获取账务信息
        /// </summary>
        /// <param name="BusinessTypes"></param>
        /// <param name="ConsumeTime"></param>
        /// <param name="ConsumeTime2"></param>
        /// <param name="HotelCode"></param>
        /// <returns></returns>
        public static List<BusinessModelToRpt> GetNewBusinessChildrenRptResult(string BusinessTypes, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode, short isLink = 0)
        {
            // Runs the same split-and-append loop as GetBusinessChildrenRptResult, but through
            // SearchNewBusinessChildrenRpt, after the isLink date step and with no BusinessName
            // replacement.
            if (isLink == 1)
            {
                List<DateTime> list = GetBeginAndEndBusinessDate(ConsumeTime.Value, ConsumeTime2.Value, HotelCode);
                ConsumeTime = list[0];
                ConsumeTime2 = list[1];
            }
            List<BusinessModelToRpt> Accountslist = new List<BusinessModelToRpt>();
            THAccounts search = new THAccounts();
            search.ConsumeTime = ConsumeTime;
            search.ConsumeTime2 = ConsumeTime2;
            search.HotelCode = HotelCode;
            search.BusinessType = "";
            foreach (var type in BusinessTypes.Split(','))
            {
                search.BusinessType = type;
                Accountslist.AddRange(ServiceConnect.HotelConnect.SearchNewBusinessChildrenRpt(search).ToList());
            }

            return Accountslist;
        }

        /// <summary>
        /// 争对房费的流量查找
        /// </summary>
        /// <param name="BusinessType">2:房费</param>
        /// <param name="ConsumeTime"></param>
        /// <param name="ConsumeTime2"></param>
        /// <param name="HotelCode"></param>
        /// <returns></returns>
        public static List<BusinessModelToRpt> GetNewBusinessRoomNightChildrenRpt(string BusinessType, DateTime? ConsumeTime, DateTime? ConsumeTime2, String HotelCode, short isLink = 0)
        {
            // The flag is read before any date change and is sent inverted as IsAddZDF, so
            // IsAddZDF is false when ReportDataByZD is on. BusinessType goes through as given,
            // unlike the "2"-only filter in GetBusinessRoomNightChildrenRpt.
            bool isZDRpt = ServiceConnect.HotelConnect.ChkCustomizedConfig("ReportDataByZD");
            if (isLink == 1)
            {
                List<DateTime> dates = GetBeginAndEndBusinessDate(ConsumeTime.Value, ConsumeTime2.Value, HotelCode);
                ConsumeTime = dates[0];
                ConsumeTime2 = dates[1];
            }
            List<BusinessModelToRpt> Accountslist = new List<BusinessModelToRpt>();
            return ServiceConnect.HotelConnect.SelectBusrptNewRoomNightChildRpt(new Hashtable { { "HotelCode", HotelCode }, { "StartCreateTime", ConsumeTime }, { "EndCreateTime", ConsumeTime2 }, { "BusinessType", BusinessType }, { "IsAddZDF", !isZDRpt } }).ToList();
        }
        #endregion

        /// <summary>
        /// 链接业务流水中按挂账切分业务的时间
        /// </summary>
        /// <param name="startDate"></param>
        ///  <param name="endDate"></param>
        ///  <param name="hotel_code"></param> 
        // <returns></returns>
        public static List<DateTime> GetBeginAndEndBusinessDate(DateTime startDate, DateTime endDate, String hotel_code)
        {
            try
            {
                // Always returns two values, start then end. Sorting the found days by
                // BusinessDate descending puts the latest day first and the earliest day last. For
                // example, if days 1 to 3 are found, the result is day 1's BusinessStartDatetime
                // and day 3's BusinessEndDatetime, so the times of day come from the records, not
                // from the arguments.
                List<DateTime> list = new List<DateTime>();
                var data = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness()
                {
                    BusinessStartDatetime = startDate.Date,
                    BusinessEndDatetime = endDate.Date,
                    HotelCode = hotel_code
                });
                // Each record must have a TuBusiness, and the start and end times it reads must
                // have values, or .Value throws.
                List<HBusinessReports> businessReports = data.OrderByDescending(cc => cc.TuBusiness.BusinessDate).ToList();
                if (businessReports.Count > 0)
                {
                    list.Add(businessReports.Last().TuBusiness.BusinessStartDatetime.Value);
                    list.Add(businessReports.First().TuBusiness.BusinessEndDatetime.Value);

                }
                else
                {
                    // When the range holds no business day, the day before DateTime.Now is looked
                    // up instead, whatever range was asked for, and that day's start and end are
                    // returned.
                    THBusiness tHBusiness = new THBusiness();
                    tHBusiness.BusinessDate = DateTime.Now.AddDays(-1).Date;
                    tHBusiness.HotelCode = hotel_code;
                    ObservableCollection<HBusinessReports> BusinessReports = ServiceConnect.HotelConnect.SearchHBusiness(tHBusiness);
                    if (BusinessReports.Count > 0)
                    {
                        list.Add(BusinessReports.First().TuBusiness.BusinessStartDatetime.Value);
                        list.Add(BusinessReports.First().TuBusiness.BusinessEndDatetime.Value);
                    }
                    else
                    {
                        // If no record is found at all, both values are DateTime.Now read twice,
                        // so the range is empty or only a few ticks long.
                        list.Add(DateTime.Now);
                        list.Add(DateTime.Now);
                    }
                }
                return list;
            }
            catch (Exception)
            {
                // Rethrows the same exception with its stack trace intact, and adds no handling.
                throw;
            }

        }
    }
}
