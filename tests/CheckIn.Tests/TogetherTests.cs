using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CheckIn.ViewModel;
using MELREVIO.Server.Models.User;
using Xunit;

namespace CheckIn.Tests
{
    /// <summary>
    /// 同来住人：在住房修改（TogetherViewModel）按证件类型常量配证件、保存前要姓名与证件号、保存时挂订单与房号；
    /// 入住时登记（TogetherNewViewModel）空表给一空行、按客人证件类型配证件、换人保留备注、未知证件类型退回第一种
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
                // "R808" is what the save sends as roomCode. "808" and "D001" end up on every row.
                var vm = new TogetherViewModel(rows, false, "D001", "808", "R808");
                // Names come from the constants: "93" resolves to 护照 and "11" to 身份证.
                Assert.Equal(new[] { "护照", "身份证" }, vm.TogetherObc.Select(x => x.CertModel.CertName));

                var messages = host.Messages;
                // The second row has no IdNumber, so nothing is sent to the server.
                Assert.False(vm.Save());
                Assert.Equal(new[] { "身份证号不能为空" }, messages);
                Assert.Null(CheckInHost.SavedRows);

                vm.TogetherObc[1].Together.IdNumber = "110101";
                // CertModelList follows the constants order (11, 93), so index 1 is "93". That is
                // why every saved row carries "93".
                vm.TogetherObc[1].CertModel = vm.TogetherObc[1].CertModelList[1];
                messages.Clear();
                Assert.True(vm.Save());
                Assert.Equal(new[] { "成功" }, messages);
                Assert.Equal("R808", CheckInHost.SavedRoomCode);
                Assert.All(CheckInHost.SavedRows, r => Assert.Equal(("D001", "808", "93"), (r.CheckInNo, r.RoomCode, r.CredTypeCode)));

                CheckInHost.SaveReply = false;
                messages.Clear();
                Assert.False(vm.Save());
                // The server answering false makes Save return false with the failure message.
                Assert.Equal(new[] { "失败" }, messages);
            }
        }

        [Fact]
        public void CheckInCompanions_BlankRowAddAndChangeKeepsRemark()
        {
            // 带客人打开时会深拷贝 TUGuest（取消时还原用），拷贝反射到 WPF 类型，Mono 下做不了，故从空表开始
            using (var host = new LocalHost())
            {
                var vm = new TogetherNewViewModel(new TUGuest[0]);
                var blank = Assert.Single(vm.TogetherObc);
                // The blank row starts unsaved.
                Assert.False(blank.IsSave);
                // The default certificate is the first constant type.
                Assert.Equal("身份证", blank.CertModel.CertName);

                vm.AddTother(new TUGuest { Name = "王五", CertNo = "E9", CertType = "93", Remark = "VIP" });
                var row = vm.TogetherObc[1];
                Assert.Equal("护照", row.CertModel.CertName);
                Assert.Equal(("王五", "93", "E9"), (row.Together.Name, row.Together.CredTypeCode, row.Together.IdNumber));

                var other = new TUGuest { Name = "赵六", CertNo = "X1", CertType = "77", Address = "南昌" };
                // Unknown type "77" falls back to the first type. The old guest's Remark "VIP"
                // moves onto the new guest.
                vm.ChangeTogether(row, other);
                Assert.Same(other, row.TuGuest);
                Assert.Equal("VIP", other.Remark);
                Assert.Equal("身份证", row.CertModel.CertName);
                Assert.Equal(("赵六", "X1", "南昌"), (row.Together.Name, row.Together.IdNumber, row.Together.Address));
            }
        }
    }
}
