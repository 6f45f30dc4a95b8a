/*
 * Tests two spreadsheet helpers against workbooks that NPOI builds during the test. The reader,
 * GetDataFromExcelToDataTableByCOM.ExcelToDateTable, turns a sheet into a DataTable of strings.
 * ExcelOperation adds a drop-down list to a template workbook, with the options kept on a hidden
 * sheet. Each test gets its own temporary folder, and Dispose deletes it together with everything
 * written there. The reader tests write one sheet in both .xls and .xlsx form and check it against
 * one shared set of expectations, so the two formats must give identical tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ALMERO.Common.Utils;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using ExcelTemplate = ALMERO.Common.ExcelOperation.ExcelOperation;

namespace AlmeroCommon.Tests
{
    /// <summary>Excel 读入 DataTable（xls、xlsx），导入模板加下拉选项</summary>
    public class ExcelTests : IDisposable
    {
        private readonly string dir;

        public ExcelTests()
        {
            // The GUID in "N" format (32 hex digits, no dashes) gives each test instance a folder
            // of its own, so repeated runs never share files.
            dir = Path.Combine(Path.GetTempPath(), "almero-excel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The delete is recursive, so the workbooks and the csv file a test leaves behind go
            // with the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>表头：名称、(空)、数量、备注；第 1 行数据、第 2 行全空、第 3 行缺失、第 4 行数据</summary>
        private string WriteSheet(IWorkbook book, string name)
        {
            // The cell layout is the same whatever workbook class is passed. HSSFWorkbook produces
            // an .xls file and XSSFWorkbook an .xlsx file, and the name argument only sets the
            // path and extension the reader sees.
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("名称");
            // This header cell is left blank so the reader must make up a name. AssertTable
            // expects "Columns1", the generated name carrying the column's zero-based index.
            header.CreateCell(1);
            header.CreateCell(2).SetCellValue("数量");
            header.CreateCell(3).SetCellValue("备注");

            IRow r1 = sheet.CreateRow(1);
            r1.CreateCell(0).SetCellValue("苹果");
            r1.CreateCell(1).SetCellValue(true);
            r1.CreateCell(2).SetCellValue(3);
            ICell formula = r1.CreateCell(3);
            formula.SetCellFormula("C2*2");
            // 与 Excel 存盘一样，公式带上计算结果
            formula.SetCellValue(6);

            // Row 2 holds only an empty string and a blank cell, so it counts as all-empty. Row 3
            // is never created, which leaves a missing row before row 4.
            IRow r2 = sheet.CreateRow(2);
            r2.CreateCell(0).SetCellValue("");
            r2.CreateCell(2);

            IRow r4 = sheet.CreateRow(4);
            r4.CreateCell(0).SetCellValue("梨");
            r4.CreateCell(2).SetCellValue(1.5);

            string file = Path.Combine(dir, name);
            using (var fs = File.Create(file))
            {
                // The using block closes the file before the reader opens it.
                book.Write(fs);
            }
            return file;
        }

        private static void AssertTable(DataTable dt)
        {
            // Values are compared as strings, so the number cells must read back as "3" and "1.5",
            // and the boolean cell as "True".
            Assert.Equal(new[] { "名称", "Columns1", "数量", "备注" }, new[] { dt.Columns[0].ColumnName, dt.Columns[1].ColumnName, dt.Columns[2].ColumnName, dt.Columns[3].ColumnName });
            // 全空行与缺失行不读入
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("苹果", dt.Rows[0][0]);
            Assert.Equal("True", dt.Rows[0][1]);
            Assert.Equal("3", dt.Rows[0][2]);
            // 公式读作其计算结果
            Assert.Equal("6", dt.Rows[0][3]);
            Assert.Equal("梨", dt.Rows[1][0]);
            Assert.Equal("1.5", dt.Rows[1][2]);
            // A cell that was never created in a kept row reads as DBNull, not as an empty string.
            Assert.Equal(DBNull.Value, dt.Rows[1][3]);
        }

        [Fact]
        public void ExcelToDateTable_ReadsXlsAndXlsx()
        {
            // The .xls and .xlsx files must produce the same table.
            AssertTable(GetDataFromExcelToDataTableByCOM.ExcelToDateTable(WriteSheet(new HSSFWorkbook(), "a.xls")));
            AssertTable(GetDataFromExcelToDataTableByCOM.ExcelToDateTable(WriteSheet(new XSSFWorkbook(), "a.xlsx")));
            // 扩展名不区分大小写
            AssertTable(GetDataFromExcelToDataTableByCOM.ExcelToDateTable(WriteSheet(new HSSFWorkbook(), "A.XLS")));
        }

        [Fact]
        public void ExcelToDateTable_OtherExtensionsGiveEmptyTable()
        {
            File.WriteAllText(Path.Combine(dir, "a.csv"), "名称,数量");
            // An extension other than xls or xlsx is not an error; the result is a table with no
            // columns.
            Assert.Empty(GetDataFromExcelToDataTableByCOM.ExcelToDateTable(Path.Combine(dir, "a.csv")).Columns);
            // A path with no extension at all throws ArgumentOutOfRangeException instead of
            // returning an empty table.
            Assert.Throws<ArgumentOutOfRangeException>(() => GetDataFromExcelToDataTableByCOM.ExcelToDateTable("noextension"));
        }

        [Fact]
        public void ExcelOperation_AddsHiddenListAndValidation()
        {
            // ExcelOperation is given a bare template name, so the test puts the .xls file in the
            // File folder under the application base directory.
            string folder = AppDomain.CurrentDomain.BaseDirectory + "\\File\\";
            Directory.CreateDirectory(folder);
            string template = folder + "almero-template.xls";
            var tpl = new HSSFWorkbook();
            tpl.CreateSheet("导入").CreateRow(0).CreateCell(0).SetCellValue("部门");
            using (var fs = File.Create(template))
            {
                tpl.Write(fs);
            }

            string saved = null;
            try
            {
                var excel = new ExcelTemplate("almero-template");
                excel.AddExcelCommoBox(2, "DeptList", new List<string> { "前厅", "餐饮", "客房" });
                // 空列表与负列号不加任何东西
                excel.AddExcelCommoBox(3, "None", new List<string>());
                excel.AddExcelCommoBox(-1, "Negative", new List<string> { "x" });
                // Save returns the path of the written copy. The copy is loaded back as a new
                // HSSFWorkbook to inspect what was added.
                saved = excel.Save();

                HSSFWorkbook book;
                using (var fs = File.OpenRead(saved))
                {
                    book = new HSSFWorkbook(fs);
                }
                ISheet dict = book.GetSheet("ShtDictionary");
                Assert.NotNull(dict);
                Assert.True(book.IsSheetHidden(book.GetSheetIndex("ShtDictionary")));
                // The options fill column C (index 2, the first argument) of the hidden
                // ShtDictionary sheet from the top, so the second option sits in row index 1.
                Assert.Equal("餐饮", dict.GetRow(1).GetCell(2).StringCellValue);
                // There is exactly one defined name, which shows that the empty-list call and the
                // negative-column call added nothing. That name covers C1:C3, one cell for each
                // option.
                Assert.Equal(1, book.NumberOfNames);
                Assert.Equal("DeptList", book.GetNameAt(0).NameName);
                Assert.Equal("ShtDictionary!$C$1:$C$3", book.GetNameAt(0).RefersToFormula);
                var validations = book.GetSheetAt(0).GetDataValidations();
                Assert.Single(validations);
                // The first sheet has one validation, whose list formula is the defined name
                // itself, and it shows an error box for values not in the list.
                Assert.Equal("DeptList", validations[0].ValidationConstraint.Formula1);
                Assert.True(validations[0].ShowErrorBox);
            }
            finally
            {
                // The template and the saved copy live outside the per-test folder, so they are
                // deleted here even when an assertion fails.
                File.Delete(template);
                if (saved != null)
                {
                    File.Delete(saved);
                }
            }
        }
    }
}
