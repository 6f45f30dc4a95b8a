using System.Collections.Generic;
using SysConfig.ViewModel;
using Xunit;

namespace AllSysSetting.Tests
{
    public class SysMainShellTooltipTests
    {
        [Fact]
        public void ShowTooltip_WhenAlreadyVisible_SetsTextAndTogglesVisibilitySoItShowsAgain()
        {
            var vm = new SysMainShellViewModel();
            vm.IsVis = true;
            var raised = new List<string>();
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName + "=" + (e.PropertyName == "IsVis" ? vm.IsVis.ToString() : vm.TooltipContent));

            vm.ShowTooltip("保存成功");

            Assert.Equal(new[] { "TooltipContent=保存成功", "IsVis=False", "IsVis=True" }, raised);
            Assert.True(vm.IsVis);
        }
    }
}
