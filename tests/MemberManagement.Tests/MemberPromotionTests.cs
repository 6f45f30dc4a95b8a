/*
 * Runs a member promotion through MemberPromotionVM inside the local host and checks what reaches
 * the service. It expects the member with the rule's new type, and with points and consumption
 * money reduced by the rule. It also expects one promotion log, one point log and one card-fee
 * account entry.
 */
using System.Collections.Generic;
using ALMERO.SvcModel.Member;
using MELREVIO.MemberManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Member;
using MELREVIO.Server.Models.User;
using Xunit;

namespace MemberManagement.Tests
{
    /// <summary>会员升级，经视图模型走到本机宿主</summary>
    public class MemberPromotionTests
    {
        /// <summary>
        /// 042 会员升级（MemberPromotionView）：按所选规则发去新级别、扣除积分后的可用积分与扣除卡费后的余额，连同升级记录、积分记录与卡费账务
        /// </summary>
        [Fact]
        public void Promotion_SendsTheNewLevelWithPointsAndFeeDeducted()
        {
            using (new LocalHost())
            {
                var member = new MemberModel { Id = 5, CardNo = "8001", AccNo = "ACC5", RemainPoint = 300, ConsumeMoney = 1000, Overage = 1000 };
                var rule = new MPromotionrule { Newtypecode = "T02", TypeNameOld = "银卡", TypeNameNew = "金卡", Deductpoint = 100, Deductcardcost = 50 };
                var vm = new MemberPromotionVM(member, new List<MPromotionrule> { rule }) { SelectedRule = rule };
                // The assertions below only read what MemberHost recorded during Promote.
                LocalHost.BoxAside(() => vm.Promote());

                var sent = Assert.Single(MemberHost.Got<TUMember>());
                // 300 points minus Deductpoint 100 gives 200, and 1000 minus Deductcardcost 50
                // gives 950.
                Assert.Equal((5L, "T02", 200, 950m), (sent.Id.Value, sent.MemberType, sent.RemainPoint.Value, sent.ConsumeMoney.Value));
                var log = Assert.Single(MemberHost.Got<TMPromotionLog>());
                Assert.Equal(("PROM1", "银卡", "金卡", 100), (log.LogCode, log.OldCardType, log.NewCardType, log.Point.Value));
                // The point log records the deduction as a negative amount.
                Assert.Equal(-100, Assert.Single(MemberHost.Got<TMPointLog>()).Point);
                Assert.Equal(("ACC5", 50m), (Assert.Single(MemberHost.Got<THUnitAccount>()).CustomAcc, MemberHost.Got<THUnitAccount>()[0].Money.Value));
            }
        }
    }
}
