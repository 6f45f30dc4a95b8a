using System;
using PrintDocument.DocumentRenderer;
using Xunit;

namespace PrintDocument.Tests
{
    /// <summary>
    /// 账单、汇总单渲染前的余额格式化：标签（应收/应退）与不带符号的金额
    /// </summary>
    public class BillRendererHelpTests
    {
        [Fact]
        public void GetBalanceStr_PositiveBalanceIsReceivable()
        {
            decimal amount;
            Assert.Equal("应收", BillRendererHelp.GetBalanceStr("120.50", out amount));
            Assert.Equal(120.50m, amount);
        }

        [Fact]
        public void GetBalanceStr_NegativeBalanceIsRefundOfItsAbsoluteValue()
        {
            decimal amount;
            Assert.Equal("应退", BillRendererHelp.GetBalanceStr("-25.5", out amount));
            Assert.Equal(25.5m, amount);
        }

        [Fact]
        public void GetBalanceStr_BlankAndZeroAreReceivableZero()
        {
            decimal amount;
            // 空串与空白都当作 0
            Assert.Equal("应收", BillRendererHelp.GetBalanceStr("  ", out amount));
            Assert.Equal(0m, amount);
            Assert.Equal("应收", BillRendererHelp.GetBalanceStr(null, out amount));
            Assert.Equal(0m, amount);
            // 0 落在应收一边
            Assert.Equal("应收", BillRendererHelp.GetBalanceStr("0.00", out amount));
            Assert.Equal(0m, amount);
        }

        [Fact]
        public void GetBalanceStr_NonNumericBalanceThrows()
        {
            decimal amount;
            Assert.Throws<FormatException>(() => BillRendererHelp.GetBalanceStr("abc", out amount));
        }
    }
}
