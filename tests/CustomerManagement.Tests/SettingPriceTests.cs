/*
 * Covers the single-day agency forward price dialog against CustomerHost. SaveHandle sends the row
 * and flag through SaveOrUpdateForwardPriceMediSingle, which stores them in CustomerHost.Saved and
 * answers SaveReply. Row() has no old price, so the save first fetches the agreed price for
 * M01/R01 from the commission service.
 */
using System;
using CustomerManagement.ViewModel;
using MELREVIO.Server.NewModel.Hotel;
using Xunit;

namespace CustomerManagement.Tests
{
    /// <summary>
    /// 单日远期价（中介）：未存原价时先取中介协议房价作原价再存新价；选“恢复原价”清空并锁住价格；服务回失败时提示“价格修改失败”
    /// </summary>
    public class SettingPriceTests
    {
        /// <summary>
        /// OldPrice is left unset here, which makes the save look up the agreed price.
        /// </summary>
        private static THForwardPriceMedi Row() =>
            new THForwardPriceMedi { MediCode = "M01", MediName = "携程", RoomTypeCode = "R01", RoomTypeName = "标间", Date = new DateTime(2024, 5, 1) };

        [Fact]
        public void MediSave_TakesOldPriceFromRakeBackThenSendsNewPrice()
        {
            using (new LocalHost())
            {
                var vm = new SettingPriceVM(3, Row()) { Price = 199m };
                Assert.True(vm.SaveHandle());
                // 288 is the host's agreed price for M01/R01; the new price 199 is sent with flag
                // 0.
                Assert.Equal((288m, 199m, 0), (CustomerHost.Saved.Value.row.OldPrice, CustomerHost.Saved.Value.row.Price, CustomerHost.Saved.Value.flag));
            }
        }

        [Fact]
        public void RestoreOriginalPrice_ClearsPrice_AndFailedSaveIsShown()
        {
            using (var host = new LocalHost())
            {
                // Makes the host's save answer false, so the failure message is shown.
                CustomerHost.SaveReply = false;
                var vm = new SettingPriceVM(3, Row()) { Price = 199m, EventTarget = 1 };
                // The command reads EventTarget 1 (restore original) and clears the price.
                vm.SelectEventTargetCommand.Execute();
                // After restoring, the price is null and the price box is disabled.
                Assert.Equal((null, false), (vm.Price, vm.TxtIsEnable));
                Assert.False(vm.SaveHandle());
                // The null price is still sent, now with flag 1.
                Assert.Equal((null, 1), (CustomerHost.Saved.Value.row.Price, CustomerHost.Saved.Value.flag));
                Assert.Equal(new[] { "价格修改失败" }, host.Messages);
            }
        }
    }
}
