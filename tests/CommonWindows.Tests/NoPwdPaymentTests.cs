/*
 * Calls MemberNoPwdPayment.IsNoPwdPay for the restaurant payment path with a per-site limit seeded
 * on the shared host. It checks both sides of the limit and the isAlert output.
 */
using ALMERO.SvcModel.Dining;
using MELREVIO.CommonBusiness.Model;
using Xunit;

namespace CommonWindows.Tests
{
    /// <summary>
    /// 016 会员卡免密支付判断（MemberNoPwdPayment.IsNoPwdPay）的餐饮一支（027 BrushMemCardVM、044 BusinessSource 为 2）：
    /// 单次支付限额读 018 按门店保存的系统参数 HY_DCZFXE。两处调用方在同一方法里开 VerifyPasswordWindow，Mono 下加载不了，这里直接调用判断
    /// </summary>
    public class NoPwdPaymentTests
    {
        [Fact]
        public void Restaurant_PaysWithoutPasswordUpToTheSitesLimit()
        {
            using (new LocalHost())
            {
                // The limit is stored as the text "100" under hotel H001 and site S01, the same
                // codes the calls below pass.
                MemberHost.SysParas.Add(new SysParaModel { Code = "HY_DCZFXE", HotelCode = "H001", SiteCode = "S01", FirstValue = "100" });

                // An amount exactly equal to the limit still counts as no-password, and isAlert
                // stays false.
                Assert.True(MemberNoPwdPayment.IsNoPwdPay(100m, (short)MemberNoPwdPaymentEnum.HubPayment, out bool isAlert, "H001", "S01"));
                Assert.False(isAlert);
                // One cent over the limit needs the password, and isAlert turns true.
                Assert.False(MemberNoPwdPayment.IsNoPwdPay(100.01m, (short)MemberNoPwdPaymentEnum.HubPayment, out isAlert, "H001", "S01"));
                Assert.True(isAlert);
            }
        }
    }
}
