/*
 * Tests protocol-unit import through UnitImportVM while the local host runs. Each test writes a
 * workbook with the fixed header and the given rows to a per-instance temp folder, then passes its
 * path to ImportExcelToUnit or PreImportingCheck. Import is judged by the single unit MemberHost
 * recorded, and the check by its returned text. The folder is removed with its contents in
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using MELREVIO.Server.Models.User;
using MELREVIO.UnitManagement.ViewModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MemberManagement.Tests
{
    /// <summary>044 协议单位导入（UnitImport 的“预导入”“导入”）：空的联系人、终止日期、是否有效取默认值；表中重名的单位不导入</summary>
    public class UnitImportTests : IDisposable
    {
        /// <summary>
        /// Row fills values by these column positions, so the header order must stay in step with
        /// it.
        /// </summary>
        private static readonly string[] Header = { "单位名称", "联系人", "手机号", "销售员", "传真", "单位地址", "合同号", "挂账额度",
                                                    "协议终止日期", "是否有效", "审核状态", "客户等级", "备注", "单位类别", "未结金额", "预收款" };

        private readonly string dir;

        public UnitImportTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "unit-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>一行只填单位名称、手机号与单位类别（和给出的联系人），其余留空</summary>
        private static string[] Row(string name, string linkman = "")
        {
            // Index 1 is the contact and index 13 the unit category. Leaving the contact empty
            // triggers the default tested below.
            return new[] { name, linkman, "13800000000", "", "", "", "", "", "", "", "", "", "", "协议公司", "", "" };
        }

        private string Write(params string[][] rows)
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow head = sheet.CreateRow(0);
            for (int c = 0; c < Header.Length; c++) head.CreateCell(c).SetCellValue(Header[c]);
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // Blank values leave the cell uncreated, so empty fields reach the reader as
                    // missing cells.
                    if (rows[r][c] != "") row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xlsx");
            using (var fs = File.Create(file)) book.Write(fs);
            return file;
        }

        /// <summary>联系人空取单位名称，终止日期空不设，是否有效空记 0</summary>
        [Fact]
        public void Import_EmptyContactEndDateAndValidityTakeDefaults()
        {
            using (new LocalHost())
            {
                var vm = new UnitImportVM();
                string res = vm.ImportExcelToUnit(Write(Row("甲公司")));

                // The returned text is the failure message, so a rejected import shows why.
                Assert.True(vm.IsImportOk, res);
                var saved = MemberHost.Got<TUProtocolUnit>().Single();
                // With only name, phone and category given, the contact repeats the unit name, the
                // end date stays null and IsDisable is 0.
                Assert.Equal(("甲公司", "甲公司", (DateTime?)null, (short?)0), (saved.Name, saved.Linkman, saved.ContractEnd, saved.IsDisable));
            }
        }

        [Fact]
        public void Check_RejectsAUnitNameRepeatedInTheSheet()
        {
            using (new LocalHost())
            {
                var vm = new UnitImportVM();
                // The second data row is sheet row 3, so the repeated name is reported there. The
                // differing contacts do not hide the repeat.
                Assert.Equal("第3行的‘单位名称’与表中其他行重复，不可重复添加", vm.PreImportingCheck(Write(Row("甲公司", "张三"), Row("甲公司", "李四"))));
            }
        }
    }
}
