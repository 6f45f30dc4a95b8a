// 补写：首次提交缺少 ServiceConnect.AutoChargingConnect（041 里没有），按调用方（GuestCSDetuctVm、
// VoucherVerification：取订单的自动计费账目）写出，转到 022 的契约 IAutoChargingService.GetAutoChargingAccount。
using MELREVIO.Server.Contracts.AutoCharging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.ServiceInvoke;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// Static pass-through to the auto-charging service; it holds no state.
    /// </summary>
    public class AutoChargingConnect
    {
        /// <summary>
        /// 取订单的自动计费账目
        /// </summary>
        public static THAccounts GetAutoChargingAccount(string orderNo, string hotelCode)
        {
            // Forwards orderNo and hotelCode unchanged through CommonServiceInvoke and returns the
            // THAccounts the service sends back; neither argument is checked here.
            return CommonServiceInvoke.Invoke<IAutoChargingService, THAccounts>(client => client.GetAutoChargingAccount(orderNo, hotelCode));
        }
    }
}
