/*
 * Exercises the member import view model against generated Excel workbooks. Each test builds a
 * sheet from the template header and rows made by Row, writes it to a per-instance temp folder,
 * and passes the path to PreImportingCheck or ImportExcelToMember. The check tests read the
 * returned message and IsImportOk. The import test runs inside the local host and inspects what
 * MemberHost recorded, grouped by recorded type. The constructor creates the folder and Dispose
 * deletes it with its contents after each test.
 */
using System;
using System.IO;
using System.Linq;
using ALMERO.SvcModel.Member;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MemberManagement.Tests
{
    /// <summary>042 会员导入（MemberImportView 的“预导入”“导入”）：预检查的表头、逐行必填、卡号重复、积分与金额的勾稽；导入即逐行发卡并记下余额与积分</summary>
    public class MemberImportTests : IDisposable
    {
        /// <summary>
        /// Row and the tests address fields by position: 3 is card type, 7 phone, 8 to 10 points,
        /// and 11 to 15 amounts. Changing any header text makes the check reject the sheet.
        /// </summary>
        private static readonly string[] Header = { "卡号", "姓名", "证件号", "卡类型", "性别", "籍贯", "地址", "手机号", "累计积分",
                                                    "已兑积分", "可用积分", "充值金额", "赠送金额", "充值赠送合计", "消费合计", "可用余额",
                                                    "发卡日期", "失效日期", "卡状态", "备注" };

        private readonly string dir;

        public MemberImportTests()
        {
            // The GUID suffix gives every test instance a folder of its own.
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
            // The defaults satisfy both reconciliations. Overriding one of remain, total or
            // balance alone breaks one; for example, remain 600 is below 1000 - 300.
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
                    // Empty strings leave the cell uncreated rather than writing an empty value,
                    // so blank fields reach the reader as missing cells.
                    if (rows[r][c] != "") row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xlsx");
            // The stream is closed before the path is returned, so the view model reads a complete
            // file.
            using (var fs = File.Create(file)) book.Write(fs);
            return file;
        }

        [Fact]
        public void Check_PassesConsistentRows()
        {
            var vm = new MemberImportVM();
            // Two distinct cards with consistent figures pass, and the message is exactly the
            // success text.
            bool ok = vm.PreImportingCheck(Write(Header, Row("A1"), Row("A2")), out string msg);
            Assert.True(ok);
            Assert.True(vm.IsImportOk);
            Assert.Equal("全部验证成功;", msg);
        }

        [Fact]
        public void Check_ReportsEachFaultyRowBySheetRow()
        {
            var vm = new MemberImportVM();
            // Data rows start at sheet row 2. The four rows below are sheet rows 2 to 5; the first
            // two are valid.
            bool ok = vm.PreImportingCheck(Write(Header,
                Row("A1"),
                Row("A2"),
                Row("A1", remain: "600"),
                Row("A3", phone: "138-0000", total: "700", balance: "250")), out string msg);

            // Only the faulty rows produce lines. A row with several faults lists them all on one
            // line.
            Assert.False(ok);
            Assert.False(vm.IsImportOk);
            // Each row's message ends in a newline, so trimming the last one before splitting
            // gives one entry per faulty row.
            string[] lines = msg.TrimEnd('\n').Split('\n');
            Assert.Equal(2, lines.Length);
            // 重复的卡号指向它第一次出现的表格行（第 2 行）
            Assert.Equal("第4行：卡号重复，重复编号：A1，所在行2；第11列，【累计积分】减【已兑积分】不能大于【可用积分】！", lines[0]);
            // Columns count from 1, so the phone at index 7 is column 8. Balance 250 equals the
            // stated total 700 minus consumption 450, so only the phone and 500 + 100 < 700 are
            // reported.
            Assert.Equal("第5行：第8列，手机号必须为正整数！第14列，【充值金额】加【赠送金额】不能小于【充值赠送合计】！", lines[1]);
        }

        /// <summary>
        /// 导入：每行发一张卡（SaveMemberGuest），卡类型找不到先建；有充值赠送的记充值（SaveRecharge），有消费的记会员卡收款并把余额改成充值加赠送减消费，
        /// 累计积分与已兑积分各记一笔；全部卡号都已存在时导入失败
        /// </summary>
        [Fact]
        public void Import_IssuesCardsAndBooksBalancesAndPoints()
        {
            using (new LocalHost())
            {
                // Only 金卡 exists beforehand, so the second row's 银卡 has to be created during
                // import.
                MemberHost.MemberTypes.Add(new MemberTypeModel { Id = 7, TypeCode = "T01", TypeName = "金卡" });
                var silver = Row("A2", phone: "13900000000", total: "0", balance: "0");
                silver[3] = "银卡";
                // Clearing recharge, gift, consumption and all three point columns means the
                // silver card books no recharge, payment or points. Only A1 produces those
                // records.
                silver[11] = silver[12] = silver[14] = silver[8] = silver[9] = silver[10] = "";
                var vm = new MemberImportVM();

                Assert.True(vm.ImportExcelToMember(Write(Header, Row("A1"), silver)));
                Assert.Equal("成功", vm.Result);

                // Exactly one type is created, for the silver card. The next assertions show its
                // code, UHYLX3, becomes that card's MemberType.
                var newType = Assert.Single(MemberHost.Got<TUMemberType>());
                Assert.Equal(("银卡", "UHYLX3", "H001"), (newType.TypeName, newType.TypeCode, newType.HotelCode));
                // Issued cards carry a card number. The later balance update is a MemberModel
                // without one, which is how the two are told apart here.
                var cards = MemberHost.Got<MemberModel>().Where(m => m.CardNo != null).ToList();
                Assert.Equal(new[] { "A1", "A2" }, cards.Select(m => m.CardNo));
                var gold = cards[0];
                Assert.Equal(("张三", "13800000000", "T01", "888888", "UGUEST1", "HYA2", "H001", "u01"),
                    (gold.Name, gold.Tel, gold.MemberType, gold.Password, gold.ArchivesNo, gold.AccNo, gold.HotelCode, gold.Creater));
                Assert.Equal((1000, 300, 700, 450m, new DateTime(2040, 1, 1)), (gold.TotalScore, gold.TotalExchange, gold.RemainPoint, gold.TotalConsume, gold.InvalidDate));
                Assert.Equal("UHYLX3", cards[1].MemberType);
                var guest = MemberHost.Got<GuestModel>()[0];
                Assert.Equal(("110101199001011234", (short?)1, new DateTime(1990, 1, 1)), (guest.CertNo, guest.Sex, guest.Birthday));

                // 只有 A1 有充值：充值 500 赠送 100，消费 450 记会员卡收款，余额 150
                var recharged = Assert.Single(MemberHost.Got<TUMember>());
                // The recharge goes to member id 101, the same record whose balance and point log
                // are checked below.
                Assert.Equal((101L, "ACC101"), (recharged.Id.Value, recharged.AccNo));
                // Recorded as a triple: recharge 500 and gift 100 from columns 11 and 12, with 1
                // as the third item.
                Assert.Equal(Tuple.Create(500m, 100m, 1), Assert.Single(MemberHost.Got<Tuple<decimal, decimal, int>>()));
                var paid = Assert.Single(MemberHost.Got<THUnitAccount>());
                // Consumption of 450 is booked as one member-card payment against the recharged
                // account ACC101.
                Assert.Equal(("YW-JS-SK-HYK", 450m, "ACC101", "B01"), (paid.BusinessType, paid.Money.Value, paid.CustomAcc, paid.ClassNo));
                var balance = MemberHost.Got<MemberModel>().Single(m => m.CardNo == null);
                // Overage and ConsumeMoney both become 500 + 100 - 450 = 150.
                Assert.Equal((101L, 150m, 150m), (balance.Id.Value, balance.Overage.Value, balance.ConsumeMoney.Value));
                // Accumulated points of 1000 go to the point log; redeemed points of 300 go to the
                // exchange log below.
                Assert.Equal((101L, 1000), (Assert.Single(MemberHost.Got<TMPointLog>()).MemberId.Value, MemberHost.Got<TMPointLog>()[0].Point.Value));
                Assert.Equal(300, Assert.Single(MemberHost.Got<TMPointExchangeLog>()).UsePoint);

                // Clears what the first import recorded. The member type is added again before the
                // second import.
                MemberHost.Reset();
                MemberHost.MemberTypes.Add(new MemberTypeModel { Id = 7, TypeCode = "T01", TypeName = "金卡" });
                // Both card numbers are marked as existing, so every row is a duplicate. The
                // import fails and books no recharge.
                MemberHost.DuplicateCards.AddRange(new[] { "A1", "A2" });
                Assert.False(vm.ImportExcelToMember(Write(Header, Row("A1"), Row("A2"))));
                Assert.Equal("失败，所有记录重复！", vm.Result);
                Assert.Empty(MemberHost.Got<TUMember>());
            }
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
