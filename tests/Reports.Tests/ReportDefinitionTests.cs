using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Export.Excel.Page;
using GrapeCity.ActiveReports.Rendering.IO;
using NPOI.HSSF.UserModel;
using Reports.ReportCommon;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 报表定义（.rdlx）：025、031、023、052 的报表视图（及 051 交班后的交班表、053 房态汇总）按名字从程序目录载入的定义，
    /// 经 ActiveReports 替身载入、运行，参数与数据集是视图所设的；下钻时父报表单元格的超链接经视图的拆分打开子报表
    /// </summary>
    public class ReportDefinitionTests
    {
        /// <summary>定义在仓库里的目录（视图从程序目录的同名目录载入；052 的 AR 复制到 Reports\AR）</summary>
        private static readonly Dictionary<string, string> Folders = new Dictionary<string, string>
        {
            { "025/AR", "025_SynthesisReport/AR" }, { "025/ChildAR", "025_SynthesisReport/ChildAR" },
            { "031/AR", "031_Report/AR" }, { "023/View", "023_ALMEROStockManage/View" }, { "052/AR", "052_Reports/AR" }
        };

        /// <summary>各部分的代码载入哪些目录里的定义</summary>
        private static readonly Dictionary<string, string[]> PartFolders = new Dictionary<string, string[]>
        {
            { "025_SynthesisReport", new[] { "025/AR", "025/ChildAR" } }, { "031_Report", new[] { "031/AR" } },
            { "023_ALMEROStockManage", new[] { "023/View" } }, { "052_Reports", new[] { "052/AR" } },
            { "051_Reception", new[] { "052/AR" } }, { "053_RoomManager", new[] { "052/AR" } }
        };

        /// <summary>
        /// 参数|数据集 → 定义。视图按位置设参数（DisplayReport 的标题、pList）或按名字（下钻链接里的键），按名字给数据集；
        /// 不在表里的定义都是“HotelName|DataSet1,DataSet2”（标题一个参数，数据行与日期行）
        /// </summary>
        private static readonly Dictionary<string, string> Shapes = new Dictionary<string, string>
        {
            { "|DataSet1",
                "025/AR/MemberConsumeDetailChildRpt 025/AR/MemberCardPayDetailChildRpt 025/AR/UnitGuaJSRpt " +
                "025/AR/UnitGuaSKRpt 025/AR/SynthesisUnitGuaJSRpt 025/AR/SynthesisUnitGuaSKRpt " +
                "025/ChildAR/UnitConsumeCollectCYChildRpt 031/AR/AchievmentCookInternal " +
                "031/AR/AchievmentWaiterDishInternal 031/AR/AchievmentWaiterOrderInternal " +
                "031/AR/UnitConsumptionChildRpt 031/AR/AchievmentSalespersonInternalMemberConsume " +
                "031/AR/AchievmentSalespersonInternalMemberRecharge " +
                "031/AR/AchievmentSalespersonInternalMemberRechargeGift 031/AR/GroupMealCountChildRpt " +
                "031/AR/RealDetailSummary 031/AR/DishSalesDetailRpt 031/AR/StatisticalVegetablesChildRpt " +
                "023/View/GoodsSaleCostAnalyzeDetailRpt 052/AR/MediSkChildrenRpt 052/AR/TransferAccountChildRpt" },
            { "BusinessBeginDate,BusinessEndDate|DataSet1",
                "031/AR/BusinessDishConsumeRpt 031/AR/BusinessBalanceMinChargeRpt 031/AR/BusinessGivingMoneyRpt " +
                "031/AR/BusinessServiceChargeRpt 031/AR/BusinessDiscountMoneyRpt 031/AR/BusinessSystemDiscountRpt " +
                "031/AR/BusinessBoxFeeRpt 031/AR/BusinessGroupDishBuChaRpt 031/AR/BusinessYPackageFeeRpt " +
                "031/AR/BusinessYDispatchFeeRpt 031/AR/BusinessReceivableRpt 031/AR/BusinessMemberCardRpt " +
                "031/AR/BusinessUnitGuaAccountRpt 031/AR/BusinessGuaRoomAccountRpt " +
                "031/AR/BusinessUnitPreReceivableCashRpt" },
            { "HotelName|DataSet1",
                "031/AR/CheckInTuGuestInfoRpt 023/View/StockRpt 052/AR/RoomStatePrintRpt " +
                "052/AR/AccountSummaryCustomizedRpt 052/AR/AccountSummaryRpt 052/AR/CheckinAnalysisByCheckinStandand " +
                "052/AR/CheckinAnalysisByCheckinStandandPeriodRpt 052/AR/CheckinAnalysisByGuestSource " +
                "052/AR/CheckinAnalysisByGuestSourcePeriodRpt 052/AR/CheckinAnalysisByRoomtypePeriodRpt " +
                "052/AR/CheckinAnalysisByRoomtypeRpt" },
            { "|ChildDataSet1",
                "025/ChildAR/UnitConsumeCollectPMSChildRpt 052/AR/ConsumeDetailChildRpt " +
                "052/AR/ConsumptionRankingChildRpt 052/AR/OrderByCheckinChildRpt 052/AR/WeChatStorageMemberChildRpt" },
            { "HotelName,ReportTitle|DataSet1,DataSet2",
                "025/AR/MemberCashOutRpt 025/AR/MemberChargeDetailRpt 025/AR/MemberChangeCardDetailRpt " +
                "052/AR/TeamSummarizeByOrderRpt" },
            { "StartTime,EndTime|DataSet1",
                "052/AR/BusinessNewChildRpt 052/AR/BusinessNewRoomNightChildrenRpt 052/AR/BusinessUnitChildrenRpt " +
                "052/AR/BusinessUnitYSKChildrenRpt" },
            { "HotelName,ReportType|DataSet1",
                "031/AR/BusinessDayRpt 052/AR/BusinessDayRpt 052/AR/BusinessDayRptMult" },
            { "HotelName,StartTime,EndTime|DataSet1",
                "052/AR/CheckinAnalysisByRoomRpt 052/AR/CustomOwnerRoomDivideRpt" },
            { "HotelName|DataSet1,DataSet2,DataSet3,DataSet4",
                "025/AR/ComprechensiveDayRpt" },
            { "|DataSet1,DataSet2",
                "031/AR/UndoCheckoutDetailRpt" },
            { "HotelName,ReportType|DataSet1,DataSet2",
                "052/AR/BusinessReportByLinkMonthRpt" },
            { "CheckIntime,Duecheckouttime,No,Name,RoomNo,Id|DataSet1",
                "052/AR/OriginalAccountChildRpt" },
            { "Hidden1,Hidden2,Hidden3,HotelName|DataSet1,DataSet2,DataSet3,DataSet4",
                "052/AR/ShiftSummarizeReport" },
            { "Hidden1,Hidden2,Hidden3,Hidden4|DataSet1,DataSet2,DataSet3,DataSet4",
                "052/AR/ShiftReport" },
            { "ReportTitle,HotelName,StartTime,EndTime|DataSet1",
                "052/AR/AccountBusinessRpt" },
            { "HotelName,Flag|DataSet1,DataSet2",
                "052/AR/BusinessReportByYearRpt" },
            { "HotelName,TeamNum,TeamConsume,TeamRoom,TeamNights|DataSet1,DataSet2",
                "052/AR/CheckinFeatDetailRpt" },
            { "HotelName,ShiftNo,Creator,StartTime,EndTime|DataSet1",
                "052/AR/CustomShiftByReceiveDetailRpt" },
            { "HotelName,ReportTitle|BusinessDataSet,CheckInGuestDataSet,CheckInRoomTypeDataSet",
                "052/AR/ManagerDailyRpt" },
            { "HotelName|DataSet1,DateDataSet",
                "052/AR/OtherAccountDetailRpt" },
            { "HotelName,StartTime,EndTime,User|DataSet1",
                "052/AR/RoomStateForwardRpt" },
        };

        private static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Enterprise.sln")))
            {
                dir = dir.Parent;
            }
            return dir.FullName;
        }

        /// <summary>经替身运行定义并导出 .xls，读回各行单元格的文字与超链接；asked 记下替身要数据的数据集</summary>
        internal static List<List<Tuple<string, string>>> Render(string file, Func<string, object> data, List<string> asked, Action<PageReport> set = null)
        {
            var report = new PageReport(new FileInfo(file));
            if (set != null)
            {
                set(report);
            }
            var document = new PageDocument(report);
            document.LocateDataSource += (s, e) =>
            {
                asked.Add(e.DataSetName);
                e.Data = data(e.DataSetName);
            };
            var folder = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "ReportDefinitionTests"));
            document.Render(new ExcelRenderingExtension(), new FileStreamProvider(folder, "report"), new ExcelRenderingExtensionSettings().GetSettings());
            using (var stream = File.OpenRead(Path.Combine(folder.FullName, "report.xls")))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                var rows = new List<List<Tuple<string, string>>>();
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    var row = sheet.GetRow(r);
                    rows.Add(row == null ? new List<Tuple<string, string>>() : row.Cells.Select(c =>
                        Tuple.Create(c.StringCellValue, c.Hyperlink == null ? null : c.Hyperlink.Address)).ToList());
                }
                return rows;
            }
        }

        /// <summary>表头文字为 header 的那一列里，第一行数据单元格的超链接</summary>
        internal static string LinkUnder(List<List<Tuple<string, string>>> rows, string header)
        {
            int r = rows.FindIndex(x => x.Any(c => c.Item1 == header));
            int c = rows[r].FindIndex(x => x.Item1 == header);
            return rows[r + 1][c].Item2;
        }

        [Fact]
        public void EveryDefinitionTheViewsName_LoadsWithTheParametersAndDataSetsTheViewsSet()
        {
            // 代码里的名字：".../X.rdlx" 与下钻处按名字比较的子报表（"X".Equals(childrenRptName)），不在编译里的文件除外
            var pattern = new Regex(@"(\w+)\.rdlx""|""(\w+)""\.Equals\(childrenRptName\)");
            int named = 0;
            foreach (var part in PartFolders)
            {
                var dir = Path.Combine(Root, part.Key);
                var csproj = File.ReadAllText(Directory.GetFiles(dir, "*.csproj").Single());
                var removed = Regex.Matches(csproj, @"Compile Remove=""([^""]+)""").Cast<Match>()
                    .SelectMany(m => m.Groups[1].Value.Split(';')).Select(x => Path.GetFullPath(Path.Combine(dir, x))).ToList();
                foreach (var file in Directory.GetFiles(Path.Combine(dir, "src"), "*.cs", SearchOption.AllDirectories).Where(f => !removed.Contains(Path.GetFullPath(f))))
                {
                    foreach (var line in File.ReadLines(file).Where(l => !l.TrimStart().StartsWith("//")))
                    {
                        foreach (Match m in pattern.Matches(line))
                        {
                            string name = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                            Assert.True(part.Value.Any(f => File.Exists(Path.Combine(Root, Folders[f], name + ".rdlx"))), part.Key + " 载入的 " + name + " 没有定义");
                            named++;
                        }
                    }
                }
            }
            Assert.True(named > 200);

            var expected = Shapes.SelectMany(s => s.Value.Split(' ').Select(n => new { Name = n, Shape = s.Key })).ToDictionary(x => x.Name, x => x.Shape);
            Assert.All(expected.Keys, n => Assert.True(File.Exists(Path.Combine(Root, Folders[n.Substring(0, n.LastIndexOf('/'))], n.Substring(n.LastIndexOf('/') + 1) + ".rdlx")), n));
            foreach (var folder in Folders)
            {
                foreach (var file in Directory.GetFiles(Path.Combine(Root, folder.Value), "*.rdlx"))
                {
                    string name = folder.Key + "/" + Path.GetFileNameWithoutExtension(file);
                    string shape;
                    if (!expected.TryGetValue(name, out shape))
                    {
                        shape = "HotelName|DataSet1,DataSet2";
                    }
                    var asked = new List<string>();
                    string parameters = null;
                    Render(file, ds => null, asked, report => parameters = string.Join(",", report.Report.ReportParameters.Select(p => p.Name)));
                    Assert.Equal(shape, parameters + "|" + string.Join(",", asked));
                }
            }
        }

        [Fact]
        public void MemberConsumptionRanking_RoomMoneyLinkOpensTheDetailChild()
        {
            var asked = new List<string>();
            var rows = Render(Path.Combine(Root, "052_Reports/AR/MemberConsumptionRanking.rdlx"), ds => ds == "DataSet1"
                ? new[] { new MELREVIO.Server.NewModel.Member.MemberConsumptionRanking { MemberArchivesNo = "M07", RoomMoney = 120m } }
                : null, asked);

            // 主报表只要它自己的数据行与查询条件行：明细的数据集在子报表里，主报表运行时不去查明细、不把明细条件写进查询条件
            Assert.Equal(new[] { "DataSet1", "DataSet2" }, asked);

            // 房费单元格的链接经视图的拆分：会员档案号与 ff（房费）给子报表取数，子报表名取自链接
            var keys = CommStaticMethod.HyperLinkToDictionary(LinkUnder(rows, "RoomMoney"));
            Assert.Equal("M07", keys["MemberArchivesNo"]);
            Assert.Equal("ff", keys["type"]);
            Assert.Equal("xf", CommStaticMethod.HyperLinkToDictionary(LinkUnder(rows, "ConsumptionMoney"))["type"]);

            // 子报表从 Reports\AR 载入，要的是视图按名字给明细行的 ChildDataSet1
            var childAsked = new List<string>();
            Render(Path.Combine(Root, "052_Reports/AR", keys["ChildrenReportName"] + ".rdlx"), ds => null, childAsked);
            Assert.Equal(new[] { "ChildDataSet1" }, childAsked);
        }
    }
}
