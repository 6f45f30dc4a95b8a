/*
 * Checks that the new-agency dialog's entries reach the service and that the receivables query
 * pages with its chosen filters. FilledNew builds a view model whose list choices come from
 * CustomerHost's fixed answers: type MT1, standard S1, user U1, serial ZJ0001 and room types R01
 * and R02. The tests then read CustomerHost.SavedMedi and AccountQueries, which the host fills as
 * calls arrive.
 */
using System.Linq;
using CustomerManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Xunit;

namespace CustomerManagement.Tests
{
    /// <summary>
    /// 新增中介（AddIntermediaryWindow 的各项经 AddIntermediaryViewModel.Save 送到服务）与中介收款查询的翻页
    /// </summary>
    public class IntermediaryTests
    {
        /// <summary>
        /// Builds an entry that passes every check; each test then changes one field to trigger a
        /// single refusal.
        /// </summary>
        private static AddIntermediaryViewModel FilledNew()
        {
            // The empty TUMedi makes Save take the new-agency path, which draws a code from
            // GetSerialNo.
            var vm = new AddIntermediaryViewModel(new TUMedi());
            vm._uMedi.MediName = "携程";
            vm._uMedi.LinkMan = "张三";
            vm._uMedi.Mobile = "13800000000";
            vm._MediTypeItem = vm._MediTypeList[0];
            vm._SelectStandard = vm.AllStandardObc[0];
            vm.ThUser = vm.ThUserObc[0];
            // 无限制 is the attach option that is later stored as -1.
            vm._AttachItem = "无限制";
            vm._RebateItem = vm._RebateList.First(r => r._RebateTitle == "按房费");
            // Ratio 10 and rebate 3 are joined into the sent Ratio string 10|3.
            vm._ratio = 10;
            vm._back_ratio = 3;
            return vm;
        }

        [Fact]
        public void AddIntermediary_SendsTheUsersEntriesWithNewCodeAndRoomPrices()
        {
            using (new LocalHost())
            {
                Assert.True(FilledNew().Save());
                var (medi, prices) = CustomerHost.SavedMedi.Single();
                // ZJ0001 is the host's serial number; MT1, S1 and U1 are the first entries of the
                // lists the host returned.
                Assert.Equal(("ZJ0001", "携程", "张三", "13800000000", "MT1", "S1", "U1"),
                    (medi.MediCode, medi.MediName, medi.LinkMan, medi.Mobile, medi.TypeCode, medi.Standard, medi.UserId));
                // 无限制记作 -1；按房费（1）的比例与返佣以“|”相连
                Assert.Equal((-1m, (short)1, "10|3"), (medi.AttachAmount, medi.ArchMode, medi.Ratio));
                // 新中介各房型取房型的中介价，起步价为其一半，行记到新编码下
                var r01 = prices.Single(p => p.RoomTypeCode == "R01");
                // R01 has an agency price of 200, so the start price is 200 / 2 = 100; 30 is its
                // hourly price, and the row carries the new code ZJ0001.
                Assert.Equal((200m, 100m, 30m, "ZJ0001"), (r01.RoomPrice, r01.StartPrice, r01.AddUnitTimePrice, r01.MediCode));
                // One price row per room type the host lists, R01 and R02.
                Assert.Equal(2, prices.Count);
            }
        }

        [Fact]
        public void Save_RefusesIncompleteEntries_AndShowsTheServersRefusal()
        {
            using (var host = new LocalHost())
            {
                var vm = FilledNew();
                // A contact made only of whitespace counts as empty.
                vm._uMedi.LinkMan = " ";
                Assert.False(vm.Save());
                vm._uMedi.LinkMan = "张三";
                vm._ratio = 0;
                // A ratio of 0 is refused as an invalid commission setting.
                Assert.False(vm.Save());
                vm._ratio = 10;
                vm._AttachItem = "五百";
                // A non-numeric attach amount is refused before any call is made.
                Assert.False(vm.Save());
                // None of the three refusals reached the host.
                Assert.Empty(CustomerHost.SavedMedi);

                vm._AttachItem = "500";
                // Any reply other than the success constant is shown as a message and makes Save
                // return false.
                CustomerHost.MediReply = "中介名称已存在";
                Assert.False(vm.Save());
                // The numeric text 500 is parsed and sent as 500.
                Assert.Equal(500m, CustomerHost.SavedMedi.Single().medi.AttachAmount);
                // Messages appear in the order the refusals happened, the last one being the
                // server's reply text.
                Assert.Equal(new[] { "联系人不能为空", "返佣设置不合法", "挂账额度不能为字符,请输入数字", "中介名称已存在" }, host.Messages);
            }
        }

        [Fact]
        public void ReceivablesPageChange_QueriesThatPageWithTheChosenFilters()
        {
            using (new LocalHost())
            {
                var vm = new IntermediarReceivablesQueryViewModel();
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy);
                vm.SelectedReceivablesType = "预收款";
                vm.SelectedPaymentType = "微信";
                vm.BillIntermediaryCondition = vm.BillIntermediaryList.Single();

                // The command's argument is the page index sent with the query.
                vm.PageChangedCommand.Execute(3);
                TestShared.LocalHostBase.WaitUntil(() => !vm.IsBusy);

                THUnitAccount query;
                PageUtil page;
                // The host records the query and page as a tuple under the list's lock, so they
                // are deconstructed inside it.
                lock (CustomerHost.AccountQueries) (query, page) = CustomerHost.AccountQueries.Last();
                Assert.Equal((3, "预收款全部", "微信", "M01"), (page.PageIndex, query.PaymentType, query.ReceivablesType, query.CustomAcc));
                // 500 is the single row the host returns for every account query.
                Assert.Equal(500m, vm.ReceivablesModel.List.Single().Money);
            }
        }
    }
}
