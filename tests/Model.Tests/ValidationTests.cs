using System.ComponentModel;
using Model;
using Xunit;

namespace Model.Tests
{
    /// <summary>015 Model：表单行的 IDataErrorInfo 校验规则</summary>
    public class ValidationTests
    {
        [Fact]
        public void BankAccountClient_RequiresNameAlwaysAndBankFieldsOnlyForBankAccounts()
        {
            var cash = new BankAccountClient { AccountName = "现金" };
            Assert.True(cash.IsValid);
            Assert.Null(cash["_bank"]);
            Assert.Null(cash["_account_no"]);

            var bank = new BankAccountClient { AccountName = "工行", IsBank = true };
            Assert.False(bank.IsValid);
            Assert.Equal("银行账户账号不能为空!", bank["_bank"]);
            Assert.Equal("银行账户账号不能为空!", bank["_account_no"]);
            bank.Bank = "工商银行";
            bank.AccountNo = "6222000011112222";
            Assert.True(bank.IsValid);

            bank.AccountName = "   ";
            Assert.False(bank.IsValid);
            Assert.Equal("银行账户名不能为空!", bank["_account_name"]);
            Assert.Null(bank["AccountName"]);
        }

        [Fact]
        public void StockRows_RequireTheirTitleUnderTheBoundColumnNameOnly()
        {
            var goods = new WGoods { GoodsTitle = " " };
            Assert.Equal("货品名称不能为空", goods["_goods_title"]);
            Assert.Null(goods["GoodsTitle"]);
            goods.GoodsTitle = "矿泉水";
            Assert.Null(goods["_goods_title"]);

            var house = new WWareHouse();
            Assert.Equal("仓库名称不能为空", house["_warehouse_title"]);
            house.WarehouseTitle = "总仓";
            Assert.Null(house["_warehouse_title"]);

            var account = new HBankAccount();
            Assert.Equal("帐户名不能为空", account["_account_name"]);

            var sale = new WSale();
            Assert.Equal("供应商名称不能为空", sale["_warehouse_code"]);
            sale.WarehouseCode = "W01";
            Assert.Null(sale["_warehouse_code"]);

            IDataErrorInfo[] detailRows = { new PutInGoods(), new GoodsOut(), new LossOverDetailClient(), new CheckStoreDetailClient() };
            foreach (var row in detailRows)
            {
                Assert.Equal("货品名称不能为空", row["GoodsName"]);
                Assert.Null(row["_goods_name"]);
                Assert.Null(row.Error);
            }
            Assert.Null(new PutInGoods { GoodsName = "毛巾" }["GoodsName"]);
        }
    }
}
