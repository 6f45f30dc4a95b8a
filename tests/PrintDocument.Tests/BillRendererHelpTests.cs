/*
 * Checks BillRendererHelp.GetBalanceStr. It turns a balance string into a receivable or refund
 * label and returns the unsigned amount through its out parameter.
 */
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
        public void GetBalanceStr_NegativeIsRefundOfItsAbsoluteValue_OtherwiseReceivable()
        {
            decimal amount;
            Assert.Equal("应收", BillRendererHelp.GetBalanceStr("120.50", out amount));
            Assert.Equal(120.50m, amount);
            // -25.5 gives the refund label, with 25.5 as the amount.
            Assert.Equal("应退", BillRendererHelp.GetBalanceStr("-25.5", out amount));
            Assert.Equal(25.5m, amount);
            // 空白当作 0，落在应收一边
            Assert.Equal("应收", BillRendererHelp.GetBalanceStr("  ", out amount));
            Assert.Equal(0m, amount);
        }
    }
}
