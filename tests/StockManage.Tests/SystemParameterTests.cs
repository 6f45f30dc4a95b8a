using System.Linq;
using ALMERO.StockManage.ParameterViewModel;
using StockModels.ModelSet;
using Xunit;

namespace StockManage.Tests
{
    /// <summary>
    /// 023 库存系统参数（WSystemParameterView 按 ControlType 生成的各参数项）：参数值在界面项与 StockSysParaModel 之间的换算
    /// </summary>
    public class SystemParameterTests
    {
        /// <summary>时间项：FirstValue "时:分" 拆成两个下拉，改任一项即按 "时:分" 写回</summary>
        [Fact]
        public void TimeParameterSplitsAndRewritesFirstValue()
        {
            var para = new StockSysParaModel { FirstValue = "08:30" };
            var vm = new WDateTimeVm(para);

            Assert.Equal("08", vm.CurHour);
            Assert.Equal("30", vm.CurMin);
            Assert.Equal(24, vm.HourList.Count);
            Assert.Equal("05", vm.MinList[5]);

            vm.CurMin = "45";
            Assert.Equal("08:45", para.FirstValue);
            vm.CurHour = "09";
            Assert.Equal("09:45", para.FirstValue);
        }

        /// <summary>选项项：SecondValue 以逗号分成选项；未选时显示 FirstValue，选了写回，清空选择不改参数</summary>
        [Fact]
        public void ChoiceParameterKeepsFirstValueOnEmptySelection()
        {
            var para = new StockSysParaModel { FirstValue = "B", SecondValue = "A,B,C" };
            var vm = new WComBoxVm(para);

            Assert.Equal(new[] { "A", "B", "C" }, vm.SCollection.ToArray());
            Assert.Equal("B", vm.SelectString);

            vm.SelectString = "C";
            Assert.Equal("C", para.FirstValue);
            vm.SelectString = "";
            Assert.Equal("C", para.FirstValue);
        }

        /// <summary>勾选项：FirstValue "1" 为勾选，改勾选写回 "0"/"1"；其他值不算勾选，也不改参数</summary>
        [Fact]
        public void CheckParameterMapsOneAndZero()
        {
            var para = new StockSysParaModel { FirstValue = "1" };
            var vm = new WCheckBoxVM(para);
            Assert.Equal(1, vm.IsCheck);
            vm.IsCheck = 0;
            Assert.Equal("0", para.FirstValue);

            var other = new StockSysParaModel { FirstValue = "X" };
            Assert.Equal(0, new WCheckBoxVM(other).IsCheck);
            Assert.Equal("X", other.FirstValue);
        }
    }
}
