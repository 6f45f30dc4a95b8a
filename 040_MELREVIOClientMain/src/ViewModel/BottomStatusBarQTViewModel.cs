/*
 * Tracks notification messages for the status bar in two bindable lists, handled and unhandled,
 * along with an unhandled count and the visibility of the count badge. Messages arrive through the
 * MvvmLight Messenger. Each one whose notification equals PmsTargetModule.QT is handled on a new
 * background thread. It is always recorded in the lists through the dispatcher, and a dialog
 * chosen by its main type is shown only while the BottomStatusBar region's active view is
 * View.BottomStatusBarQT. Marking a message handled moves it from the unhandled list to the front
 * of the handled list. A handled mark from this client is forwarded through
 * Common.MessageEx.SendMessage, while a sync notification applies the same move without
 * forwarding. InitMsgList fills both lists from the hotel service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Common.ViewModelBase;
using log4net;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using static SocketBase.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using System.Windows.Controls;

using System.Windows;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel;

namespace MELREVIO.Client.Main.ViewModel
{
    public class BottomStatusBarQTViewModel : BaseViewModel
    {
        /// <summary>
        /// 日志记录器。
        /// </summary>
        ILog log = LogManager.GetLogger(typeof(BottomStatusBarQTViewModel));
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        #region 属性
      
        /// <summary>
        /// 已处理
        /// </summary>
        ObservableCollection<NotificationMsg> _HandledMessageList = new ObservableCollection<NotificationMsg>();

        /// <summary>
        /// Messages moved here by HandleMsgPreview go to index 0, but handled messages from AddMsg
        /// are appended, so the order is mixed. Assigning a new collection raises the change, and
        /// later handling uses the new one.
        /// </summary>
        public ObservableCollection<NotificationMsg> HandledMessageList
        {
            get { return _HandledMessageList; }
            set
            {
                _HandledMessageList = value;
                RaisePropertyChanged("HandledMessageList");
            }
        }

        ObservableCollection<NotificationMsg> _UnHandledMessageList = new ObservableCollection<NotificationMsg>();

        public ObservableCollection<NotificationMsg> UnHandledMessageList
        {
            get { return _UnHandledMessageList; }
            set
            {
                _UnHandledMessageList = value;
                RaisePropertyChanged("UnHandledMessageList");
            }
        }
        /// <summary>
        /// Kept separately from UnHandledMessageList.Count. AddMsg increments it and
        /// HandleMsgPreview decrements it, so it matches the list only while every change goes
        /// through those two methods.
        /// </summary>
        int _UnHandledMsgCount;

        public int UnHandledMsgCount
        {
            get { return _UnHandledMsgCount; }
            set
            {
                _UnHandledMsgCount = value;
                RaisePropertyChanged("UnHandledMsgCount");
            }
        }
        /// <summary>
        /// Starts Collapsed, becomes Visible when an unhandled message is added, and is collapsed
        /// again when the count reaches zero.
        /// </summary>
        private Visibility _MsgCountCrlVisibility = Visibility.Collapsed;
        public Visibility MsgCountCrlVisibility
        {
            get { return _MsgCountCrlVisibility; }
            set
            {
                _MsgCountCrlVisibility = value;
                RaisePropertyChanged("MsgCountCrlVisibility");
            }
        }

        private string _TxtVersion;
        public string TxtVersion
        {
            get { return _TxtVersion; }
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }
        #endregion
        #region 命令
        /// <summary>
        /// A new command is built on every get. The parameter is read as the message id string, and
        /// any non-string parameter becomes a null id.
        /// </summary>
        public DelegateCommand<object> HandleMsgCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecHandleMsg, CanExecHandleMsg);
            }
        }

        #endregion
        #region Method
        private void ExecHandleMsg(object oo)
        {
            string msgId = oo as string;
            HandleMsg(msgId);           
        }

        /// <summary>
        /// Runs synchronously on the UI thread. Called from a background thread, Invoke blocks
        /// until the move is done. Called from the UI thread, as the dialogs do, the delegate runs
        /// inline. If no unhandled message has the id, nothing is sent.
        /// </summary>
        private void HandleMsg(string msgId)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                NotificationMsg msg = HandleMsgPreview(msgId);
                if (msg == null)
                {
                    return;
                }

                Common.MessageEx.SendMessage<NotificationMsg, App>(msg, "标记为已处理");
            }));
        }

        /// <summary>
        /// Must run on the UI thread because it changes bound ObservableCollections, and both
        /// callers wrap it in Dispatcher.Invoke. Only the first unhandled match is moved. A second
        /// call with the same id finds nothing, returns null and changes nothing. Example: with one
        /// unhandled message, handling it takes the count from 1 to 0 and collapses the badge.
        /// </summary>
        private NotificationMsg HandleMsgPreview(string msgId)
        {
            NotificationMsg msg = UnHandledMessageList.FirstOrDefault(x => x.MsgId == msgId);
            if (msg != null)
            {
                UnHandledMessageList.Remove(msg);
                HandledMessageList.Insert(0, msg);
                UnHandledMsgCount--;
                if (UnHandledMsgCount == 0)
                {
                    MsgCountCrlVisibility = Visibility.Collapsed;
                }
            }
            return msg;
        }

        private bool CanExecHandleMsg(object oo)
        {
            return true;
        }

        public BottomStatusBarQTViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._regionManager = regionManager;
            this._container = container;


            #region 监听消息（用户自己修改）
            // Each QT message gets its own thread, so the blocking dialog calls in
            // HandleNotificationMsg do not run on the sender's thread. Exceptions are logged and
            // not rethrown.
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(this, (nm) =>
            {

                if (nm.Notification == PmsTargetModule.QT.ToString())
                {
                    {
                        Thread thread = new Thread(new ThreadStart(()=>{
                            try {
                                HandleNotificationMsg(nm);
                            } catch(Exception ex){log.Error(ex.Message, ex);}                            
                        }));
                        thread.Start();
                            
                    }
                }
            });
            #endregion

            #region  同步消息状态（用户自己修改）
            // The message content is taken as the message id. Unlike HandleMsg, SynMsgState only
            // moves the message and sends nothing on.
            Messenger.Default.Register<NotificationMessage<String>>(this, (nm) =>
            {
                if (nm.Notification == "同步消息已处理状态")
                {
                    Thread thread = new Thread(new ThreadStart(()=>{
                        try {
                            SynMsgState(nm.Content);
                        } catch (Exception ex){log.Error(ex.Message, ex);}
                    }));
                    thread.Start();
                    
                }

            });
            #endregion
        }

        /// <summary>
        /// 处理消息通知
        /// </summary>
        /// <param name="nm"></param>
        private void HandleNotificationMsg(NotificationMessage<NotificationMsg> nm)
        {		 
			// The message is recorded before the view checks, so it is listed even when no dialog
			// is shown. AddMsg only queues the list change, which may not yet be applied when this
			// method continues.
			AddMsg(nm.Content);
            if (_regionManager.Regions["BottomStatusBar"] == null)
            {
                return;
            }

            if (!(_regionManager.Regions["BottomStatusBar"].ActiveViews.FirstOrDefault() is View.BottomStatusBarQT))
            {
                return;
            }

            // FwNotice, YdNotice and ROOM_CTRL always call MsgTx and show a dialog. WatchRemind
            // does so only for the two listed second types. Any other type stays in the lists
            // without a dialog.
            switch (nm.Content.MainType)
            {
                case MainMsgType.FwNotice:
                    Common.Control.HousekeepSetControl.MsgTx();
                    ShowNoticeMsg(nm.Content);
                    break;
                case MainMsgType.YdNotice:                   
                    Common.Control.HousekeepSetControl.MsgTx();
                    ShowBookMsg(nm.Content);
                    break;
                case MainMsgType.ROOM_CTRL:
                    Common.Control.HousekeepSetControl.MsgTx();
                    ShowRoomCtrlMsg(nm.Content);                    
                    break;
                case MainMsgType.WatchRemind:
                    if (nm.Content.SecondType == SecondMsgType.R日钟提醒
                        || nm.Content.SecondType == SecondMsgType.L临时钟提醒)
                    {
                        Common.Control.HousekeepSetControl.MsgTx();
                        ShowClockMsg(nm.Content);
                    }
                    break;
            }
        }

        /// <summary>
        /// 预约消息
        /// </summary>
        private void ShowBookMsg(NotificationMsg notificationMsg)
        {
            // BeginInvoke does not wait and the box result is ignored, so the message stays
            // unhandled after it is closed.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {                    
                    MessageBox.Show(notificationMsg.MsgContent);
                }));
        }

        /// <summary>
        /// 房态预览消息
        /// </summary>
        private void ShowRoomCtrlMsg(NotificationMsg notificationMsg)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show(notificationMsg.MsgContent);
            }));
        }

        private void ShowHourRoomMsg(NotificationMsg notificationMsg){
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                MessageBox.Show(notificationMsg.MsgContent);
            }));
        }

        /// <summary>
        /// 通知消息
        /// </summary>     
        private void ShowNoticeMsg(NotificationMsg notificationMsg)
        {
            // Invoke blocks the background thread until the box closes. Only an OK result marks
            // the message handled.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (MessageBox.Show(notificationMsg.MsgContent) == MessageBoxResult.OK)
                {
                    HandleMsg(notificationMsg.MsgId);
                }
            }));
        }

        /// <summary>
        /// 已读未读消息
        /// </summary>
        /// <param name="notificationMsg"></param>
        private void ShowClockMsg(NotificationMsg notificationMsg)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The result is a nullable bool. Only true, the "已读" button, marks the message
                // handled, and false or null leaves it unhandled.
                bool? result = Common.CommonView.RemindMsgBox.Show("", notificationMsg.MsgContent, "已读", "未读", false);
                if (result == true)
                {
                        HandleMsg(notificationMsg.MsgId);
                }
                    
            }));
        }

        /// <summary>
        /// 处理对房间操作的消息
        /// </summary>
        private void DoAction(NotificationMsg notificationMsg)
        {
            // Room state is refreshed only when the service returns at least one order for the
            // message's room number, and only for CheckIn or CheckOut. Other second types do
            // nothing.
            if (MELREVIO.Client.Services.ServiceConnect.UserConnect.SearchUOrder(new TUOrder { RoomNo = notificationMsg.RoomNo }).Count > 0)
            {
                switch (notificationMsg.SecondType)
                {
                    case SecondMsgType.CheckIn: Common.MessageEx.RefreshRoomStateEx(notificationMsg.RoomCode); break;
                    case SecondMsgType.CheckOut:
                        {
                            Common.MessageEx.RefreshRoomStateEx(notificationMsg.RoomCode);
                        } break;
                }
            }
        }

        /// <summary>
        /// 同步消息
        /// </summary>
        /// <param name="msgId"></param>
        private void SynMsgState(string msgId)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                HandleMsgPreview(msgId);
            }));
        }

        /// <summary>
        /// 添加消息
        /// </summary>
        /// <param name="notificationMsg"></param>
        private void AddMsg(NotificationMsg notificationMsg)
        {
            // Both branches queue work with BeginInvoke, so the lists change after AddMsg returns.
            // Handled messages are appended. Unhandled ones go to the front, raise the count and
            // show the badge.
            if (notificationMsg.State == MsgState.Handled)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    HandledMessageList.Add(notificationMsg);  
                }));

            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    UnHandledMessageList.Insert(0, notificationMsg);
                    UnHandledMsgCount++;
                    MsgCountCrlVisibility = Visibility.Visible;
                }));
            }


        }

		/// <summary>
		/// The hotel code is fixed at 1. The role flag is true unless the user holds permission
		/// TSQX0093, and both queries receive it. Unhandled messages are added first. Each goes to
		/// index 0, so service order A, B, C appears as C, B, A, while handled messages keep
		/// service order. Nothing is cleared first.
		/// </summary>
		public void InitMsgList()
        {
            int hotelCode = 1;
            var msgList = new List<NotificationMsg>();

            bool role = true;

            if (Common.User.VerifyRolePerm(Common.Constants.TSQX0093))
            {
                role = false;
            }

            List<THMsg> list1 = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchUnHandleHMsg(hotelCode,role);
            List<THMsg> list2 = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHandleHMsg(hotelCode,role);
            
            list1.ForEach(x => msgList.Add(Convert2ForeMessage(x)));
            list2.ForEach(x => msgList.Add(Convert2ForeMessage(x)));

            msgList.ForEach(x => AddMsg(x));
        }

        /// <summary>
        /// MainMsgType, SecondMsgType and MsgState are read with .Value, so a null in any of them
        /// throws InvalidOperationException. A null TargetModule becomes a single module 0, and a
        /// null HandleTime stays null.
        /// </summary>
        private NotificationMsg Convert2ForeMessage(THMsg msg)
        {
            NotificationMsg fm = new NotificationMsg
                {
                    MsgId = msg.MsgId,
                    MainType = msg.MainMsgType.Value.Int2Enums<MainMsgType>(),
                    SecondType = msg.SecondMsgType.Value.Int2Enums<SecondMsgType>(),
                    Modules = new List<int>{msg.TargetModule??0},
                    MsgContent = msg.MsgContent,
                    State = msg.MsgState.Value.Int2Enums<MsgState>(),
                    Creater = msg.Creater,
                    HotelCode = msg.HotelCode,
                    CreateTime = msg.CreateTime ?? msg.CreateTime.Value,
                    HandleTime = msg.HandleTime != null ? msg.HandleTime.Value : new DateTime?(),
                    Handler = msg.Handler,
                    RoomNo = msg.RoomNo,
                    RoomCode = msg.RoomCode,
                    OrderNo = msg.OrderNo
                };
            return fm;
        }
#endregion
    }
}
