using System.Collections.Generic;
using StockModels.ModelSet;
using Xunit;

namespace ClientModels.Tests
{
    /// <summary>StockModels：补写的参数与期初入库明细模型发出调用方所监听的变更通知</summary>
    public class StockModelsNotifyTests
    {
        [Fact]
        public void SysParaAndOpeningStockLine_RaiseTheNamesTheirScreensListenFor()
        {
            // 参数设置界面按 FirstValue/SecondValue/ThirdValue 的通知收集待保存的参数
            var para = new StockSysParaModel { Code = "W-EJCK" };
            var names = new List<string>();
            para.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            para.FirstValue = "1";
            para.SecondValue = "a,b";
            para.ThirdValue = "x";
            Assert.Equal(new[] { "FirstValue", "SecondValue", "ThirdValue" }, names);
            Assert.True(para.IsChanged);

            // 期初入库单按 Amount、TotalMoney 的通知重算主单位数量和合计金额
            var line = new OpentingStockDetailModel();
            var lineNames = new List<string>();
            line.PropertyChanged += (s, e) => lineNames.Add(e.PropertyName);
            line.Amount = 3;
            line.TotalMoney = 150;
            Assert.Equal(new[] { "Amount", "TotalMoney" }, lineNames);
            Assert.True(line.IsChanged);
        }
    }
}
