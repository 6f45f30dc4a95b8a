using global::MemberManagement.ViewModel;
using MELREVIO.UnitManagement.Model;
using MELREVIO.UserManagement.ViewModel;
using Xunit;

namespace MemberManagement.Tests
{
    public class RulesTests
    {
        /// <summary>045 角色权限树（HRolePerm）：勾上级带下级，下级不一致时上级为半选，一致时随下级</summary>
        [Fact]
        public void RolePermTree_CascadesDownAndRollsUp()
        {
            var root = new HRolePerm();
            var a = new HRolePerm { parent = root };
            var b = new HRolePerm { parent = root };
            root.ThRolePerms.Add(a);
            root.ThRolePerms.Add(b);

            root.IsSelected = true;
            Assert.True(a.IsSelected == true && b.IsSelected == true);

            a.IsSelected = false;
            Assert.Null(root.IsSelected);
            Assert.True(b.IsSelected);

            b.IsSelected = false;
            Assert.False(root.IsSelected);
        }

        /// <summary>049 充值赠送档（RuleModel）：比例与金额二选一，切换时清掉另一种的值</summary>
        [Fact]
        public void RechargeRule_SwitchingModeClearsTheOtherValue()
        {
            var rule = new RuleModel();
            rule.RuleTMStoreValueMode.Ratio = 0.1;

            rule.IsMoney = true;
            Assert.False(rule.IsRate);
            Assert.Null(rule.RuleTMStoreValueMode.Ratio);
            Assert.True(rule.IsEnabledMoney && !rule.IsEnabledRate);

            rule.RuleTMAmountPresentRule.PresentAmount = 50m;
            rule.IsRate = true;
            Assert.False(rule.IsMoney);
            Assert.Null(rule.RuleTMAmountPresentRule.PresentAmount);
            Assert.True(rule.IsEnabledRate && !rule.IsEnabledMoney);
        }

        /// <summary>044 单位预收款打印的收款方式名称（CommonFun.GetPrintType）</summary>
        [Fact]
        public void PrePaymentPrintType_NamesKnownCodesOnly()
        {
            Assert.Equal("预收款-支付宝", CommonFun.GetPrintType("YW-DWYSK-AliPay"));
            Assert.Equal("预收款-微信", CommonFun.GetPrintType("YW-DWYSK-WXinPay"));
            Assert.Equal("", CommonFun.GetPrintType("YW-DWJS-SK-XJ"));
        }
    }
}
