/*
 * Checks that DateTimeVm writes the picked hour and minute back into FirstValue.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterViewModel;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>
    /// 后台配置 · 参数配置的时间参数（ControlType 3，DateTimeVm 把所选时、分写回 FirstValue，参数保存送出的就是它）
    /// </summary>
    public class ParameterTests
    {
        /// <summary>改了分、再改时、又把时改回原来的：存下的时间与所选的一致</summary>
        [Fact]
        public void TimeParameterKeepsThePickedTime()
        {
            var para = new SysParaModel { FirstValue = "07:30" };
            var vm = new DateTimeVm(para);
            vm.CurMin = "45";
            vm.CurHour = "08";
            // The minute change survives both hour changes, so the final value pairs hour 07 with
            // minute 45.
            vm.CurHour = "07";
            Assert.Equal("07:45", para.FirstValue);
        }
    }
}
