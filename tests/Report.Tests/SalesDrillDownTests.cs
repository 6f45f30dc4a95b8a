/*
 * Renders the dish sales report to an Excel file in a temp folder, with both of its data sets
 * supplied in code. It reads the sheet back with NPOI and parses the one hyperlink it finds. The
 * link must carry the row's site code and the period from the date data set. It must also name a
 * child report whose .rdlx file exists beside the parent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ALMERO.SvcModel.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Export.Excel.Page;
using GrapeCity.ActiveReports.Rendering.IO;
using NPOI.HSSF.UserModel;
using Report.ReportCommon;
using Report.ReportModels;
using Xunit;

namespace Report.Tests
{
    /// <summary>菜品销量报表的下钻：父报表（AR\SalesVegetableProductsRpt.rdlx，经 ActiveReports 替身运行）单元格的超链接经视图的拆分</summary>
    public class SalesDrillDownTests
    {
        [Fact]
        public void DishLink_CarriesTheRowsSiteAndTheQueriedPeriodFromTheDateRow()
        {
            // A start time that is not midnight checks that the time of day survives the round
            // trip through the link.
            var start = new DateTime(2024, 3, 1, 10, 30, 0);
            var end = new DateTime(2024, 3, 2);
            var asked = new List<string>();
            var document = new PageDocument(new PageReport(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AR", "SalesVegetableProductsRpt.rdlx"))));
            // LocateDataSource is raised once per data set; each name is recorded, DataSet1 gets
            // the dish row and any other name gets the date row.
            document.LocateDataSource += (s, e) =>
            {
                asked.Add(e.DataSetName);
                e.Data = e.DataSetName == "DataSet1"
                    ? (object)new[] { new StatisticalVegetablesModel { SiteCode = "A01", DishName = "鱼" } }
                    : new[] { new ReportDateModel { StartTime = start, EndTime = end } };
            };
            var folder = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "SalesDrillDownTests"));
            // The file stream provider writes the output as sales.xls inside the folder; it is
            // read back below and the folder is then deleted.
            document.Render(new ExcelRenderingExtension(), new FileStreamProvider(folder, "sales"), new ExcelRenderingExtensionSettings().GetSettings());
            string link;
            using (var stream = File.OpenRead(Path.Combine(folder.FullName, "sales.xls")))
            {
                var sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                // Every existing row's cells are scanned; Single fails if the sheet holds no
                // hyperlink or more than one.
                link = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                    .SelectMany(r => r.Cells).Select(c => c.Hyperlink).Single(h => h != null).Address;
            }
            folder.Delete(true);
            // The sequence comparison also fixes the order: dish rows are asked for before the
            // date row.
            Assert.Equal(new[] { "DataSet1", "DataSet2" }, asked);

            // 视图的拆分：门店取该行的，起止时间取日期行（另一个数据集）的，按 Convert.ToDateTime 读回
            var keys = link.HyperLinkToDictionary();
            Assert.Equal("DishSalesDetailRpt", keys["ChildrenReportName"]);
            Assert.Equal("A01", keys["SiteCode"]);
            Assert.Equal(start, Convert.ToDateTime(keys["BeginOperateTime"]));
            Assert.Equal(end, Convert.ToDateTime(keys["EndOperateTime"]));
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AR", keys["ChildrenReportName"] + ".rdlx")));
        }
    }
}
