/*
 * Runs two guest-profile saves against the local host: blacklisting a guest and giving stored time
 * to other guests. Each test seeds GuestHost's static lists and drives the view model the window
 * would use. It then reads back what the host recorded, which is what the view model sent over the
 * service. xUnit builds a new instance per test, so the constructor logs in user U07 at hotel H001
 * before each one. The blacklist test expects that operator on the saved guest.
 */
using System.Collections.Generic;
using System.Linq;
using GuestInformation.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using Model.UserModels;
using Xunit;

namespace GuestInformation.Tests
{
    /// <summary>
    /// 039 客人档案的保存：标记黑名单（MainGuest 行上“黑名单”、MoreGuestInfo 的“黑名单”打开的 Black 窗口，BlackViewModel）
    /// 与赠时转赠（GiftCs 窗口，GiftCsVM）经本机宿主
    /// </summary>
    public class GuestProfileTests
    {
        public GuestProfileTests()
        {
            Common.User.SetUser(new HUser { UserId = "U07", HotelCode = "H001", HHotels = new List<THHotel>() });
        }

        [Fact]
        public void Blacklist_SavesTheStoredGuestWithTheChosenReasonAndTheOperator()
        {
            using (var host = new LocalHost())
            {
                // The stored guest has a different name from the row passed to Init below. The
                // asserts can therefore tell that the server's copy, not the window's row, was
                // saved.
                GuestHost.Guests.Add(new TUGuest { Id = 42, ArchivesNo = "A42", Name = "张三", CertNo = "110101199001011234", Mobile = "13800000000" });
                GuestHost.Remarks.Add(new THBusinessRemark { BusiType = "LH", Content = "逃单" });
                var vm = new BlackViewModel();

                // 窗口传来的是列表行上的客人，视图模型按 Id 重查后在服务端那份上拉黑
                vm.Init(new TUGuest { Id = 42, Name = "旧名" });
                // Init asks for remarks by business type. The host recorded a single query with
                // type LH and returned the one seeded remark.
                Assert.Equal(new[] { "LH" }, GuestHost.RemarkTypes);
                Assert.Equal("逃单", Assert.Single(vm.BusinessRemarkList).Content);
                // The trailing space is kept; BlackReason is saved exactly as selected.
                vm._SelectRemark = "逃单 ";

                // The saved guest keeps the stored name and mobile and gains Black 1, the reason,
                // operator U07 and a time. It is sent with a null order number and isEdit true,
                // and a single success message is shown.
                Assert.True(vm.UpdateGuestInfo());
                var saved = Assert.Single(GuestHost.Updates);
                Assert.Equal(42, saved.guest.Id);
                Assert.Equal("张三", saved.guest.Name);
                Assert.Equal("13800000000", saved.guest.Mobile);
                Assert.Equal((short)1, saved.guest.Black);
                Assert.Equal("逃单 ", saved.guest.BlackReason);
                Assert.Equal("U07", saved.guest.BlackCreater);
                Assert.NotNull(saved.guest.BlackTime);
                Assert.Null(saved.orderNo);
                Assert.True(saved.isEdit);
                Assert.Equal(new[] { Common.Constants.SUCCESS }, host.Messages);
            }
        }

        [Fact]
        public void GiftTransfer_SendsNonZeroTimesAndOnlyNewlyAddedGuestsAsTransfers()
        {
            using (new LocalHost())
            {
                var from = new TUGuest { ArchivesNo = "A01", Name = "赠出人", TotalStorageTime = 10m };
                // The host returns both bound guests for any archive number. It records the number
                // asked for, which must be the giver's A01.
                GuestHost.BoundGuests.Add(new TUGuest { ArchivesNo = "B01", TotalStorageTime = 3m });
                GuestHost.BoundGuests.Add(new TUGuest { ArchivesNo = "B02", TotalStorageTime = 1m });
                var vm = new GiftCsVM(from);
                Assert.Equal(new[] { "A01" }, GuestHost.BindingArchives);
                // Rows loaded from the binding query carry Flag 1; a row added in the window
                // carries 0.
                Assert.True(vm.GuestList.All(g => g.Flag == 1));

                // 窗口“添加”进来的客人 Flag 为 0；只有填了时长的行记存时，只有新加的客人记转赠关系
                vm.GuestList.Add(new GuestModelForCS { Guest = new TUGuest { ArchivesNo = "C01", TotalStorageTime = 0m }, Flag = 0 });
                // Rows 0 (B01) and 2 (C01) get times, and B02 in row 1 stays at zero. The save
                // therefore sends two time records in list order, plus one transfer for C01, the
                // only Flag 0 row.
                vm.GuestList[0].StorageTime = 2;
                vm.GuestList[2].StorageTime = 4;

                Assert.True(vm.SaveCSGuest());
                var t = Assert.Single(GuestHost.Transfers);
                Assert.Equal("A01", t.from.ArchivesNo);
                Assert.Equal(new[] { "B01", "C01" }, t.times.Select(x => x.ArchivesNo));
                Assert.All(t.times, x => Assert.Equal("6", x.Type));
                Assert.Equal(new[] { 2m, 4m }, t.times.Select(x => x.StorageTime));
                // Each time record carries the receiver's balance as loaded (3 and 0), not raised
                // by the amount given.
                Assert.Equal(new[] { 3m, 0m }, t.times.Select(x => x.TotalStorageTime));
                var transfer = Assert.Single(t.transfers);
                Assert.Equal("A01", transfer.FromArchivesNo);
                Assert.Equal("C01", transfer.ToArchivesNo);

                // 服务端答复不是 1 即保存失败，窗口留着
                GuestHost.TransferAnswer = 0;
                Assert.False(vm.SaveCSGuest());
            }
        }
    }
}
