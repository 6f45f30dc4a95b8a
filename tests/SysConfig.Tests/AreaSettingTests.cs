/*
 * Drives AddAreaManageVM, the add and edit window for dining areas, against the SysConfig local
 * host and reads what reached SettingsHost. xUnit builds a new instance for each test, so each
 * test opens a fresh host whose constructor clears the shared static records, and Dispose closes
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>
    /// 后台配置 · 区域管理的新增与修改窗口（AddAreaManageVM，保存由窗口的 Save_CliCk 调 Save/Edit）对本机宿主：
    /// 列出用户的营业点与所选营业点开着的附加费，所填区域连同营业点、附加费与新编号送到服务端
    /// </summary>
    public class AreaSettingTests : IDisposable
    {
        private readonly LocalHost _host = new LocalHost();

        public AreaSettingTests()
        {
            User.SetUser(new UserLoginModel
            {
                UserId = "U01", HotelCode = "H01",
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S01", SiteName = "中餐厅" } },
            });
        }

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void NewAreaIsSavedWithTheSiteSurchargeAndANewCode()
        {
            // The site defaults to S01. The surcharge list starts with a "请选择" placeholder whose
            // code is null, followed by the host's one open surcharge for S01.
            var vm = new AddAreaManageVM(new TableAreaModel(), false);
            Assert.Equal("S01", vm.SelectBusinessSiteInfo.SiteCode);
            Assert.Equal(new[] { "请选择", "包厢费" }, vm.SurchargeModelList.Select(x => x.SurchargeName));
            Assert.Null(vm.SurchargeModelItem.SurchargeCode);

            vm.TableAreaModel.AreaName = " 大厅 ";
            vm.TableAreaModel.SerialNo = 3;
            vm.SurchargeModelItem = vm.SurchargeModelList[1];
            // Save trims the name and asks the serial service for a code. The host echoes the
            // prefix plus "0001", so "DQY0001" means the prefix sent was "DQY".
            Assert.Equal("成功", vm.Save());

            var saved = SettingsHost.Saved.Single();
            Assert.Equal(new[] { "大厅", "DQY0001", "FJ-S01", "S01", "H01", "U01" },
                new[] { saved.AreaName, saved.AreaCode, saved.SurchargeCode, saved.SiteCode, saved.HotelCode, saved.Creater });
            Assert.Equal(3, saved.SerialNo);

            // 换营业点：附加费换成新营业点的，选回占位项（不带附加费）
            vm.SelectBusinessSiteInfo = vm.BusinessSiteInfoList[1];
            // Index 1 is S02, which exists because the site list comes from the host's S01 and S02
            // rather than from the user's one site. The reload asks the host for S02's surcharges,
            // which are coded "FJ-" plus the site.
            vm.SelectBusinessByTableCode(vm.SelectBusinessSiteInfo);
            Assert.Equal("FJ-S02", vm.SurchargeModelList[1].SurchargeCode);
            vm.Save();
            Assert.Equal("S02", SettingsHost.Saved[1].SiteCode);
            Assert.True(string.IsNullOrEmpty(SettingsHost.Saved[1].SurchargeCode));

            // 没有营业点的不送服务端
            vm.SelectBusinessSiteInfo = null;
            // The site check runs before anything is sent, so Saved still holds only the two
            // earlier areas.
            Assert.Equal("所属业态不能为空！", vm.Save());
            Assert.Equal(2, SettingsHost.Saved.Count);
        }

        /// <summary>当前登录营业点不在用户的营业点里：新增窗口照样打开，先选第一个营业点</summary>
        [Fact]
        public void NewAreaOpensOnTheFirstSiteWhenTheCurrentSiteIsNotListed()
        {
            // S09 is set after the constructor's SetUser and matches neither S01 nor S02 from the
            // host, so the view model falls back to index 0.
            User.SetSiteCode(new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S09" });
            var vm = new AddAreaManageVM(new TableAreaModel(), false);
            Assert.Equal("S01", vm.SelectBusinessSiteInfo.SiteCode);
        }

        /// <summary>没填区域名称：提示名称不能为空，不送服务端</summary>
        [Fact]
        public void AreaWithoutANameIsNotSent()
        {
            var vm = new AddAreaManageVM(new TableAreaModel(), false);
            Assert.Equal("区域名称不能为空！", vm.Save());
            Assert.Empty(SettingsHost.Saved);
        }

        [Fact]
        public void EditReloadsTheAreaAndLocksTheSiteOnceItHasTables()
        {
            // With Tables at 2, the host's table search returns two rows for the area, which locks
            // the site. At 0 it returns an empty list and the site stays editable.
            SettingsHost.Tables = 2;
            var vm = new AddAreaManageVM(new TableAreaModel { Id = 9, AreaCode = "DQY0009", SiteCode = "S02", SurchargeCode = "FJ-S02" }, true);
            // In edit mode the view model reloads the area from the host, whose SearchTableArea
            // answers "二楼" for any Id, so the name comes from the server rather than from the
            // model passed in.
            Assert.Equal("二楼", vm.TableAreaModel.AreaName);
            Assert.Equal("S02", vm.SelectBusinessSiteInfo.SiteCode);
            Assert.Equal("FJ-S02", vm.SurchargeModelItem.SurchargeCode);
            Assert.False(vm.IsCanModifyBusiness);

            vm.TableAreaModel.AreaName = "二楼大厅 ";
            // Edit trims the name, stamps the user as Modifier and keeps Id 9 from the reloaded
            // area.
            Assert.Equal("成功", vm.Edit());
            var saved = SettingsHost.Saved.Single();
            Assert.Equal(new[] { "二楼大厅", "S02", "FJ-S02", "U01" }, new[] { saved.AreaName, saved.SiteCode, saved.SurchargeCode, saved.Modifier });
            Assert.Equal(9, saved.Id);

            SettingsHost.Tables = 0;
            Assert.True(new AddAreaManageVM(new TableAreaModel { Id = 9, AreaCode = "DQY0009", SiteCode = "S02" }, true).IsCanModifyBusiness);
        }
    }
}
