/*
 * A Telerik dialog, owned by the main window, that edits a special lock setting through an
 * AddSpecialLockSettingViewModel. That view model is built either from an existing
 * TRGlobalLockPara or empty. Save is handed to the view model, and the window never closes itself
 * after saving. It closes on Cancel, or when a NotificationMessage with the fixed close text
 * reaches it through the default MVVM Light messenger.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using RoomManager.ViewModel;
using Telerik.Windows.Controls;
namespace RoomManager.View
{
    public partial class AddSpecialLockSettingView : RadWindow
    {
        private AddSpecialLockSettingViewModel viewmodel;
        public AddSpecialLockSettingView(MELREVIO.Server.Models.Room.TRGlobalLockPara para)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            viewmodel = new AddSpecialLockSettingViewModel(para);
            this.DataContext = viewmodel;
            // This window is the registered recipient, so a NotificationMessage with exactly this
            // text closes it, whoever sends it through Messenger.Default.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, (nm) =>
            {
                if (nm.Notification.Equals("关闭窗口"))
                {
                    this.Close();
                }
            });
        }
        public AddSpecialLockSettingView()
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            viewmodel = new AddSpecialLockSettingViewModel();
            this.DataContext = viewmodel;
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, (nm) =>
            {
                if (nm.Notification.Equals("关闭窗口"))
                {
                    this.Close();
                }
            });

        }
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Only saves; the window stays open unless a matching close notification arrives.
            viewmodel.Save();
        }
    }
}
