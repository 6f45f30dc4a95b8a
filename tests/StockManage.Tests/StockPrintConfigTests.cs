using System.IO;
using ALMERO.StockManage;
using Xunit;

namespace StockManage.Tests
{
    /// <summary>
    /// 023 打印设置（StockPrintConfig）：写入 StockPrintConfig.properties 后，出库单据打印（StockRealPrint）按同一文件读回
    /// </summary>
    public class StockPrintConfigTests
    {
        [Fact]
        public void SaveIsReadBackByThePrintSettings()
        {
            File.Delete("StockPrintConfig.properties");
            Assert.False(StockPrintConfig.GetIsConfigured());
            Assert.Equal(string.Empty, StockPrintConfig.GetPrintDocType());

            // 040 MainViewModelNew 首次登录时以四个参数写入默认值
            StockPrintConfig.Save("76", "POS-1", 2, 1);

            Assert.True(StockPrintConfig.GetIsConfigured());
            Assert.Equal("76", StockPrintConfig.GetPrintDocType());
            Assert.Equal("POS-1", StockPrintConfig.GetPrinterName());
            Assert.Equal("2", StockPrintConfig.GetPrintCopies());
            Assert.Equal("1", StockPrintConfig.GetPrintPreview());
            Assert.Equal(string.Empty, StockPrintConfig.GetPrintCustomDoc());
        }
    }
}
