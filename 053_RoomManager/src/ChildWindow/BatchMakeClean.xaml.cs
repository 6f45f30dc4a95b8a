/*
 * Shows a batch make-clean dialog for the given rooms, which go to a BatchMakeCleanViewModel as
 * the data context. The window listens on the default messenger for notification messages. The
 * success text is saved in PromptResult and closes the window, the close text only closes it, and
 * any other text is saved in PromptResult while the window stays open.
 */
using Model.RoomModels;
using RoomManager.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace RoomManager.ChildWindow
{
    public partial class BatchMakeClean : RadWindow
    {
        public BatchMakeClean(ObservableCollection<RoomManageInfoModel> roomManageInfoList)
        {
            // The owner is set before InitializeComponent so the dialog is tied to the
            // application's main window from the start.
            this.Owner = (ContentControl)Application.Current.MainWindow;
            InitializeComponent();
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, nm =>
            {
                if (nm.Notification.Equals("选中房间全部置净成功"))
                {
                    this.PromptResult = nm.Notification;
                    this.Close();
                }
                else if (nm.Notification.Equals("关闭窗口"))
                {
                    this.Close();
                }
                else
                {
                    this.PromptResult = nm.Notification;
                }
            });
            this.DataContext = new BatchMakeCleanViewModel(roomManageInfoList);
        }
    }
}
