/*
 * Drives the two companion-guest view models against LocalHost. TogetherViewModel edits the
 * companions of an occupied room and saves them through the together contract.
 * TogetherNewViewModel collects companions during check-in, including a read from the JiangXi
 * police interface, which a local HttpListener serves here. Each test opens the host before
 * building a view model, since the certificate names are already filled in right after
 * construction. Tests check what the host recorded and the prompts it collected.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using CheckIn.ViewModel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewCommon.ApiPolice.JiangXi;
using MELREVIO.Server.NewModel.ApiPolice;
using Xunit;

namespace CheckIn.Tests
{
    /// <summary>
    /// 同来住人：在住房修改（TogetherViewModel）按证件类型常量配证件、保存前要姓名与证件号、保存时挂订单与房号；
    /// 入住时登记（TogetherNewViewModel）空表给一空行、按客人证件类型配证件、换人保留备注、未知证件类型退回第一种、公安读回几人各占一行
    /// </summary>
    public class TogetherTests
    {
        [Fact]
        public void InHouseSave_NeedsNameAndIdThenSendsRowsUnderTheOrder()
        {
            using (var host = new LocalHost())
            {
                var rows = new ObservableCollection<TUTogether>
                {
                    new TUTogether { Name = "张三", IdNumber = "E123", CredTypeCode = "93" },
                    new TUTogether { Name = "李四", CredTypeCode = "11" }
                };
                // The check-in number, room and room code passed here are written onto every row
                // at save time. Each row's certificate name is taken from its CredTypeCode.
                var vm = new TogetherViewModel(rows, false, "D001", "808", "R808");
                Assert.Equal(new[] { "护照", "身份证" }, vm.TogetherObc.Select(x => x.CertModel.CertName));

                // host.Messages collects the prompts shown while the host is open.
                var messages = host.Messages;
                // The second row has no IdNumber, so saving stops with a prompt and nothing
                // reaches the host.
                Assert.False(vm.Save());
                Assert.Equal(new[] { "身份证号不能为空" }, messages);
                Assert.Null(CheckInHost.SavedRows);

                vm.TogetherObc[1].Together.IdNumber = "110101";
                // Item 1 of the list is 护照, because the host lists 身份证 first, so this row's code
                // becomes 93.
                vm.TogetherObc[1].CertModel = vm.TogetherObc[1].CertModelList[1];
                messages.Clear();
                Assert.True(vm.Save());
                Assert.Equal(new[] { "成功" }, messages);
                Assert.Equal("R808", CheckInHost.SavedRoomCode);
                Assert.All(CheckInHost.SavedRows, r => Assert.Equal(("D001", "808", "93"), (r.CheckInNo, r.RoomCode, r.CredTypeCode)));

                // The host's reply alone decides the outcome: false gives 失败 even when the rows
                // are valid.
                CheckInHost.SaveReply = false;
                messages.Clear();
                Assert.False(vm.Save());
                Assert.Equal(new[] { "失败" }, messages);
            }
        }

        [Fact]
        public void CheckInCompanions_BlankRowAddAndChangeKeepsRemark()
        {
            // 带客人打开时会深拷贝 TUGuest（取消时还原用），拷贝反射到 WPF 类型，Mono 下做不了，故从空表开始
            using (var host = new LocalHost())
            {
                // An empty guest array still gives one blank, unsaved row, set to the first
                // certificate type.
                var vm = new TogetherNewViewModel(new TUGuest[0]);
                var blank = Assert.Single(vm.TogetherObc);
                Assert.False(blank.IsSave);
                Assert.Equal("身份证", blank.CertModel.CertName);

                // AddTother builds a row from the guest and maps CertType 93 to 护照.
                vm.AddTother(new TUGuest { Name = "王五", CertNo = "E9", CertType = "93", Remark = "VIP" });
                var row = vm.TogetherObc[1];
                Assert.Equal("护照", row.CertModel.CertName);
                Assert.Equal(("王五", "93", "E9"), (row.Together.Name, row.Together.CredTypeCode, row.Together.IdNumber));

                // 77 is not a code the host lists, so the row falls back to the first type, 身份证.
                var other = new TUGuest { Name = "赵六", CertNo = "X1", CertType = "77", Address = "南昌" };
                // ChangeTogether puts the new guest on the row and copies the old guest's Remark
                // onto it.
                vm.ChangeTogether(row, other);
                Assert.Same(other, row.TuGuest);
                Assert.Equal("VIP", other.Remark);
                Assert.Equal("身份证", row.CertModel.CertName);
                Assert.Equal(("赵六", "X1", "南昌"), (row.Together.Name, row.Together.IdNumber, row.Together.Address));
            }
        }

        [Fact]
        public async Task CheckInCompanions_PoliceReadOfTwoGuestsFillsARowForEach()
        {
            // The key and IV strings are the same ones placed in Pamram1 and Pamram2 below, so the
            // view model works with the same values.
            var crypto = Crypto.Create(0, "UTF8", "1234567890abcdef", "fedcba0987654321");
            // The guest list is JSON that is encrypted and then base64-encoded, the form the
            // served "customers" field carries.
            string guests = Crypto.GetBase64FromString(crypto.Encrypt(
                "[{\"id_code\":\"E1\",\"name\":\"张三\",\"sex\":1},{\"id_code\":\"E2\",\"name\":\"李四\",\"sex\":2}]"), Crypto.GetEncoding("UTF8"));
            using (var host = new LocalHost())
            using (var police = new HttpListener())
            {
                police.Prefixes.Add("http://127.0.0.1:19472/");
                police.Start();
                // Answers exactly two requests, in order: first a status reply, then the encrypted
                // customer list.
                Task serve = Task.Run(() =>
                {
                    foreach (string reply in new[] { "{\"status\":200}", "{\"customers\":\"" + guests + "\"}" })
                    {
                        HttpListenerContext context = police.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes(reply);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                // This is set before the view model is built, so Getconfig hands it back as the
                // hotel's police configuration.
                CheckInHost.Police = new ApiPoliceType
                {
                    TypeName = "江西公安接口",
                    IsOpen = true,
                    Ipaddress = new Ipaddress { ipaddress = "http://127.0.0.1:19472/" },
                    Pamram1 = new Pamram1 { pamram1 = "1234567890abcdef" },
                    Pamram2 = new Pamram2 { pamram2 = "fedcba0987654321" }
                };
                var vm = new TogetherNewViewModel(new TUGuest[0]);
                vm.ReadID(0);
                // Waits until the listener has sent both replies before the rows are checked.
                await serve;
                // The starting blank row is not kept: the two guests give exactly two rows.
                Assert.Equal(new[] { ("张三", "E1"), ("李四", "E2") }, vm.TogetherObc.Select(x => (x.TuGuest.Name, x.TuGuest.CertNo)));
            }
        }
    }
}
