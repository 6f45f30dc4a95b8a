using System;
using System.IO;
using MELREVIO.MemberManagement.ViewModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MemberManagement.Tests
{
    /// <summary>042 会员导入的预检查（MemberImportVM.PreImportingCheck）：表头、逐行的必填项、卡号重复、积分与金额的勾稽</summary>
    public class MemberImportTests : IDisposable
    {
        private static readonly string[] Header = { "卡号", "姓名", "证件号", "卡类型", "性别", "籍贯", "地址", "手机号", "累计积分",
                                                    "已兑积分", "可用积分", "充值金额", "赠送金额", "充值赠送合计", "消费合计", "可用余额",
                                                    "发卡日期", "失效日期", "卡状态", "备注" };

        private readonly string dir;

        public MemberImportTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "member-import-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>一行合规的数据：积分 1000-300=700，金额 500+100=600，600-450=150</summary>
        private static string[] Row(string cardNo, string phone = "13800000000", string remain = "700", string total = "600", string balance = "150")
        {
            return new[] { cardNo, "张三", "110101199001011234", "金卡", "男", "", "", phone, "1000",
                           "300", remain, "500", "100", total, "450", balance, "2020-01-01", "2030-01-01", "正常", "" };
        }

        private string Write(string[] header, params string[][] rows)
        {
            IWorkbook book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            IRow head = sheet.CreateRow(0);
            for (int c = 0; c < header.Length; c++) head.CreateCell(c).SetCellValue(header[c]);
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    if (rows[r][c] != "") row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xlsx");
            using (var fs = File.Create(file)) book.Write(fs);
            return file;
        }

        [Fact]
        public void Check_PassesConsistentRows()
        {
            var vm = new MemberImportVM();
            bool ok = vm.PreImportingCheck(Write(Header, Row("A1"), Row("A2")), out string msg);
            Assert.True(ok);
            Assert.True(vm.IsImportOk);
            Assert.Equal("全部验证成功;", msg);
        }

        [Fact]
        public void Check_ReportsEachFaultyRowBySheetRow()
        {
            var vm = new MemberImportVM();
            bool ok = vm.PreImportingCheck(Write(Header,
                Row("A1"),
                Row("A2"),
                Row("A1", remain: "600"),
                Row("A3", phone: "138-0000", total: "700", balance: "250")), out string msg);

            Assert.False(ok);
            Assert.False(vm.IsImportOk);
            string[] lines = msg.TrimEnd('\n').Split('\n');
            Assert.Equal(2, lines.Length);
            // 重复的卡号指向它第一次出现的表格行（第 2 行）
            Assert.Equal("第4行：卡号重复，重复编号：A1，所在行2；第11列，【累计积分】减【已兑积分】不能大于【可用积分】！", lines[0]);
            Assert.Equal("第5行：第8列，手机号必须为正整数！第14列，【充值金额】加【赠送金额】不能小于【充值赠送合计】！", lines[1]);
        }

        [Fact]
        public void Check_RejectsChangedHeaderAndEmptySheet()
        {
            var header = (string[])Header.Clone();
            header[2] = "身份证号";
            Assert.False(new MemberImportVM().PreImportingCheck(Write(header, Row("A1")), out string msg));
            Assert.Equal("检测到模板文件表头被更改，请重新下载模板文件！", msg);

            Assert.False(new MemberImportVM().PreImportingCheck(Write(Header), out msg));
            Assert.Equal("没有数据，请检查Excel文件;", msg);
        }
    }
}
