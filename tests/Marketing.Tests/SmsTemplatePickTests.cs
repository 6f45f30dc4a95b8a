/*
 * Drives the two template-picking view models against a local SMS host. One searches the hotel's
 * own approved templates and hands the chosen one back through the MvvmLight messenger. The other
 * copies a common template into the hotel's own list. Each test logs in a stock user first,
 * because the queries and the copied record take the hotel code and operator name from it. Each
 * test also seeds the host's lists before building the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.NewModel.Sms;
using MELREVIO.Shared.UserCommon;
using SmsManage.ViewModel;
using Xunit;

namespace Marketing.Tests
{
    /// <summary>
    /// 012 选模板的两个窗：群发与业务设置选"我的模板"（SelectSmsTemplet），从公共模板复制到本酒店（SelectComTemplateToHotel）。
    /// 复制成功后的提示是 010 的 WPF 提示框，Mono 下只看到提示之前到了服务端的值
    /// </summary>
    public class SmsTemplatePickTests
    {
        /// <summary>
        /// Sets the shared stock user; the template queries and the copied record carry
        /// QlyHotelCode (Q001), not HotelCode, as the assertions below show.
        /// </summary>
        private static void Login()
        {
            StockUsers.SetStockUser(new StockUsersInfo { HotelCode = "H001", QlyHotelCode = "Q001", Name = "操作员" });
        }

        [Fact]
        public void MyTemplate_ListsTheHotelsApprovedOnes_ConfirmHandsOnThePick()
        {
            Login();
            var picked = new List<object>();
            // The confirm command publishes the pick as an object under the token
            // SelectedMyTemplate; collecting it in a list lets the test assert that exactly one
            // message arrived.
            Messenger.Default.Register<object>(this, "SelectedMyTemplate", picked.Add);
            try
            {
                using (new SmsLocalHost())
                {
                    var modified = new DateTime(2024, 3, 1, 9, 30, 0);
                    Sms012Host.MyTemplates.Add(new MyTemplate { id = 5, templateCode = "T5", content = "生日快乐",
                        MytTempletcontent = new MyTempletContent { Tsc_modifiedTime = modified } });
                    var vm = new SelectSmsTempletVm();
                    vm.KeyString = "生日";
                    vm.SearchSmsTemplet.Execute(null);
                    // The host records the search: status 1, the login's Q001 as hotel code and
                    // the key string as the content filter.
                    var q = Sms012Host.Last<MyTemplate>("SearchMyTemplateList");
                    Assert.Equal(new object[] { 1, "Q001", "生日" }, new object[] { q.auditingStatus, q.hotelCode, q.content });
                    // The modified time nested in MytTempletcontent survives the round trip into
                    // the list row.
                    Assert.Equal(modified, vm.SelectTemplateList.Single().MytTempletcontent.Tsc_modifiedTime);

                    vm.SelectTemplate = vm.SelectTemplateList.Single();
                    vm.ConfirmCommand.Execute(null);
                    Assert.Equal("T5", Assert.IsType<MyTemplate>(picked.Single()).templateCode);
                }
            }
            finally
            {
                // Messenger.Default is process-wide, so the registration is removed even when an
                // assertion fails, to keep later tests from adding to this list.
                Messenger.Default.Unregister(this);
            }
        }

        [Fact]
        public void CommonTemplate_CopiedToTheHotelWithTheTypesOfTheCommonOne()
        {
            Login();
            using (new SmsLocalHost())
            {
                Sms012Host.ComTemplates.Add(new ComTemplate { id = 9, templateCode = "C9", content = "节日快乐", firstType = "1", secondType = "11", functionCode = "F1" });
                var vm = new SelectComTemplateToHotelVM();
                // The constructor already runs the common-template search with status 1, so the
                // host has to be seeded before the view model is created.
                Assert.Equal(1, Sms012Host.Last<ComTemplate>("SearchCommTemplateList").status);
                vm.SelectTemplate = vm.SelectTemplateList.Single();
                SmsTests.AtMessageBox(() => vm.AddToHoelComm.Execute(null));

                // The copy first fetches the common template by its id as the string "9", then
                // saves a hotel template with commonCode taken from the template code, the login's
                // Q001 and operator name, and the three type fields copied.
                Assert.Equal("9", Sms012Host.Last<string>("GetComTemplateByid"));
                var t = Sms012Host.Last<MyTemplate>("AddOrEditTemplate");
                Assert.Equal(new[] { "C9", "节日快乐", "Q001", "操作员", "1", "11", "F1" },
                    new[] { t.commonCode, t.content, t.hotelCode, t.loginName, t.firstType, t.secondType, t.functionCode });
                Assert.Equal(1, t.auditingStatus);
            }
        }
    }
}
