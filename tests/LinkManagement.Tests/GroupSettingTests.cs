/*
 * Both tests build LS_GlobalSettingVm inside a LocalHost scope and judge it only by the requests
 * HotelHost recorded and the messages the host captured. The constructor's load is the first
 * LS_SearchHSysConstants call, so any reload afterwards makes the count 2.
 */
using System.Collections.Generic;
using System.Linq;
using GlobalParametersSetting.ViewModel;
using LinkManagement.ViewModel;
using MELREVIO.Server.Models.Hotel;
using Xunit;

namespace LinkManagement.Tests
{
    /// <summary>集团全局参数设置（LS_UCGlobalSetting）：载入集团参数，保存只送改过的一项，成功后提示并重新载入</summary>
    public class GroupSettingTests
    {
        [Fact]
        public void Save_SendsOnlyTheEditedGroupSetting()
        {
            using (var host = new LocalHost())
            {
                var vm = new LS_GlobalSettingVm(null);
                // The initial load asks for linked settings only (IsLink 1), and the host's data
                // yields exactly one text box and one check box.
                Assert.Equal((short?)1, HotelHost.Last<THSysConstant>("LS_SearchHSysConstants").IsLink);
                var text = vm.VmCollection.OfType<TextBoxVm>().Single();
                Assert.Single(vm.VmCollection.OfType<CheckBoxVm>());

                text.ThSysConstant.FirstValue = "30";
                vm.UpdateCommand.Execute(null);

                var sent = HotelHost.Last<List<THSysConstant>>("BatchUpdateHSysConstant").Single();
                Assert.Equal(("L_KFSX", "30"), (sent.Code, sent.FirstValue));
                Assert.Equal(new[] { "保存成功" }, host.Messages);
                // Two searches: the constructor's load and the reload after the successful save.
                Assert.Equal(2, HotelHost.Count("LS_SearchHSysConstants"));
            }
        }

        [Fact]
        public void Filter_ByCategory_ReloadsThatCategory()
        {
            using (new LocalHost())
            {
                var vm = new LS_GlobalSettingVm(null);
                // The category goes in as text and arrives as ParentTab 3, while IsLink stays 1.
                vm.FifterCommand.Execute("3");

                Assert.Equal(2, HotelHost.Count("LS_SearchHSysConstants"));
                var query = HotelHost.Last<THSysConstant>("LS_SearchHSysConstants");
                Assert.Equal(((int?)3, (short?)1), (query.ParentTab, query.IsLink));
            }
        }
    }
}
