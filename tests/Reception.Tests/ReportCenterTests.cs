/*
 * Builds the report center view model for the marketing area from a Unity container whose
 * current-module list has 营销管理 checked. It then checks which reports are left out and which
 * message a click sends. A favourites file is written before the view model is built. A throwaway
 * recipient on the default MvvmLight messenger records every NotificationMessage<ItemParamsMsg>.
 * The finally block undoes both, so later tests see neither the file nor the recipient.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ALMERO.SvcModel.SpecialModel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Unity;
using Reception.ViewModel;
using Xunit;

namespace Reception.Tests
{
    /// <summary>
    /// 门店报表中心（ReportCenterVM，040 各区的 ReportCenter 页按构造时的容器建它）：只列本区打得开的报表，点一项按本区发开报表的消息
    /// </summary>
    public class ReportCenterTests
    {
        [Fact]
        public void MarketingAreaListsOnlyItsReportsAndAClickOpensTheReportThere()
        {
            var container = new UnityContainer();
            // The module list has two entries and only the second, 营销管理, has IsCheck true, so the
            // view model is expected to serve that area.
            container.RegisterInstance(Common.Constants.CURRENT_MODULE, new ObservableCollection<NavigtionHeaderModel>
            {
                new NavigtionHeaderModel { ModelName = "前台营业" },
                new NavigtionHeaderModel { ModelName = "营销管理", IsCheck = true }
            });
            // 收藏读处（036 ReportCollect）：程序目录下 ReportCollect\<库存用户>.xml；Mono 建文件时 \ 是名字的一部分，读时却当 /，故先备好读的那份
            var collect = AppDomain.CurrentDomain.BaseDirectory + "ReportCollect\\";
            // The file name is the current stock user's Id plus .xml, built with backslashes like
            // the folder.
            var file = collect + StockUsers.GetStockUser().Id + ".xml";
            Directory.CreateDirectory(collect.Replace('\\', '/'));
            // An empty CollectReport element gives the view model a favourites list with no
            // entries.
            File.WriteAllText(file.Replace('\\', '/'), "<Body><CollectReport></CollectReport></Body>");
            var sent = new List<NotificationMessage<ItemParamsMsg>>();
            var recipient = new object();
            // sent.Add is the handler, so every message of this type sent while registered is
            // appended in order.
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(recipient, sent.Add);
            try
            {
                // The second constructor argument is left null; only the container drives the
                // area.
                var vm = new ReportCenterVM(container, null);
                // 三张预订汇总表只在连锁报表中心，业主盈利分成报表营销管理没有：不列
                Assert.DoesNotContain(vm.ReportList, r => r.RptName == "微网站预订汇总表" || r.RptName == "中央预订汇总表" || r.RptName == "业主盈利分成报表");

                vm.ClickReportItemCommand.Execute(vm.ReportList.Single(r => r.RptName == "营业日报"));
                // Assert.Single fails unless the click sent exactly one message.
                var msg = Assert.Single(sent);
                Assert.Equal(("AddYXSysTabReportItem", "营业日报"), (msg.Notification, msg.Content.ItemName));
            }
            finally
            {
                Messenger.Default.Unregister(recipient);
                // Both spellings of each path are tried, since either may exist depending on how
                // the platform treated the backslash.
                foreach (var f in new[] { file, file.Replace('\\', '/') }) if (File.Exists(f)) File.Delete(f);
                foreach (var d in new[] { collect, collect.Replace('\\', '/') }) if (Directory.Exists(d)) Directory.Delete(d, true);
            }
        }
    }
}
