/*
 * Checks that QTPrintService.PrintPressTable reads its print settings from
 * PrintSetConfig.properties in the current directory. When no press-table printer is set, it
 * answers with a message instead of printing. Each test gets a new temporary folder as its current
 * directory, which Dispose restores and deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ALMERO.QTDY.PrintModel;
using ALMERO.QTDY.Services;
using Xunit;

namespace AlmeroServices.Tests
{
    /// <summary>011 QTPrintService：前台压台单打印前的处理（读打印设置、无打印机时的答复）</summary>
    public class QTPrintServiceTests : IDisposable
    {
        private readonly string oldDirectory = Environment.CurrentDirectory;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "almero-qtdy-" + Guid.NewGuid().ToString("N"));

        public QTPrintServiceTests()
        {
            // PrintSetConfig 从当前目录的 PrintSetConfig.properties 读打印设置
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Builds an order with one dish per money string, coding the dishes D0, D1 and so on by
        /// position. DishNumber equals the number of dishes. A null money value is passed on as
        /// given.
        /// </summary>
        private static PrintOrderInfo Order(params string[] money)
        {
            var details = new List<PrintDishInfo>();
            foreach (var m in money)
            {
                details.Add(new PrintDishInfo { DishCode = "D" + details.Count, DishName = "菜" + details.Count, TotalMoney = m });
            }
            return new PrintOrderInfo { OrderNo = "KD20190101001", TableNo = "A01", DishNumber = details.Count, PrintDetailList = details };
        }

        [Fact]
        public void PrintPressTable_WithoutAPressTablePrinterAnswersSoAndDoesNotPrint()
        {
            // OrderPrint is left empty, so no press-table printer is configured and the reply says
            // so.
            File.WriteAllText("PrintSetConfig.properties", "PrintSetConfig.OrderPrintFormat=76mm\nPrintSetConfig.OrderCopies=1\nPrintSetConfig.OrderPrint=\n");
            var service = new QTPrintService();

            Assert.Equal("没有找到压台单打印机!请重新设置打印机！", service.PrintPressTable(Order("12.50", "7", null)).ReturnStr);
        }
    }
}
