using System.Collections.Generic;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.Billing;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using Xunit;

namespace FrontManage.Tests
{
    /// <summary>027 开台（营业 → 点空台 → OpenTabView 的“开台” → OpenTabVM.OpenComm → FrontConnect.OpenTableBusinessHandle）</summary>
    public class OpenTableTests
    {
        private static OpenTabVM OpenDialog()
        {
            FrontHost.Waiters = new List<UsersModel> { new UsersModel { UserId = "W07", Name = "张三" } };
            FrontHost.BillingMethods = new List<YDBillingMethod> { new YDBillingMethod { BillingMethodCode = "B1", BillingMethodName = "午市" } };
            return new OpenTabVM(new TableStateModel { TableCode = "T05", TableNumber = "A05", TableName = "五号桌", PeopleNum = 4, TableAreaCode = "AR1" });
        }

        /// <summary>开台后关闭开台窗（"CloseOpenTab"）；返回是否收到</summary>
        private static bool OpenAndWatchClose(OpenTabVM vm)
        {
            var closed = false;
            var watcher = new object();
            Messenger.Default.Register<string>(watcher, msg => closed |= msg == "CloseOpenTab");
            try
            {
                Session.Run(vm.OpenComm);
            }
            finally
            {
                Messenger.Default.Unregister(watcher);
            }
            return closed;
        }

        /// <summary>
        /// 用户填的人数、服务员、账单方案与联台的桌台随开台请求送到服务端，单号、关联号取自流水号服务；
        /// 服务端开台成功后开台窗关闭
        /// </summary>
        [Fact]
        public void OpenSendsTheFormToTheServer()
        {
            using (new LocalHost())
            {
                Session.SignIn("CYTSQX0002");
                FrontHost.OpenReply = true;
                var vm = OpenDialog();
                Assert.Equal("请选择", vm.UserList[0].Name);
                vm.Order.DinerNum = 6;
                vm.SelectedUser = vm.UserList[1];
                vm.SelectedBillingMethod = vm.BillingMethods[1];
                vm.TableList.Add(new TableModel { TableCode = "T06", TableNumber = "A06" });

                Assert.True(OpenAndWatchClose(vm));

                var sent = Assert.Single(FrontHost.Opened);
                Assert.Equal(6, sent.order.DinerNum);
                Assert.Equal("T05", sent.order.TableCode);
                Assert.Equal("W07", sent.order.Waiter);
                Assert.Equal("张三", sent.order.WaiterName);
                Assert.Equal("B1", sent.order.BillingMethodCode);
                Assert.Equal("U01", sent.order.Creater);
                Assert.Equal("S01", sent.order.SiteCode);
                Assert.Equal((short?)0, sent.order.OrderType);
                Assert.Equal(new List<string> { "UDDH", "DDGX" }, FrontHost.SerialRequests);
                Assert.Equal("UDDH-1", sent.order.OrderNo);
                Assert.Equal("DDGX-2", sent.order.RelaCode);
                Assert.Equal("T06", Assert.Single(sent.tables).TableCode);
                Assert.Equal("S01", sent.log.SideCode);
            }
        }

        /// <summary>
        /// 没有开台权限、没填人数、宴席桌数不是正整数时不开台；宴席按桌数开、账单方案回到“请选择”（空），
        /// 团餐带团餐编码；服务端不接受时开台窗不关
        /// </summary>
        [Fact]
        public void OpenRulesDecideWhatIsSent()
        {
            using (new LocalHost())
            {
                FrontHost.Groups = new List<YDGroupDinner> { new YDGroupDinner { GroupCode = "G1", GroupName = "会议团" } };

                Session.SignIn();
                var vm = OpenDialog();
                vm.Order.DinerNum = 6;
                Session.Run(vm.OpenComm);
                Assert.Empty(FrontHost.Opened);

                Session.SignIn("CYTSQX0002");
                vm.Order.DinerNum = null;
                Session.Run(vm.OpenComm);
                Assert.Empty(FrontHost.Opened);

                vm.Order.DinerNum = 10;
                vm.SelectedBillingMethod = vm.BillingMethods[1];
                vm.IsBanquet = true;
                vm.BanquetCount = 0;
                Session.Run(vm.OpenComm);
                Assert.Empty(FrontHost.Opened);

                vm.BanquetCount = 3;
                Assert.False(OpenAndWatchClose(vm));
                var banquet = Assert.Single(FrontHost.Opened).order;
                Assert.Equal((short?)1, banquet.OrderType);
                Assert.Equal((short?)3, banquet.BanquetTable);
                Assert.Null(banquet.BillingMethodCode);

                vm = OpenDialog();
                vm.Order.DinerNum = 8;
                vm.IsGroupDinner = true;
                Session.Run(vm.OpenComm);
                var group = FrontHost.Opened[1].order;
                Assert.Equal((short?)2, group.OrderType);
                Assert.Equal("G1", group.GroupDinnerCode);
            }
        }
    }
}
