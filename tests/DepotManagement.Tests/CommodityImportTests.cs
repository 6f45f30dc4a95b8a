/*
 * Imports goods from .xls files written per test with NPOI through CommonImportViewModel.Import.
 * The header row must match the eleven-column template, or only a row-1 error is reported and no
 * data row is read. Each data row is checked against DepotHost's categories, sale points and
 * existing names, and any row error stops the whole batch from being saved. When every row passes,
 * the rows are converted to codes and flags and saved as one batch. Temporary files are listed in
 * files and deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DepotManagement.ViewModels;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace DepotManagement.Tests
{
    /// <summary>
    /// 商品导入（CommonImportViewModel.Import，商品设置页“商品导入”窗体所调）：表头须与模板一致；每行按名称、营业点、类别、
    /// 销售点、售价检查；有一行出错则整批不存；通过的行换成编码后整批保存
    /// </summary>
    public class CommodityImportTests : IDisposable
    {
        // 每个测试写出的 .xls，测试结束即删
        private readonly List<string> files = new List<string>();

        /// <summary>
        /// xUnit calls Dispose after each test on its own instance, so only that test's files are
        /// deleted.
        /// </summary>
        public void Dispose()
        {
            foreach (var f in files) File.Delete(f);
        }

        /// <summary>
        /// The template header; its order also fixes which column holds each value in the data rows
        /// below.
        /// </summary>
        private static readonly string[] Header = { "名称", "类别", "营业点", "销售点", "售价", "条码", "排序", "员工价", "上架", "可议价", "备注" };

        /// <summary>
        /// Writes the header at sheet row 0 and each data row after it; null entries leave the cell
        /// absent, and short rows simply end early.
        /// </summary>
        private string WriteXls(string[] header, params string[][] rows)
        {
            var book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("商品");
            var all = new[] { header }.Concat(rows).ToArray();
            for (int r = 0; r < all.Length; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < all[r].Length; c++)
                    if (all[r][c] != null) row.CreateCell(c).SetCellValue(all[r][c]);
            }
            // A fresh GUID in each name keeps files from different tests apart in the shared temp
            // folder.
            string path = Path.Combine(Path.GetTempPath(), "depot-import-" + Guid.NewGuid().ToString("N") + ".xls");
            files.Add(path);
            // The stream is closed before the path is returned, so Import can open the finished
            // file.
            using (var fs = File.Create(path)) book.Write(fs);
            return path;
        }

        [Fact]
        public void Import_ChangedHeaderIsReportedOnRowOneAndNoRowIsRead()
        {
            // 此时没有宿主：若去调服务，Import 会抛出
            var file = WriteXls(Header.Take(10).ToArray(), new[] { "可乐", "饮料", "客房", "小商品", "3" });
            var vm = new CommonImportViewModel();
            vm.Import(file);
            var result = Assert.Single(vm.ImportResultList);
            // The header is Excel row 1, so the error is reported there.
            Assert.Equal(1, result.RomNumber);
            Assert.Equal("检测到模板文件表头被更改，请重新下载模板文件", result.Reason);
            Assert.True(vm.IsError);
            // The header check stops before any data row is counted.
            Assert.Equal(0, vm.TotalCount);
        }

        [Fact]
        public void Import_SavesCodedRowsOnlyWhenNoRowFails()
        {
            using (new LocalHost())
            {
                DepotHost.Categories.Add(new TWCommodityCategory { CategoryName = "饮料", CategoryCode = "LB01" });
                DepotHost.SalePoints.Add(new THSettlement { Name = "小商品", Code = "XSP" });
                DepotHost.ExistingNames.Add("雪碧");
                // An all-valid row: 是/否 for shelving and bargaining, employee price 3, sort 2,
                // barcode 690 and remark 冰.
                string[] good = { "可乐", "饮料", "客房", "小商品", "3.5", "690", "2", "3", "是", "否", "冰" };

                // 一行可用、几行各有错：错误按 Excel 行号（表头为第 1 行）报出，整批不存；没见过的类别照样先建上
                var vm = new CommonImportViewModel();
                // Excel rows 2 to 5: row 2 is valid, row 3 has an existing name, row 4 has
                // category 零食 and business point 餐厅, and row 5 has an empty name, sale point 商场
                // and no price.
                vm.Import(WriteXls(Header,
                    good,
                    new[] { "雪碧", "饮料", "客房", "小商品", "3" },
                    new[] { "果汁", "零食", "餐厅", "小商品", "3" },
                    new[] { "", "饮料", "前厅", "商场", "" }));
                // A row can report several reasons, one entry each, as row 5 does.
                Assert.Equal(new[] { "3:该商品已存在（不允许同营业点的商品重名）", "4:营业点不存在", "5:商品名称不能为空", "5:销售点不存在", "5:销售价不能为空" },
                    vm.ImportResultList.Select(r => r.RomNumber + ":" + r.Reason));
                // The second existence check carries the business-point code resolved from the
                // row, not its name.
                Assert.Equal("YYD171220000000010002", DepotHost.ExistQueries[1].BusinessPointCode);
                Assert.Empty(DepotHost.SavedBatches);
                // No row counts as a success when the batch is not saved.
                Assert.Equal(0, vm.SuccessCount);
                // The unseen category 零食 is created even though row 4 fails and nothing is saved.
                Assert.Equal("零食", Assert.Single(DepotHost.SavedCategories).CategoryName);
                // Row errors leave IsError false; only the header error sets it.
                Assert.False(vm.IsError);

                // 全部可用：换成营业点、类别、销售点的编码，“是/否”与员工价换成标志
                vm = new CommonImportViewModel();
                vm.Import(WriteXls(Header, good));
                // One batch holding one row.
                var saved = Assert.Single(Assert.Single(DepotHost.SavedBatches));
                Assert.Equal(1, vm.SuccessCount);
                // KL is the spelling code derived from the name; the names become the codes
                // resolved for business point, category and sale point.
                Assert.Equal(("可乐", "KL", "YYD171220000000010002", "LB01", "XSP"),
                    (saved.CommodityName, saved.Spell, saved.BusinessPointCode, saved.CategoryCode, saved.SalePointCode));
                // 是 maps to 1 and 否 to 0; the employee price sets IsEmployeePrice 1; the text 2
                // becomes Sort 2.
                Assert.Equal((3.5m, (decimal?)3m, (short?)1, (short?)1, (short?)0, (int?)2, "690", "冰"),
                    (saved.SalePrice.Value, saved.EmployeePrice, saved.IsEmployeePrice, saved.IsHitShelve, saved.IsBargainingPrice, saved.Sort, saved.Barcode, saved.Remark));
            }
        }

        [Fact]
        public void Import_ReportsANameRepeatedInTheFileAndATextPriceAsRowErrors()
        {
            using (new LocalHost())
            {
                DepotHost.Categories.Add(new TWCommodityCategory { CategoryName = "饮料", CategoryCode = "LB01" });
                DepotHost.SalePoints.Add(new THSettlement { Name = "小商品", Code = "XSP" });
                string[] good = { "可乐", "饮料", "客房", "小商品", "3.5" };

                // 同一文件里同营业点重名的第二行、售价写成文字的一行：都报成行错误，整批不存
                var vm = new CommonImportViewModel();
                // No existing names are seeded, so the duplicate found is the second 可乐 in the
                // same file (Excel row 3); 三元 is a text price on row 4.
                vm.Import(WriteXls(Header, good, good, new[] { "雪碧", "饮料", "客房", "小商品", "三元" }));
                Assert.Equal(new[] { "3:该商品已存在（不允许同营业点的商品重名）", "4:销售价格式不正确" },
                    vm.ImportResultList.Select(r => r.RomNumber + ":" + r.Reason));
                // Either row error is enough to keep the whole batch from being saved.
                Assert.Empty(DepotHost.SavedBatches);
            }
        }
    }
}
