/*
 * Tests three reception query view models against the local host. Each test seeds ReceptionHost
 * and waits for the query the view model sends on construction. It then sets the user's criteria,
 * runs the search and waits for the second recorded query of that type. The recorded object shows
 * how the criteria were sent, and the view model's list shows the seeded row coming back.
 */
using System;
using System.Collections;
using System.Linq;
using Common;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;
using Reception.ViewModel;
using Xunit;

namespace Reception.Tests
{
    /// <summary>
    /// 预授权查询（QueryPreAuthorizationVM）、在住客人余额（GuestBalanceInquiryVm）与非在住客账务（TemporaryAccVm）：按用户填的条件查，查回的行带视图显示的各项
    /// </summary>
    public class BalanceQueryTests
    {
        [Fact]
        public void PreAuthorizationQuerySendsRoomAndNumberAndShowsTheRows()
        {
            using (new LocalHost())
            {
                ReceptionHost.PreAuths.Add(new PreAuthorizationModel { PreAuthorization = "YS88", Money = 500m, RoomNo = "8101", ValuedDate = new DateTime(2024, 6, 1) });
                var vm = new QueryPreAuthorizationVM();
                // Waiting for the load started by the constructor keeps its query at index 0, so
                // it cannot land after the search and shift the index.
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.Query<Hashtable>() != null);

                vm.RoomNo = "8101";
                vm.PreAuth = "YS88";
                vm.SearchCommand.Execute();
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.Query<Hashtable>(1) != null);
                var hash = ReceptionHost.Query<Hashtable>(1);
                // The room number travels under the key RoonNo as spelled, and the
                // pre-authorization number under PreAuthorization.
                Assert.Equal("8101", hash["RoonNo"]);
                Assert.Equal("YS88", hash["PreAuthorization"]);
                var row = vm.ItemList.Single();
                Assert.Equal("YS88", row.PreAuthorization);
                Assert.Equal(500m, row.Money);
                Assert.Equal(new DateTime(2024, 6, 1), row.ValuedDate);
            }
        }

        [Fact]
        public void GuestBalanceQuerySendsNameRoomAndCustomerAndShowsTheOrder()
        {
            using (new LocalHost())
            {
                ReceptionHost.Balances.Add(new GuestBalanceModel { OrderNo = "O2406", RoomNo = "8101", Name = "张三", StandardName = "散客价", DueCheckOutTime = new DateTime(2024, 6, 3, 12, 0, 0), Ye = -120m });
                var vm = new GuestBalanceInquiryVm(null, null);
                // 首次加载在 IsBusy 清掉后才汇总 Page.List，等到合计出来再查
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && vm.SumYe == -120m);

                vm.Name = "张三";
                vm.RoomNo = "8101";
                vm.TheCustomer = "协议单位";
                // IsChecked is sent as Channel "1", as asserted below.
                vm.IsChecked = true;
                vm.SearchCommand.Execute(null);
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.Query<TUOrder>(1) != null);
                var query = ReceptionHost.Query<TUOrder>(1);
                Assert.Equal("张三", query.Name);
                Assert.Equal("8101", query.RoomNo);
                Assert.Equal("协议单位", query.TheCustomer);
                // 含已离店
                Assert.Equal("1", query.Channel);
                var row = vm.AccountsOrdersList.Single();
                Assert.Equal("O2406", row.OrderNo);
                Assert.Equal("散客价", row.StandardName);
                Assert.Equal(new DateTime(2024, 6, 3, 12, 0, 0), row.DueCheckOutTime);
            }
        }

        [Fact]
        public void TemporaryAccountQuerySendsTheChosenStateAndDates()
        {
            using (new LocalHost())
            {
                var vm = new TemporaryAccVm(null, null);
                // Waits for the initial load's query before the state and dates change.
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.Query<TUOrderRela>() != null);

                // Choosing the state named 已结 is sent as InvoicState "3". InState carries
                // Constants.RZZT5, as asserted below.
                vm.SelectState = vm.StateList.First(s => s.Name == "已结");
                vm.BeginDateTime = new DateTime(2024, 5, 1);
                vm.EndDateTime = new DateTime(2024, 5, 3);
                // 查询（TemporaryAcc.RbtQueryClick）
                vm.QueryUOrderRela(Constants.PageIndex, Constants.Pagesize);
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy && ReceptionHost.Query<TUOrderRela>(1) != null);
                var query = ReceptionHost.Query<TUOrderRela>(1);
                Assert.Equal("3", query.InvoicState);
                Assert.Equal(Constants.RZZT5, query.InState);
                Assert.Equal(new DateTime(2024, 5, 1), query.CreateBeginTime);
                Assert.Equal(new DateTime(2024, 5, 3), query.CreateEndTime);
            }
        }
    }
}
