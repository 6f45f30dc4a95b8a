/*
 * Runs the cash and bank-card collection view model against the local front host. Amounts are in
 * fen (hundredths of a yuan). Commands run through Session.Run, which swallows the missing-WPF
 * failure at the closing notice. The tests check what reaches SaveAccounts or SaveCheckOut: the
 * net cash row, the oddment row placed before the receipt row, and requests the view model refuses
 * to send. They also check the refresh request on an "unbalanced" reply and checkout when no
 * oddment limit is set.
 */
using System.Collections.Generic;
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using Xunit;

namespace FrontManage.Tests
{
    /// <summary>
    /// 027 结账收款（点菜窗的结账面板 → 现金/银行卡 → CollectionView 的“收款”“结账” →
    /// CollectionVM → FrontConnect.SaveAccounts / SaveCheckOut）
    /// </summary>
    public class CheckoutTests
    {
        /// <summary>订单余额 128.00 元（金额以分计）</summary>
        private static CollectionVM Collect(string type)
        {
            // The order, table and batch numbers are copied into the saved rows. Consume 12800
            // becomes the receivable.
            var account = new OrderAccountsSet { UOrder = new YUOrder { OrderNo = "UDDH-9", TableNumber = "A05", BatchNumber = "B02" } };
            account.Consume = 12800;
            var dishes = new List<YUOrderDishes> { new YUOrderDishes { DishCode = "D1", DishName = "清蒸鲈鱼", SumMoney = 12800 } };
            return new CollectionVM(type, account, dishes, new List<OrderSurcharge>(), new List<YUOperation>());
        }

        /// <summary>现金收 130.00、找零 2.00、备注：结账把订单、净收 128.00 的现金账与全单消费送到服务端</summary>
        [Fact]
        public void CheckOutSendsTheBalancedBill()
        {
            using (new LocalHost())
            {
                // Signs in as U01 at site S01 with the one permission code these tests grant.
                Session.SignIn("CYTSQX0008");
                FrontHost.SaveReply = "结账成功";
                var vm = Collect("cash");
                Assert.Equal(12800, vm.Receivable);
                // 13000 received less 200 change nets 12800, which matches the receivable, so the
                // bill balances.
                vm.ActualReceipt = 13000;
                vm.Change = 200;
                vm.Remark = "熟客";

                Session.Run(vm.CheckOutComm);

                var sent = Assert.Single(FrontHost.CheckedOut);
                Assert.Equal("UDDH-9", sent.order.OrderNo);
                Assert.Equal("U01", sent.order.CheckoutCreater);
                Assert.Equal(12800, sent.order.ConsumeMoney);
                Assert.Equal(12800, sent.allConsume);
                var cash = Assert.Single(sent.accounts);
                // The cash row records the net 12800, not the 13000 handed over.
                Assert.Equal(12800, cash.Money);
                Assert.Equal("YW-JS-SK-XJ", cash.BusinessType);
                Assert.Equal("ZFFS-XJ", cash.PaymentMethod);
                Assert.Equal("熟客", cash.Remark);
                Assert.Equal("UDDH-9", cash.OrderNo);
                // S01 comes from the signed-in user's site list; B02 comes from the order.
                Assert.Equal("S01", cash.SiteCode);
                Assert.Equal("B02", cash.BatchNumber);
            }
        }

        /// <summary>银行卡收款带抹零：抹零一行在前，收款一行记实收</summary>
        [Fact]
        public void CollectionSendsOddmentBeforeReceipt()
        {
            using (new LocalHost())
            {
                Session.SignIn("CYTSQX0008");
                FrontHost.SaveReply = "收款成功";
                var vm = Collect("bank_card");
                // 12800 minus an oddment of 800 leaves 12000 receivable, and all 12000 is
                // received.
                vm.RemoveOddment = 800;
                vm.Receivable = 12000;
                vm.ActualReceipt = 12000;

                Session.Run(vm.CollectionComm);

                var rows = Assert.Single(FrontHost.SavedAccounts);
                // Two rows are sent: the oddment (800) first, then the bank-card receipt (12000).
                Assert.Equal(2, rows.Count);
                Assert.Equal("YW-JS-SK-ML", rows[0].BusinessType);
                Assert.Equal(800, rows[0].Money);
                Assert.Equal("YW-JS-SK-YHK", rows[1].BusinessType);
                Assert.Equal("ZFFS-YHK", rows[1].PaymentMethod);
                Assert.Equal(12000, rows[1].Money);
                // Collecting does not check the bill out.
                Assert.Empty(FrontHost.CheckedOut);
            }
        }

        /// <summary>
        /// 账未平、没收款、勾了抹零却抹 0 时不送服务端；未改金额（实收即应收、找零 0）的单子照常送去结账，
        /// 服务端答“账务未平”时请点菜窗重读账务（RefreshHandle）
        /// </summary>
        [Fact]
        public void CheckOutRulesAndUnbalancedReply()
        {
            using (new LocalHost())
            {
                Session.SignIn("CYTSQX0008");
                var vm = Collect("cash");
                // 13000 received with 0 change does not net to 12800, so the bill is unbalanced
                // and nothing is sent.
                vm.ActualReceipt = 13000;
                vm.Change = 0;
                Session.Run(vm.CheckOutComm);

                // A receipt of 0 means there is nothing to collect.
                vm.ActualReceipt = 0;
                Session.Run(vm.CollectionComm);

                vm.ActualReceipt = 12800;
                // The oddment box is ticked but the oddment is 0; this is refused as well.
                vm.MLCheck = true;
                vm.RemoveOddment = 0;
                Session.Run(vm.CheckOutComm);
                Assert.Empty(FrontHost.CheckedOut);
                Assert.Empty(FrontHost.SavedAccounts);

                // A fresh model with the amounts untouched is sent to checkout normally. The
                // "账务未平" reply must then raise RefreshHandle exactly once.
                var untouched = Collect("cash");
                var refreshed = 0;
                untouched.RefreshHandle += () => refreshed++;
                FrontHost.SaveReply = "账务未平，不能结账";
                Session.Run(untouched.CheckOutComm);
                Assert.Single(FrontHost.CheckedOut);
                Assert.Equal(1, refreshed);
            }
        }

        /// <summary>收银员没设最大抹零额度（MaxMaleAmount 为空）：照样打开收款窗结账，抹零额度按 0</summary>
        [Fact]
        public void CheckOutWithoutOddmentLimit()
        {
            using (new LocalHost())
            {
                Session.SignIn("CYTSQX0008");
                // The login row now carries a null MaxMaleAmount.
                FrontHost.MaxMaleAmount = null;
                FrontHost.SaveReply = "结账成功";
                var vm = Collect("cash");

                Session.Run(vm.CheckOutComm);

                // The null limit is read as 0 and checkout still goes through.
                Assert.Equal(0, vm.limits);
                Assert.Equal(12800, Assert.Single(Assert.Single(FrontHost.CheckedOut).accounts).Money);
            }
        }
    }
}
