/*
 * Builds the confirm-Qunar-order view model around one reserve and sets up a refusal with a reason
 * type and free text. It checks that Refuse returns true and passes the order, the reason code and
 * the text to the host once, followed by one success message.
 */
using System.Linq;
using DestineManagement.ViewModel;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using Xunit;

namespace DestineManagement.Tests
{
    /// <summary>
    /// 确认去哪儿订单（ConfirmQunarOrder）：选“拒绝订单”、拒绝原因与录入的说明，确定即把订单、原因编码与说明送给服务器
    /// </summary>
    public class ConfirmQunarOrderTests
    {
        [Fact]
        public void RefusingSendsTheOrderWithTheChosenReasonAndText()
        {
            using (var host = new LocalHost())
            {
                var model = new DestineManagementBusModel { _Reserve = new TUReserve { OrderNo = "YD7", Hotelcode = "H001" } };
                var vm = new ConfirmQunarOrderVm(model);
                // The reason is picked by its displayed value; the view model translates it into a
                // code when it sends the refusal.
                vm.SelectReasonType = vm.ReasonTypeList.Single(r => r.ReasonValue == "价格不符");
                vm.Reason = "协议价不符";

                Assert.True(vm.Refuse(model));
                var refusal = Assert.Single(DestineHost.Refusals);
                // "5" is the code the view model sends for the chosen reason; the order number and
                // the typed text are passed through unchanged.
                Assert.Equal(("YD7", "5", "协议价不符"), (refusal.reserve.OrderNo, refusal.reasonType, refusal.reason));
                Assert.Equal("拒绝订单成功", host.Messages.Single());
            }
        }
    }
}
