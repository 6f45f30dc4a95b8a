/*
 * Hosts fake business, hotel, constant and unit-account services on one port. The business report
 * computation and the drill-down fetch run against them. Each LocalHost clears the static lists of
 * received queries and tables, so a test sees only its own calls, in order. The fake returns fixed
 * amounts for a 2024 day and zero sales for any other day, one fixed sum for every period, and an
 * empty constant list. It also turns on ReportDataByZD. Tests assert both the dates sent and the
 * figures derived from these amounts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using Reports.ReportCommon;
using Xunit;

// 各测试共用同一端口的宿主与静态的查询记录，按顺序运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Reports.Tests
{
    /// <summary>按 App.config 的客户端地址在 127.0.0.1:18853 开宿主，ReportsHost 承担四个契约</summary>
    internal sealed class LocalHost : TestShared.LocalHostBase
    {
        public LocalHost() : base(typeof(ReportsHost), 18853,
            (typeof(IBusinessHost), "IHBusinessService"),
            (typeof(IHotelHost), "IHotelService"),
            (typeof(ISysConstantHost), "ISysConstantService"),
            (typeof(IUnitAccountHost), "IHUnitAccountService"))
        {
            // The lists are static while the host is rebuilt for each test; clearing them here
            // keeps indexes such as Queries[1] pointing at this test's calls.
            ReportsHost.Queries.Clear();
            ReportsHost.Tables.Clear();
        }
    }

    /// <summary>本机宿主上的 IHBusinessService，只实现按日取营业数据与按时段汇总</summary>
    [ServiceContract(Name = "IHBusinessService")]
    public interface IBusinessHost
    {
        [OperationContract]
        List<THBusiness> QueryBusinessForAllHotel(THBusiness hBusiness);

        [OperationContract]
        THSumBusiness QuerySumBusiness(THBusiness hBusiness);
    }

    /// <summary>本机宿主上的 IHotelService，只实现客户化配置（ReportDataByZD：客房收入不含钟点房）</summary>
    [ServiceContract(Name = "IHotelService")]
    public interface IHotelHost
    {
        [OperationContract]
        string GetCustomizedConfig(string CustomNode);
    }

    /// <summary>本机宿主上的 ISysConstantService，只实现系统常量查询（对账日）</summary>
    [ServiceContract(Name = "ISysConstantService")]
    public interface ISysConstantHost
    {
        [OperationContract]
        List<THSysConstant> SearchHSysConstants(THSysConstant hSys);
    }

    /// <summary>本机宿主上的 IHUnitAccountService，只实现单位、中介预收款子报表</summary>
    [ServiceContract(Name = "IHUnitAccountService")]
    public interface IUnitAccountHost
    {
        [OperationContract]
        List<CommChildReport> SelectTHUnitAndMediYSKAcc(Hashtable table);
    }

    /// <summary>四个契约开在同一宿主上，记下收到的查询条件</summary>
    public class ReportsHost : IBusinessHost, IHotelHost, ISysConstantHost, IUnitAccountHost
    {
        public static readonly List<THBusiness> Queries = new List<THBusiness>();
        public static readonly List<Hashtable> Tables = new List<Hashtable>();

        /// <summary>所有金额为 0 的营业数据，再按需改几项</summary>
        public static T Zeroed<T>() where T : new()
        {
            var row = new T();
            // Only writable decimal? properties are zeroed; properties of any other type stay as
            // the constructor left them.
            foreach (var p in typeof(T).GetProperties().Where(x => x.PropertyType == typeof(decimal?) && x.CanWrite))
            {
                p.SetValue(row, (decimal?)0m);
            }
            return row;
        }

        public List<THBusiness> QueryBusinessForAllHotel(THBusiness hBusiness)
        {
            Queries.Add(hBusiness);
            var row = Zeroed<THBusiness>();
            // The 2024 query gets the full day; the last-year query, with its earlier year, falls
            // to the else branch.
            if (hBusiness.BusinessDate.Value.Year == 2024)
            {
                // 房费 9000（其中钟点房 500），客房吧 250，餐饮 300；收款 10100，代收第三方 500；上日结余 1000；售房 45 间
                row.FullRoomFee = 8000m; row.HalfRoomFee = 400m; row.ExtraRoomFee = 100m; row.HourRoomFee = 500m;
                row.MinbarFee = 200m; row.BathroomFee = 50m; row.CateringFee = 300m;
                row.StageCash = 6000m; row.StageCard = 4000m; row.AliPay = 100m; row.ThirdConsume = 500m;
                row.StageOldBalance = 1000m;
                row.PrivateRoomTotal = 40; row.TeamRoomTotal = 5; row.AllRoomTotal = 60; row.AvailableRoomTotal = 50;
            }
            else
            {
                // 去年同日：一间未售
                row.PrivateRoomTotal = 0; row.TeamRoomTotal = 0; row.AllRoomTotal = 60; row.AvailableRoomTotal = 0;
            }
            return new List<THBusiness> { row };
        }

        public THSumBusiness QuerySumBusiness(THBusiness hBusiness)
        {
            Queries.Add(hBusiness);
            // The same sum answers both the chosen period and last year's, which is why last
            // year's month also shows 27000 room revenue.
            var sum = Zeroed<THSumBusiness>();
            sum.FullRoomFee = 27000m; sum.StageOldBalance = 800m;
            // 应收回款：现金 300，预付款 200
            sum.ReceivableRecoveryCash = 300m; sum.ReceivableRecoveryAdvance = 200m;
            sum.PrivateRoomTotal = 1300; sum.TeamRoomTotal = 50; sum.AllRoomTotal = 1860; sum.AvailableRoomTotal = 1800;
            return sum;
        }

        public string GetCustomizedConfig(string CustomNode)
        {
            // Any other configuration node gets null.
            return CustomNode == "ReportDataByZD" ? "1" : null;
        }

        public List<THSysConstant> SearchHSysConstants(THSysConstant hSys)
        {
            // No constants are returned; the month test passes its split day of 25 as an argument
            // instead.
            return new List<THSysConstant>();
        }

        public List<CommChildReport> SelectTHUnitAndMediYSKAcc(Hashtable table)
        {
            Tables.Add(table);
            // Echoes the requested business type, so the order of returned rows shows the order of
            // the calls.
            return new List<CommChildReport> { new CommChildReport { BusinessType = (string)table["BusinessType"] } };
        }
    }

    /// <summary>营业报表的计算（BusinessByCompute）与下钻子报表的取数（ChildrenMethod）</summary>
    public class BusinessReportTests
    {
        [Fact]
        public void QueryDays_ComputesTheDayAndTheSameDayLastYear()
        {
            using (new LocalHost())
            {
                var compute = new BusinessByCompute();
                // 营业日报：所选时刻去掉时分，去年同日（闰日取 2 月 28 日）
                var day = compute.QueryDays("日报", new DateTime(2024, 2, 29, 15, 30, 0));

                // Query 0 is the chosen day with its time dropped, and query 1 is last year's day.
                Assert.Equal(new[] { new DateTime(2024, 2, 29), new DateTime(2023, 2, 28) },
                    ReportsHost.Queries.Select(q => q.BusinessDate.Value).ToArray());
                // RoomRevenue 9000 = 8000 + 400 + 100 + 500 hour rooms; Revenues 9550 = 9000 +
                // room bar 250 + catering 300.
                Assert.Equal(9000m, day.RoomRevenue);
                Assert.Equal(250m, day.GuestRoomBar);
                Assert.Equal(9550m, day.Revenues);
                // 前台收款扣去第三方代收
                Assert.Equal(9600m, day.FrontGathering);
                Assert.Equal(50m, day.GuestAccountCurr);
                // GuestAccount 1050 is the prior balance 1000 plus the day's 50.
                Assert.Equal(1050m, day.GuestAccount);
                // 45 rooms sold (40 private + 5 team): 45 / 60 = 75% of all rooms, 45 / 50 = 90%
                // of available rooms.
                Assert.Equal(75f, day.OccupancyOfSum);
                Assert.Equal(90f, day.OccupancyOfAvailable);
                // ReportDataByZD 开着：均价不含钟点房，(9000 - 500) / 45
                Assert.Equal(188.89m, day.AveragePrice);
                // AverageRevenue is 8500 / 60 rooms = 141.666…, rounded to 141.67.
                Assert.Equal(141.67m, day.AverageRevenue);

                // 去年同日一间未售：均价、出租率为 0，不除以零
                Assert.Equal(0m, compute.HBusinessReportsLastYearByday.AveragePrice);
                Assert.Equal(0f, compute.HBusinessReportsLastYearByday.OccupancyOfAvailable);
            }
        }

        [Fact]
        public void QueryBusiness_MonthWithSplitDay_SumsTheShiftedWindowWithoutBalances()
        {
            using (new LocalHost())
            {
                var compute = new BusinessByCompute();
                // 对账日 25：3 月报取 2 月 26 日至 3 月 25 日，去年同期同样
                var month = compute.QueryBusiness("月报", "2024", "3", 25);

                // There are two sum queries, the period first and last year's second, each
                // contributing its start and end dates.
                Assert.Equal(new[]
                {
                    new DateTime(2024, 2, 26), new DateTime(2024, 3, 25),
                    new DateTime(2023, 2, 26), new DateTime(2023, 3, 25)
                }, ReportsHost.Queries.SelectMany(q => new[] { q.BusinessStartDatetime.Value, q.BusinessEndDatetime.Value }).ToArray());
                Assert.Equal(27000m, month.RoomRevenue);
                // 1300 + 50 = 1350 rooms sold of 1860 gives 72.58%; the price is 27000 / 1350 =
                // 20.
                Assert.Equal(72.58f, month.OccupancyOfSum);
                Assert.Equal(20m, month.AveragePrice);
                // 月报不显示结余
                Assert.Null(month.GuestAccount);
                Assert.Null(month.ThSumBusiness.StageOldBalance);
                Assert.Null(compute.HBusinessReportsLastYearByMonth.GuestAccount);
                Assert.Equal(27000m, compute.HBusinessReportsLastYearByMonth.RoomRevenue);
            }
        }

        [Fact]
        public void QueryBusiness_Year_TakesLastYearToItsLastDayAndAdvanceRecovery()
        {
            using (new LocalHost())
            {
                var compute = new BusinessByCompute();
                compute.QueryBusiness("年报", "2024", null, 0);

                // 1 月之后取去年全年：2023-01-01 至 2023-12-31（止日含当天，不含 2024-01-01）
                Assert.Equal(new DateTime(2023, 1, 1), ReportsHost.Queries[1].BusinessStartDatetime);
                Assert.Equal(new DateTime(2023, 12, 31), ReportsHost.Queries[1].BusinessEndDatetime);
                // 年报的应收回款与月报一样含预付款：300 + 200
                Assert.Equal(500m, compute.HBusinessReports1Month.ReceivableRecovery);
            }
        }

        [Fact]
        public void UnitYskChildren_QueriesEachTypeInTurnAndJoinsTheRows()
        {
            using (new LocalHost())
            {
                var start = new DateTime(2024, 3, 1);
                var end = new DateTime(2024, 3, 2);
                // The types are comma-separated, and one service call is made for each, in list
                // order.
                var rows = ChildrenMethod.GetBusinessUnitYSKChildrenRpt("YW-JS-GZ-DW,YW-JS-GZ-ZJ", start, end, "H01");

                Assert.Equal(new[] { "YW-JS-GZ-DW", "YW-JS-GZ-ZJ" }, rows.Select(r => r.BusinessType).ToArray());
                // Every call carries the same hotel, time window and BusinessSource 1.
                Assert.All(ReportsHost.Tables, t =>
                {
                    Assert.Equal("H01", t["HotelCode"]);
                    Assert.Equal(start, t["StartCreateTime"]);
                    Assert.Equal(end, t["EndCreateTime"]);
                    Assert.Equal(1, t["BusinessSource"]);
                });
            }
        }
    }
}
