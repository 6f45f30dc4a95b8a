/*
 * Tests HotelInfoMaintenanceVM against the Backstage local host. On load, the hotel returned by
 * SearchHHotel fills the form and its phone is split at the hyphen into area code and number.
 * SaveCommand sends the hotel to UpdateorAddHHotel and shows a message based on the reply. The
 * host's Replies queue supplies one answer per save that reaches the server, and host.Messages
 * collects the messages shown, in order.
 */
using Backstage.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace Backstage.Tests
{
    /// <summary>
    /// 酒店信息维护（HotelInfoMaintenance 页的“保存”即 SaveCommand → UpdateorAddHHotel）：页面载入本店信息，电话拆成区号与号码；
    /// 保存发回改过的信息与拼好的电话；已注册的酒店改了名称或电话，第三方酒店编码清空并提示注册码失效；酒店标志过大不保存
    /// </summary>
    public class HotelInfoTests
    {
        /// <summary>
        /// RegCode decides whether changing the name or phone clears QlyHotelCode; null means the
        /// hotel is not registered.
        /// </summary>
        private static THHotel Hotel(string regCode) =>
            new THHotel { Id = 3, HotelCode = "H001", Name = "西湖宾馆", Tel = "0571-88886666", QlyHotelCode = "Q9", RegCode = regCode, AccessToken = "tk" };

        [Fact]
        public void Save_SendsTheEditedHotelAndFollowsTheServerAnswer()
        {
            using (var host = new LocalHost())
            {
                BackstageHost.Hotels.Add(Hotel(null));
                // One reply per expected server call: 1 for the first save and 已存在 for the second.
                // The third save never reaches the host.
                foreach (var reply in new[] { "1", "已存在" }) BackstageHost.Replies.Enqueue(reply);

                var vm = new HotelInfoMaintenanceVM();
                Assert.Equal(("西湖宾馆", "0571", "88886666"), (vm.AddHotel.Name, vm.AreaCode, vm.TellPhone));
                vm.AddHotel.Name = "西湖饭店";
                vm.AddHotel.Address = "北山路 1 号";
                vm.TellPhone = "87654321";
                vm.SaveCommand.Execute(null);

                var sent = Assert.Single(BackstageHost.SavedHotels);
                // Unedited fields (Id, HotelCode, QlyHotelCode, AccessToken) travel unchanged, and
                // the phone is rebuilt as area code, hyphen, number.
                Assert.Equal(((long?)3, "H001", "西湖饭店", "0571-87654321", "北山路 1 号", "Q9", "tk"),
                    (sent.Id, sent.HotelCode, sent.Name, sent.Tel, sent.Address, sent.QlyHotelCode, sent.AccessToken));
                Assert.Equal(new[] { "保存成功" }, host.Messages);

                vm.SaveCommand.Execute(null);
                Assert.Equal("酒店已存在", host.Messages[1]);

                // 标志图片超过 50kb：不发给服务
                vm.HotelLogo = new byte[52251];
                vm.SaveCommand.Execute(null);
                Assert.Equal(2, BackstageHost.SavedHotels.Count);
                Assert.Equal("酒店标志图片太大建议为50kb以内", host.Messages[2]);
            }
        }

        [Fact]
        public void Load_PhoneWithoutAreaCodeOpensTheScreenWithAnEmptyAreaCode()
        {
            using (new LocalHost())
            {
                var hotel = Hotel(null);
                hotel.Tel = "88886666";
                BackstageHost.Hotels.Add(hotel);

                var vm = new HotelInfoMaintenanceVM();
                // With no hyphen in Tel, the whole value becomes the number and the area code is
                // empty.
                Assert.Equal(("", "88886666"), (vm.AreaCode, vm.TellPhone));
            }
        }

        [Fact]
        public void Save_RegisteredHotelLosesItsThirdPartyCodeWhenNameOrPhoneChanges()
        {
            using (var host = new LocalHost())
            {
                BackstageHost.Hotels.Add(Hotel("REG"));
                foreach (var reply in new[] { "1", "1" }) BackstageHost.Replies.Enqueue(reply);

                var vm = new HotelInfoMaintenanceVM();
                vm.AddHotel.Linkman = "王";
                // Changing only the link man keeps the third-party code, even though the hotel is
                // registered.
                vm.SaveCommand.Execute(null);
                Assert.Equal("Q9", BackstageHost.SavedHotels[0].QlyHotelCode);

                vm.AreaCode = "0572";
                vm.SaveCommand.Execute(null);
                // Changing the area code changes the phone, so the saved hotel has an empty
                // QlyHotelCode and 注册码失效! follows the success message.
                Assert.Equal(("0572-88886666", ""), (BackstageHost.SavedHotels[1].Tel, BackstageHost.SavedHotels[1].QlyHotelCode));
                Assert.Equal(new[] { "保存成功", "注册码失效!" }, host.Messages);
            }
        }
    }
}
