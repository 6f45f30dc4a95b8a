/*
 * Checks the accepting branch of VerifyPasswordWindowVM.CollectionMethod against a member seeded
 * on the shared host, and records the lookup the view model sends.
 */
using ALMERO.SvcModel.Member;
using MELREVIO.CommonWindows.ViewModel;
using Xunit;

namespace CommonWindows.Tests
{
    /// <summary>
    /// 021 会员密码验证（VerifyPasswordWindowVM.CollectionMethod，免密额度之外的会员卡支付经它放行）。
    /// 空密码与错误密码两支以 010 NotificationShow（WPF 的 MessageBox）提示，Mono 下加载不了，只测放行的一支
    /// </summary>
    public class VerifyPasswordTests
    {
        [Fact]
        public void RightPassword_PassesAfterLookingUpTheNormalMemberOfThisCard()
        {
            using (new LocalHost())
            {
                // The seeded member matches the card and account numbers given to the view model,
                // and its password matches the one typed.
                MemberHost.Members.Add(new MemberModel { AccNo = "A01", CardNo = "8001", MemberState = 1, Password = "246810" });
                var vm = new VerifyPasswordWindowVM("8001", "A01") { Password = "246810" };

                Assert.True(vm.CollectionMethod());
                // Exactly one member query is sent, so the password check rests on that one
                // lookup.
                var q = Assert.Single(MemberHost.Queries);
                Assert.Equal("A01", q.AccNo);
                Assert.Equal("8001", q.CardNo);
                // The lookup asks for MemberState 1 together with the account and card numbers.
                Assert.Equal((short)1, q.MemberState);
            }
        }
    }
}
