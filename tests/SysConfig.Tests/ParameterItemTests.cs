using System.Linq;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterViewModel;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>
    /// 018 参数配置：GlobalSettingVM 按 ControlType 生成的各参数项，参数值在界面项与 SysParaModel 之间的换算
    /// </summary>
    public class ParameterItemTests
    {
        /// <summary>时间项（ControlType 3）：FirstValue "时:分" 拆成两个下拉，改任一项按 "时:分" 写回</summary>
        [Fact]
        public void TimeItemSplitsAndRewritesFirstValue()
        {
            var para = new SysParaModel { FirstValue = "08:30" };
            var vm = new DateTimeVm(para);

            Assert.Equal("08", vm.CurHour);
            Assert.Equal("30", vm.CurMin);
            Assert.Equal("23", vm.HourList.Last());
            Assert.Equal(60, vm.MinList.Count);

            vm.CurMin = "45";
            Assert.Equal("08:45", para.FirstValue);
            vm.CurHour = "09";
            Assert.Equal("09:45", para.FirstValue);
        }

        /// <summary>下拉项（ControlType 1）与下拉加文本项（ControlType 7）：SecondValue 以逗号分成选项，
        /// 未选时显示 FirstValue，选了写回，清空选择不改参数</summary>
        [Fact]
        public void ChoiceItemsOfferSecondValueAndWriteFirstValue()
        {
            var para = new SysParaModel { FirstValue = "B", SecondValue = "A,B,C" };
            var vm = new ComBoxVm(para);
            Assert.Equal(new[] { "A", "B", "C" }, vm.SCollection.ToArray());
            Assert.Equal("B", vm.SelectString);
            vm.SelectString = "C";
            Assert.Equal("C", para.FirstValue);
            vm.SelectString = "";
            Assert.Equal("C", para.FirstValue);

            var withText = new SysParaModel { FirstValue = "2", SecondValue = "1,2", ThirdValue = "5" };
            var vm7 = new ComboBoxAndTextBoxVm(withText);
            Assert.Equal(new[] { "1", "2" }, vm7.SCollection.ToArray());
            vm7.SelectString = "1";
            Assert.Equal("1", withText.FirstValue);
            Assert.Equal("5", withText.ThirdValue);
        }

        /// <summary>勾选项（ControlType 0）与勾选加文本项（ControlType 6）：FirstValue "1" 为勾选，改勾选写回 "0"/"1"；
        /// 其他值不算勾选，也不改参数</summary>
        [Fact]
        public void CheckItemsMapOneAndZero()
        {
            var para = new SysParaModel { FirstValue = "1" };
            var vm = new CheckBoxVm(para);
            Assert.Equal(1, vm.IsCheck);
            vm.IsCheck = 0;
            Assert.Equal("0", para.FirstValue);

            var other = new SysParaModel { FirstValue = "X" };
            Assert.Equal(0, new CheckBoxVm(other).IsCheck);
            Assert.Equal("X", other.FirstValue);

            var withText = new SysParaModel { FirstValue = "0", SecondValue = "10" };
            var vm6 = new CheckBoxAndTextBoxVm(withText);
            Assert.Equal(0, vm6.IsCheck);
            vm6.IsCheck = 1;
            Assert.Equal("1", withText.FirstValue);
            vm6.IsCheck = 2;
            Assert.Equal("1", withText.FirstValue);
            Assert.Equal("10", withText.SecondValue);
        }

        /// <summary>按编码选项（ControlType 8）：只有会员默认级别去服务端取选项；别的参数没有选项，
        /// 选中一项时写回它的编码而不是显示名</summary>
        [Fact]
        public void CodeChoiceWritesCodeNotName()
        {
            var para = new SysParaModel { Code = "OTHER", FirstValue = "L1" };
            var vm = new ComboxByCodeVm(para);
            Assert.Empty(vm.SCollection);
            Assert.Null(vm.SelectString);

            vm.SelectString = new CodeToValueClass { Code = "L2", Value = "金卡" };
            Assert.Equal("L2", para.FirstValue);
        }
    }
}
