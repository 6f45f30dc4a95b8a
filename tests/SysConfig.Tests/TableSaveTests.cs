/*
 * Runs AddTableManageVM's save against the SysConfig local host and reads the one table the host
 * recorded in AddedTables.
 */
using System.Collections.Generic;
using System.IO;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>
    /// 后台配置 · 桌台管理的“新增”窗口（AddTableManage 的保存调 AddTableManageVM.Save → IDTableService.AddTable）对本机宿主
    /// </summary>
    public class TableSaveTests
    {
        /// <summary>
        /// 新桌台默认所在营业点的第一个区域；换营业点后取该营业点的区域，所填编号、名称（去空格）、座位数连同区域、营业点、
        /// 酒店与建档人送到服务端
        /// </summary>
        [Fact]
        public void NewTableIsSentWithTheChosenSiteAndArea()
        {
            using (new LocalHost())
            {
                User.SetUser(new UserLoginModel
                {
                    UserId = "U01", HotelCode = "H01",
                    BusinessSiteInfoList = new List<BusinessSiteInfoModel> { new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S01", SiteName = "中餐厅" } },
                });
                var vm = new AddTableManageVM(new TableModel(), false, new TableAreaModel());
                // With an empty TableAreaModel, the view model picks the first area the host lists
                // for S01, which is DQY0001.
                Assert.Equal("DQY0001", vm.SelectYDTableAreaSvcModel.AreaCode);

                // Index 1 is S02, present because the host answers S01 and S02. The reload for S02
                // then finds only DQY0009.
                vm.SelectBusinessSiteInfo = vm.BusinessSiteInfoList[1];
                vm.SelectBusinessByTableCode(vm.SelectBusinessSiteInfo);
                vm.TableModel.TableNumber = " A08 ";
                vm.TableModel.TableName = " 八号桌 ";
                vm.TableModel.PeopleNum = 10;
                vm.TableModel.Remark = "靠窗";

                // 保存成功后的提示框（NotificationShow 用 WPF 的 MessageBox）在 Mono 下加载不了 PresentationFramework
                Assert.Throws<FileNotFoundException>(() => vm.Save());

                // Assert.Single shows AddTable was called once. The FileNotFoundException comes
                // after the send, so the table is already recorded.
                var sent = Assert.Single(SettingsHost.AddedTables);
                Assert.Equal(new[] { "A08", "八号桌", "靠窗", "DQY0009", "S02", "H01", "U01" },
                    new[] { sent.TableNumber, sent.TableName, sent.Remark, sent.TableAreaCode, sent.SiteCode, sent.HotelCode, sent.Creater });
                // PeopleNum is checked separately because it is a number, not a string like the
                // other fields.
                Assert.Equal(10, sent.PeopleNum);
            }
        }
    }
}
