/*
 * Team merge window: it binds a TeamViewModel built from the room's state and closes itself when
 * the default Messenger sends the notification string checked in HandleNM.
 */
using System;
using System.Windows;
using Model;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using RoomManager.ViewModel;


namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 团队合并
    /// </summary>
    public partial class TeamWindow
    {
        /// <summary>
        /// 构造
        /// </summary>
        public TeamWindow(RoomMaxStateModel maxStateModel)
        {
            InitializeComponent();
            DataContext = new TeamViewModel(maxStateModel);
            // Registers this window as the recipient, so any NotificationMessage sent through the
            // default Messenger reaches HandleNM.
            Messenger.Default.Register<NotificationMessage>(this, HandleNM);
        }

        private void HandleNM(NotificationMessage obj)
        {
            if (obj.Notification.Equals("关闭TeamWindow窗口"))
            {
                Close();
            }
        }
    }
}
