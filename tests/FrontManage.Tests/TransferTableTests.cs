/*
 * Confirms a table transfer from A05 to A06 and captures the "刷新桌台" message the view model sends
 * through the MVVM Light messenger. It checks that the change record carries the signed-in user,
 * hotel and site, that a "转台" log accompanies it, and that both tables returned by the host are
 * refreshed.
 */
using System.Collections.Generic;
using System.Linq;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using Xunit;

namespace FrontManage.Tests
{
    /// <summary>027 转台（TransferTable 窗的“确定” → TransferTableVM.ConfirmComm → FrontConnect.SaveTransferTable）</summary>
    public class TransferTableTests
    {
        /// <summary>原桌台、目标桌台连同修改人、营业点与“转台”操作记录送到服务端；转台成功后两桌都刷新</summary>
        [Fact]
        public void TransferSendsBothTablesAndRefreshesThem()
        {
            using (new LocalHost())
            {
                Session.SignIn();
                // These table codes exist only in the reply, so seeing them in the refresh list
                // shows they came from the host.
                FrontHost.TransferReply = new YUChangeTable { StrMsg = "转台成功", OriginaltableCode = "T05", TargettableCode = "T06" };
                var vm = new TransferTableVM { OriginalTable = "A05", TargetTable = "A06" };
                List<RefreshTableState> refreshed = null;
                var watcher = new object();
                // Only the message with the "刷新桌台" notification is captured.
                Messenger.Default.Register<NotificationMessage<List<RefreshTableState>>>(watcher, m => { if (m.Notification == "刷新桌台") refreshed = m.Content; });
                try
                {
                    Session.Run(vm.ConfirmComm);
                }
                finally
                {
                    // Unregistering in finally keeps this handler out of the shared default
                    // messenger for later tests, even if the command throws.
                    Messenger.Default.Unregister(watcher);
                }

                var sent = Assert.Single(FrontHost.Transfers);
                Assert.Equal(new[] { "A05", "A06", "U01", "H01", "S01" },
                    new[] { sent.change.OriginaltableNumber, sent.change.TargettableNumber, sent.change.Modifier, sent.change.HotelCode, sent.change.SiteCode });
                Assert.Equal(new[] { "转台", "U01", "S01" }, new[] { sent.log.OperationType, sent.log.Creater, sent.log.SideCode });
                // The refresh lists the target table (T06) first and the original table (T05)
                // second.
                Assert.Equal(new[] { "T06", "T05" }, refreshed.Select(x => x.TableCode));
            }
        }
    }
}
