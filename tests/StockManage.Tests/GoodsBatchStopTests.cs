/*
 * Tests batch stop in the goods manager. The host serves three goods and grants the batch-stop
 * right, and two rows are ticked. The test checks the one batch-edit call the host recorded: which
 * ids were sent, with what state and which modifier.
 */
using System.IO;
using System.Linq;
using ALMERO.StockManage.ViewModel;
using StockModels.ModelSet;
using Xunit;

namespace StockManage.Tests
{
    /// <summary>货品管理（GoodsManageView 勾选列 → SelectedGoodsList，“批量停用” → GoodsManageVM.BatchForbidenFunc → IWGoodsInfoService.BatchEditGoods）</summary>
    public class GoodsBatchStopTests
    {
        /// <summary>有餐饮批量停用权限（CYTSQX0033）时，勾选的两行按 Id 以停用状态与修改人送到服务端，没勾的一行不送</summary>
        [Fact]
        public void TickedGoodsAreStoppedTogether()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                // The host stores rights as "userId:code", and SignIn uses U01, so this grants the
                // right to that user.
                StockHost.Rights.Add("U01:CYTSQX0033");
                StockHost.GoodsPage.Add(new GoodsModel { Id = 11, GoodsCode = "G11", GoodsName = "猪肉", GoodsState = 1 });
                StockHost.GoodsPage.Add(new GoodsModel { Id = 12, GoodsCode = "G12", GoodsName = "香菇", GoodsState = 1 });
                StockHost.GoodsPage.Add(new GoodsModel { Id = 13, GoodsCode = "G13", GoodsName = "木耳", GoodsState = 1 });
                var vm = new GoodsManageVM();
                // The wait also checks for three rows, because the list only fills after the
                // background load.
                LocalHost.WaitUntil(() => !vm.IsBusy && vm.GoodsList.Count == 3);

                // 勾选列（010 CheckDataGrid.UpdateSelectAllStateCom）：勾上的行记进 SelectedItemsSource
                foreach (var row in new[] { vm.GoodsList[0], vm.GoodsList[2] })
                {
                    row.IsChecked = true;
                    // Both the row flag and the selected list are set.
                    vm.SelectedGoodsList.Add(row);
                }

                // 停用成功后的提示框（NotificationShow 用 WPF 的 MessageBox）在 Mono 下加载不了 PresentationFramework
                Assert.Throws<FileNotFoundException>(() => vm.BatchForbidenCommand.Execute(null));

                var sent = Assert.Single(StockHost.BatchEdited);
                // Goods 11 and 13 are sent in the order they were ticked. The unticked 12 is
                // absent.
                Assert.Equal(new long?[] { 11, 13 }, sent.Select(x => x.Id));
                Assert.All(sent, x => Assert.Equal((short?)0, x.GoodsState));
                Assert.All(sent, x => Assert.Equal("U01", x.Modifier));
            }
        }
    }
}
