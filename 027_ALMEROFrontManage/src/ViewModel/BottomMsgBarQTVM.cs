/*
 * Single shared view model for the bottom message bar. It keeps a handled and an unhandled list of
 * notifications for the AshcanManage module. Pushed messages arrive through the MvvmLight
 * Messenger and are processed on new threads, then moved to the WPF dispatcher. Messages for other
 * sites are dropped. A checkout reminder or ClockBox message is listed, rings the configured bell
 * and pops a reminder box. Confirming a message moves it to the handled list and reports it
 * through Msg2Server. A separate "同步消息已处理状态" message does the same move without the server call.
 * InitMsgList rebuilds both lists from HotelConnect queries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using ALMERO.Common;
using ALMERO.Common.Control;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using log4net;
using SocketBase;
using static SocketBase.Enums;
using ALMERO.Services.MsgSocket;
using ALMERO.Services.ServiceConnect;

namespace ALMERO.FrontManage.ViewModel {
    public class BottomMsgBarQTVM : BaseViewModel {
        /// <summary>
        /// Used to log exceptions thrown on the worker threads started in the constructor.
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(BottomMsgBarQTVM));

        private static readonly object locker = new object();
        private static BottomMsgBarQTVM _msgBar;
        /// <summary>
        /// The instance is created on first call. The second null check inside the lock keeps two
        /// threads that arrive together from building two instances, each of which would register
        /// its own Messenger handlers.
        /// </summary>
        public static BottomMsgBarQTVM GetInstance() {
            if (_msgBar == null) {
                lock (locker) {
                    if (_msgBar == null) {
                        _msgBar = new BottomMsgBarQTVM();
                    }
                }
            }
            return _msgBar;
        }

        /// <summary>
        /// New handled items go at the top when a message is confirmed, while InitMsgList appends
        /// them in query order. Unhandled items are always inserted at the top.
        /// </summary>
        private ObservableCollection<NotificationMsg> _HandledMessageList = new ObservableCollection<NotificationMsg>();
        private ObservableCollection<NotificationMsg> _UnHandledMessageList = new ObservableCollection<NotificationMsg>();

        private BottomMsgBarQTVM() {
            // Only notifications whose text equals the AshcanManage enum name are taken. Each one
            // is handled on its own highest-priority thread so the sender is not held up, and
            // exceptions are logged because an unhandled exception on that thread would end the
            // process.
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(this, nm => {
                if (nm.Notification == CYTargetModule.AshcanManage.ToString()) {
                    var t = new Thread(() => {
                        try {
                            HandleNotificationMsg(nm);
                        } catch (Exception err) {
                            log.Error(err.Message, err);
                        }
                    }) {
                        Priority = ThreadPriority.Highest,
                        Name = "CY包厢消息接收线程"
                    };
                    t.Start();
                }
            });
            // The message Content carries the msgId whose handled state is being synchronised.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm => {
                if (nm.Notification == "同步消息已处理状态") {
                    #region 线程
                    var t = new Thread(() => {
                        try {
                            SynMsgState(nm.Content);
                        } catch (Exception err) {
                            log.Error(err.Message, err);
                        }
                    });
                    t.Start();
                    #endregion
                }
            });
        }

        #region 更多通知
        public ObservableCollection<NotificationMsg> HandledMessageList {
            get { return _HandledMessageList; }
            set {
                _HandledMessageList = value;
                RaisePropertyChanged("HandledMessageList");
            }
        }

        public ObservableCollection<NotificationMsg> UnHandledMessageList {
            get { return _UnHandledMessageList; }
            set {
                _UnHandledMessageList = value;
                RaisePropertyChanged("UnHandledMessageList");
            }
        }

        /// <summary>
        /// Kept equal to the unhandled list's length by AddMsg, HandleMsgPreview and the reset in
        /// InitMsgList.
        /// </summary>
        int _UnHandledMsgCount;
        public int UnHandledMsgCount {
            get { return _UnHandledMsgCount; }
            set {
                _UnHandledMsgCount = value;
                RaisePropertyChanged("UnHandledMsgCount");
            }
        }

        /// <summary>
        /// The badge is shown when an unhandled message is added and collapsed when the count
        /// returns to zero.
        /// </summary>
        Visibility _MsgCountCrlVisibility = Visibility.Collapsed;
        public Visibility MsgCountCrlVisibility {
            get { return _MsgCountCrlVisibility; }
            set {
                _MsgCountCrlVisibility = value;
                RaisePropertyChanged("MsgCountCrlVisibility");
            }
        }

        private GalaSoft.MvvmLight.Command.RelayCommand<object> _updateCommand;
        public GalaSoft.MvvmLight.Command.RelayCommand<object> HandleMsgCommand {
            get {
                return _updateCommand ?? (_updateCommand
                    = new GalaSoft.MvvmLight.Command.RelayCommand<object>(ExecHandleMsg));
            }
        }

        private void ExecHandleMsg(object oo) {
            // A non-string command parameter becomes null and goes through the same lookup.
            string msgId = oo as string;
            HandleMsg(msgId);
        }

        /// <summary>
        /// 处理通知信息
        /// </summary>
        /// <param name="nm"></param>
        private void HandleNotificationMsg(NotificationMessage<NotificationMsg> nm) {
            if (nm.Content.SiteCode != User.GetSiteCode().SiteCode) {//过滤非本站点的消息
                return;
            }
            if (nm.Content.MainType == MainMsgType.Routine) {
                if (nm.Content.SecondType == SecondMsgType.CheckoutReminding) {//客人结账提醒
                    // AddMsg is queued without waiting. The bell and reminder go through Invoke,
                    // so this worker thread blocks until ShowNoticeMsg returns.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                        AddMsg(nm.Content);
                    }));
                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        OpenTheBell();
                        ShowNoticeMsg(nm.Content);
                    }));
                } else if (nm.Content.SecondType == SecondMsgType.ClockBox)// 024 的 ClockBox（24）即包厢到点提醒：消息中心 QueryMsgCentreVM 的“到点提醒”也是 24
                {//包厢到时提醒
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                        AddMsg(nm.Content);
                    }));
                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        OpenTheBell();
                        ShowNoticeMsg(nm.Content);
                    }));
                }

            }
        }

        /// <summary>
        /// 打开提醒
        /// </summary>
        private void OpenTheBell() {
            // Reads the site parameter "BX_TXLS". If it is missing, nothing is rung, and its
            // FirstValue is passed unchanged to MsgTx.
            var boxParaModel = SysConnect.SearchSysParameter(new SysParaModel { HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, Code = "BX_TXLS" }).FirstOrDefault();
            if (boxParaModel == null)
                return;
            BoxRemindingSetControl.MsgTx(boxParaModel.FirstValue);
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="notificationMsg"></param>
        private void AddMsg(NotificationMsg notificationMsg) {
            // Handled messages are appended. Unhandled ones go to the top, raise the count and
            // show the badge. HandleNotificationMsg runs this on the dispatcher because the lists
            // are bound to the view.
            if (notificationMsg.State == MsgState.Handled) {
                HandledMessageList.Add(notificationMsg);
            } else {
                UnHandledMessageList.Insert(0, notificationMsg);
                UnHandledMsgCount++;
                MsgCountCrlVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 通知提醒
        /// </summary>
        private void ShowNoticeMsg(NotificationMsg notifMsg) {
            bool? result;
            // Only a true result handles the message. false or null leave it in the unhandled
            // list.
            result = RemindMsgBox.Show("到时提醒", notifMsg.MsgContent);
            if (result == true)
                HandleMsg(notifMsg.MsgId);
        }

        private void HandleMsg(string msgId) {
            // Runs on the UI thread. An id that is unknown or already handled yields null and
            // nothing is sent to the server, so confirming twice reports only once.
            Application.Current.Dispatcher.Invoke(new Action(() => {
                var currentMsg = HandleMsgPreview(msgId);
                if (currentMsg == null)
                    return;
                Msg2Server.HandleMsg(currentMsg);
            }));
        }

        private NotificationMsg HandleMsgPreview(string msgId) {
            // Moves the message to the top of the handled list. For example, a count of 2 drops to
            // 1 with the badge still visible, and the next move drops it to 0 and collapses the
            // badge.
            var currentMsg = UnHandledMessageList.FirstOrDefault(x => x.MsgId == msgId);

            if (currentMsg != null) {
                UnHandledMessageList.Remove(currentMsg);
                HandledMessageList.Insert(0, currentMsg);
                UnHandledMsgCount--;
                if (UnHandledMsgCount == 0) {
                    MsgCountCrlVisibility = Visibility.Collapsed;
                }
            }
            return currentMsg;
        }

        /// <summary>
        /// 某些消息不在本地进行处理，只根据消息的改变而做相应的处理
        /// </summary>
        /// <param name="msgId"></param>
        private void SynMsgState(string msgId) {
            // Only the local lists change; the server is not told again.
            Application.Current.Dispatcher.Invoke(new Action(() => {
                HandleMsgPreview(msgId);
            }));
        }

        public void InitMsgList() {
            var targetModule = (int)CYTargetModule.AshcanManage;
            List<NotificationMsg> msgList = new List<NotificationMsg>();
            var paramterModel = new UserParamterModel { HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, UserId = User.GetUser().UserId };

            // Both results go into one list, and AddMsg places each message by its own State, so
            // which query returns which message does not decide where it lands.
            var handledList = HotelConnect.SearchUnHandleUMsg(targetModule, paramterModel);
            var unHandledList = HotelConnect.SearchHandleUMsg(targetModule, paramterModel);
            HandledMessageList.Clear();
            UnHandledMessageList.Clear();
            // Resetting before re-adding makes the count equal the number of unhandled messages
            // reloaded.
            UnHandledMsgCount = 0;
            handledList.ForEach(x => {
                msgList.Add(Convert2Message(x));
            });
            unHandledList.ForEach(x => {
                msgList.Add(Convert2Message(x));
            });

            // Because unhandled items are inserted at index 0, their order reverses. Unhandled A
            // then B ends up as B, A.
            msgList.ForEach(x => {
                AddMsg(x);
            });
        }

        private NotificationMsg Convert2Message(YUMsg msg) {
            // A null TargetModule becomes module 0. HandleTime stays null when unset, and TableNo
            // and TableCode fill the room fields.
            return new NotificationMsg {
                MsgId = msg.MsgId,
                MainType = PushMsgUtils.Int2Enums<MainMsgType>((int)msg.MainMsgType),
                SecondType = PushMsgUtils.Int2Enums<SecondMsgType>((int)msg.SecondMsgType),
                Modules = new List<int>() { (int)(msg.TargetModule == null ? 0 : msg.TargetModule) },
                MsgContent = msg.MsgContent,
                State = PushMsgUtils.Int2Enums<MsgState>((int)msg.MsgState),
                Creater = msg.Creater,
                HotelCode = msg.HotelCode,
                CreateTime = (msg.CreateTime == null ? msg.CreateTime.Value : (DateTime)msg.CreateTime),
                HandleTime = (msg.HandleTime == null ? (DateTime?)null : (DateTime)msg.HandleTime),
                Handler = msg.Handler,
                RoomNo = msg.TableNo,
                RoomCode = msg.TableCode,
                OrderNo = msg.OrderNo,
                SiteCode = msg.SiteCode
            };
        }

        /// <summary>
        /// 菜单右下角显示，客人结账提醒未处理消息数
        /// </summary>
        /// <returns></returns>
        public int GetMsgStateCount() {
            // Queries the site's AshcanManage messages with CondStateInequal 8 and no page object,
            // then counts those whose MsgState is 1 or 4.
            var paramModel = new YUMsg { HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode, CondStateInequal = 8, TargetModule = (int)CYTargetModule.AshcanManage };
            var list = HotelConnect.SearchHandleMsg(paramModel, (PageUtil)null).List;
            return list.Where(x => x.MsgState == 1 || x.MsgState == 4).Count();
        }
        #endregion
    }
}
