using System.Linq;
using Common;
using MarketManager.ViewModel;
using MELREVIO.Server.Models.Market;
using Microsoft.Practices.Unity;
using Xunit;

namespace MarketManager.Tests
{
    /// <summary>提成方式（AddAccruleViewModel）：上级方式的列表与选定、输入检查、保存结果的处理</summary>
    public class AccrualTypeTests
    {
        private static void Types()
        {
            RuleHost.Accrules.Add(new TMAccrule { Id = 7, Code = "0", Accruletype = "房费" });
            RuleHost.Accrules.Add(new TMAccrule { Id = 8, Code = "0", Accruletype = "餐费" });
            RuleHost.Accrules.Add(new TMAccrule { Id = 9, Code = "7", Accruletype = "房费提成" });
        }

        [Fact]
        public void List_OffersTopLevelTypes_AddTakesFirst_EditTakesParent()
        {
            using (new LocalHost())
            {
                Types();
                var vm = new AddAccruleViewModel(new UnityContainer()) { IsAdd = true };
                vm.InitializeList();
                Assert.Equal(new long?[] { 7, 8 }, vm.Accrule.Select(a => a.Id));
                Assert.Equal(7, vm.SelectItem.Id);

                vm = new AddAccruleViewModel(new UnityContainer()) { AddMAccrule = new TMAccrule { Code = "8" } };
                vm.InitializeList();
                Assert.Equal(8, vm.SelectItem.Id);
            }
        }

        [Fact]
        public void Save_NeedsAType_SendsParentId_NotifiesViewOnlyOnSuccess()
        {
            using (var host = new LocalHost())
            {
                Types();
                var vm = new AddAccruleViewModel(new UnityContainer()) { IsAdd = true };
                vm.InitializeList();
                var notified = 0;
                vm.NotfityViewEvent += (s, e) => notified++;

                vm.SaveHandle();
                Assert.False(vm.CanSave);
                Assert.Empty(RuleHost.SavedAccrules);
                Assert.Equal(Constants.NAMENOTNULL, host.Messages.Single());

                vm.AddMAccrule = new TMAccrule { Accruletype = "会员提成", Daymoney = 100m, Point = 2 };
                Assert.True(vm.CanSave);
                RuleHost.Replies.Enqueue(Constants.ERROR2);
                RuleHost.Replies.Enqueue(Constants.SUCCESS);
                vm.SaveHandle();
                Assert.Equal(Constants.ERROR9, host.Messages.Last());
                Assert.Equal(0, notified);
                vm.SaveHandle();
                Assert.Equal(Constants.SUCCESS, host.Messages.Last());
                Assert.Equal(1, notified);

                var sent = RuleHost.SavedAccrules.Last();
                Assert.Equal("7", sent.Code);
                Assert.Equal("会员提成", sent.Accruletype);
                Assert.Equal(2, sent.Point);
            }
        }
    }
}
