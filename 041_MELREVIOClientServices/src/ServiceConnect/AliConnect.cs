// 补写：首次提交缺少 ServiceConnect.AliConnect（041 里没有），按调用方（AccountsProcessVm.AlipayKioskAndPoliceUpload 的 SetAliZiZhiJi：
// 自助机支付宝退款）写出，转到 022 的契约 IAliService.AliPayRefund。
using MELREVIO.Server.Contracts.ZiZhuJi;
using MELREVIO.Server.Models.ZiZhuJi;
using MELREVIO.Shared.ServiceInvoke;

namespace MELREVIO.Client.Services.ServiceConnect
{
    /// <summary>
    /// Static pass-through to the IAliService refund call; it keeps no state.
    /// </summary>
    public class AliConnect
    {
        /// <summary>
        /// 支付宝自助机退款
        /// </summary>
        public static bool AliPayRefundByAli(SelfServiceSettle settle)
        {
            // Runs the call through CommonServiceInvoke and returns the service's bool unchanged;
            // settle is not checked here, so it reaches the service as given.
            return CommonServiceInvoke.Invoke<IAliService, bool>(client => client.AliPayRefund(settle));
        }
    }
}
