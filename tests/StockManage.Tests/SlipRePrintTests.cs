/*
 * Tests the row reprint command of the return and sale-out view models. The command takes a row's
 * slip number, and the host's print-data call records that number under Calls. Each test expects
 * the command to throw and checks only the recorded number.
 */
using System;
using ALMERO.StockManage.ViewModel;
using Xunit;

namespace StockManage.Tests
{
    /// <summary>
    /// 退货管理、销售出库的行上“补打”（ReturnGoodsView / SaleOutWarehouseView 的按钮传本行单号 → RePrintComm →
    /// 取打印数据 → StockRealPrint.FrontPrint）
    /// </summary>
    public class SlipRePrintTests
    {
        /// <summary>退货单补打：按行上的退货单号向 IYWReturnGoodsService 取打印数据</summary>
        [Fact]
        public void ReturnSlipRePrintFetchesTheRowsSlip()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                var vm = new ReturnGoodsVM();

                // 打印数据（BasePrintModel 的图片字段是 WPF 的 ImageSource）在 Mono 下载不进来，答复即出错；这里只看送出的单号
                Assert.ThrowsAny<Exception>(() => vm.RePrintComm.Execute("TH0001"));

                // The list is read under Calls because the host appends to it on a WCF thread.
                lock (StockHost.Calls) Assert.Equal("TH0001", Assert.Single(StockHost.ReturnPrints));
            }
        }

        /// <summary>出库单补打：按行上的出库单号向 IYWSaleOutService 取打印数据</summary>
        [Fact]
        public void SaleOutSlipRePrintFetchesTheRowsSlip()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                var vm = new SaleOutWarehouseVM();

                // As in the return case, the exception is expected, and only the number that
                // reached the host matters.
                Assert.ThrowsAny<Exception>(() => vm.RePrintComm.Execute("CK0001"));

                // Exactly one sale-out number must reach the host, and it must be the one passed
                // to the command.
                lock (StockHost.Calls) Assert.Equal("CK0001", Assert.Single(StockHost.SaleOutPrints));
            }
        }
    }
}
