/*
 * Opens each add or edit view model against the SysConfig local host, fills the bound fields, runs
 * its save and reads the one model the host recorded in Sent. Every save here ends in
 * FileNotFoundException from the success notice. The tests therefore assert that exception and
 * then check what had already been sent. The user set in the constructor supplies the site S01,
 * hotel H01 and user U01 that the saved models carry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ALMERO.Common;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ChildWindow;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Xunit;

namespace SysConfig.Tests
{
    /// <summary>
    /// 后台配置的几个“添加”窗口（各窗口的框绑到下面所填的成员）对本机宿主：保存时所填的值送到服务端。
    /// 保存成功后的提示框（NotificationShow 用 WPF 的 MessageBox）在 Mono 下加载不了 PresentationFramework，测试到它为止
    /// </summary>
    public class SettingWindowTests
    {
        /// <summary>
        /// 菜品分类、原因备注的保存以 Messenger.Send&lt;string, 窗口&gt; 关窗。Mono 头一回解析这种窗口类型时找不到 PresentationFramework，
        /// 编译该方法即抛 FileNotFoundException，此后记作缺失、不再抛：先在这里让它失败一回，保存方法才编译得出
        /// </summary>
        static SettingWindowTests()
        {
            // Only FileNotFoundException is swallowed. Any other failure here would make the
            // static constructor throw, and every test in the class would fail.
            try { SendToWindow(); } catch (FileNotFoundException) { }
        }

        /// <summary>
        /// NoInlining keeps the Send call in its own method, so the failure appears when
        /// SendToWindow itself is compiled and is caught above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendToWindow()
        {
            Messenger.Default.Send<string, AddDishTypeManage>(null);
        }

        public SettingWindowTests()
        {
            User.SetUser(new UserLoginModel
            {
                UserId = "U01", HotelCode = "H01",
                BusinessSiteInfoList = new List<BusinessSiteInfoModel> { new BusinessSiteInfoModel { HotelCode = "H01", SiteCode = "S01", SiteName = "中餐厅" } },
            });
        }

        private static T SentOne<T>()
        {
            // Assert.Single fails unless exactly one model was recorded, and IsType requires that
            // exact type. The lock matches the one WCF threads take in Record.
            lock (SettingsHost.Sent) return Assert.IsType<T>(Assert.Single(SettingsHost.Sent));
        }

        /// <summary>菜品分类设置 → 添加：新分类带所填编号（去空格）、所选上级与新编码</summary>
        [Fact]
        public void NewDishTypeIsSentWithItsNumber()
        {
            using (new LocalHost())
            {
                // The third argument is the chosen parent, here the host's root type "热菜".
                var vm = new AddDishTypeManageVM(new DishTypeModel { HotelCode = "H01", SiteCode = "S01" }, false,
                    new DishTypeModel { TypeCode = "CPFL0001", TypeName = "热菜", ParentCode = "0" });
                vm.DishType.TypeName = " 炒菜 ";
                vm.DishType.TypeNumber = " 0102 ";
                Assert.Throws<FileNotFoundException>(() => vm.SaveCommand.Execute(null));

                var sent = SentOne<DishTypeModel>();
                // "DCPFL0001" is the serial host's reply to the prefix "DCPFL", and the parent
                // code comes from the chosen parent.
                Assert.Equal(new[] { "炒菜", "0102", "CPFL0001", "DCPFL0001", "S01", "U01" },
                    new[] { sent.TypeName, sent.TypeNumber, sent.ParentCode, sent.TypeCode, sent.SiteCode, sent.Creater });
            }
        }

        /// <summary>原因备注配置 → 添加：新备注带所填编号（去空格）、类型、内容与所选营业点</summary>
        [Fact]
        public void NewReasonRemarkIsSentWithItsNumber()
        {
            using (new LocalHost())
            {
                var vm = new AddReasonRemarkVM(new ReasonRemarkModel { ReasonTypeCode = "Refund_Dish_Reason" }, true);
                vm.ReasonRemark.ReasonNumber = "07 ";
                vm.ReasonRemark.ReasonDetails = "上错菜";
                Assert.Throws<FileNotFoundException>(() => vm.SaveCommand.Execute(null));

                var sent = SentOne<ReasonRemarkModel>();
                // SiteCode and HotelCode come from the logged-in user's site S01, since the model
                // passed in carried neither.
                Assert.Equal(new[] { "07", "Refund_Dish_Reason", "上错菜", "S01", "H01", "U01" },
                    new[] { sent.ReasonNumber, sent.ReasonTypeCode, sent.ReasonDetails, sent.SiteCode, sent.HotelCode, sent.Creater });
            }
        }

        /// <summary>团餐设置 → 添加：新团餐带所填名称（去空格）、所选营业点与新编码</summary>
        [Fact]
        public void NewGroupDinnerIsSentWithItsName()
        {
            using (new LocalHost())
            {
                // Built with null and 0 rather than from an existing dinner. Its group code
                // "TC0001" is the serial host's reply to the prefix "TC".
                var vm = new AddGroupDinnerVM(null, 0);
                vm.Dinner.GroupName = " 会议餐 ";
                Assert.Throws<FileNotFoundException>(() => vm.AddGroupDinner.Execute(null));

                var sent = SentOne<YDGroupDinner>();
                Assert.Equal(new[] { "会议餐", "S01", "TC0001", "U01" }, new[] { sent.GroupName, sent.SiteCode, sent.GroupCode, sent.Creater });
            }
        }

        /// <summary>附加费管理 → 添加：按时间收的服务费带所填的计费分钟（ServiceStandard）与每段金额，开着（IsOpen）送出</summary>
        [Fact]
        public void TimedSurchargeIsSentOpenWithItsStandard()
        {
            using (new LocalHost())
            {
                var vm = new AddSurchargeManageVM(new SurchargeModel(), false);
                vm.YDSurchargeModel.SurchargeName = " 包厢费 ";
                vm.YDSurchargeModel.IsOpen = 1;
                vm.YDSurchargeModel.IsServicecharge = 1;
                // The charge standard is picked by its display name, and "按时间" is sent as
                // ServicechargeType 4.
                vm.ChargeStandardItem = vm.ChargeStandardList.Single(x => x.ChargeName == "按时间");
                vm.YDSurchargeModel.ServiceStandard = 30;
                vm.ServicechargeTime = 5;
                Assert.Throws<FileNotFoundException>(() => vm.Save());

                var sent = SentOne<SurchargeModel>();
                // ServiceStandard 30 goes out unchanged, while ServicechargeTime 5 is sent as
                // Servicecharge, typed long.
                Assert.Equal(new object[] { "包厢费", 1, 4, 30, 5L, "S01", "U01" },
                    new object[] { sent.SurchargeName, sent.IsOpen, sent.ServicechargeType, sent.ServiceStandard, sent.Servicecharge, sent.SiteCode, sent.Creater });
            }
        }

        /// <summary>附加费管理 → 修改：改过的附加费保留原编码（区域按编码引用它），不另取新编码</summary>
        [Fact]
        public void EditedSurchargeKeepsItsCode()
        {
            using (new LocalHost())
            {
                var vm = new AddSurchargeManageVM(new SurchargeModel { Id = 7, SurchargeCode = "FJ-S01", SurchargeName = "包厢费" }, true);
                vm.YDSurchargeModel.SurchargeName = "包间费";
                Assert.Throws<FileNotFoundException>(() => vm.Save());

                var sent = SentOne<SurchargeModel>();
                // The edit keeps Id 7 and the code "FJ-S01" from the model passed in, sends Id as
                // a long and stamps the user as Modifier.
                Assert.Equal(new object[] { "FJ-S01", "包间费", 7L, "U01" }, new object[] { sent.SurchargeCode, sent.SurchargeName, sent.Id, sent.Modifier });
            }
        }
    }
}
