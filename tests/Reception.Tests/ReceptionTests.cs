using Model;
using Reception.ViewModel;
using Xunit;

namespace Reception.Tests
{
    /// <summary>
    /// 051 自定义商品（CustomGoodsVm）：打开时数量 1、备注清空、单价取最低售价保留两位（银行家舍入，空为 0）
    /// </summary>
    public class CustomGoodsTests
    {
        [Fact]
        public void OpeningPresetsNumMemoAndRoundedPrice()
        {
            var vm = new CustomGoodsVm(new GoodsStoreClient { MiniPrice = 12.345m, CustomNum = 5, CustomMemo = "x" });
            Assert.Equal(1, vm.SelectGoods.CustomNum);
            Assert.Equal("", vm.SelectGoods.CustomMemo);
            Assert.Equal(12.34m, vm.SelectGoods.CustomPrice);

            Assert.Equal(0m, new CustomGoodsVm(new GoodsStoreClient()).SelectGoods.CustomPrice);
        }
    }
}
