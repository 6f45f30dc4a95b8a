/*
 * Builds SysHomeVM for a user holding a fixed set of permission codes and checks which home
 * buttons it lists and in what order.
 */
using System.Collections.Generic;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Shared.UserCommon;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>后台配置的首页（SysHomeView 的按钮即 SysHomeVM.HomeItems）</summary>
    public class SysHomeTests
    {
        /// <summary>
        /// 没有“初始化”权限的用户看不到它；版本没开成本核算时“标准成本卡”有权限也不列；菜单组“系统”（CYHTPZ00XT）被拒时
        /// “参数配置”有权限也不列；
        /// 不设权限的收银班次设置、厨打配置与软件注册照常列出
        /// </summary>
        [Fact]
        public void HomeListsOnlyThePagesTheMenusLetThrough()
        {
            // Each code is prefixed with "CYHTPZ" to form a PermCode the user holds; for example,
            // "0002" becomes "CYHTPZ0002".
            var codes = new[] { "00CT", "0002", "0004", "0005", "00ZT", "0006", "0007", "0008", "00CP", "0009", "0010", "0031", "0020" };
            User.SetUser(new UserLoginModel
            {
                UserId = "U02", HotelCode = "H01",
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S01" } },
                RolePerms = codes.Select(c => new RolePermAndPermissionModel { PermCode = "CYHTPZ" + c }).ToList(),
            });
            StockUsers.SetVersionType("V5");

            var vm = new SysHomeVM();

            // Assert.Equal compares the sequences in order. A change in HomeItems ordering fails
            // the test, as does a missing or extra page.
            Assert.Equal(new[] { "营业点信息", "收银班次设置", "角色管理", "用户管理", "附加费管理", "区域管理", "桌台管理", "菜品分类设置", "菜品管理", "厨打配置", "软件注册" },
                vm.HomeItems);
        }
    }
}
