/*
 * Shows a dialog for changing the public-pay template of one relation code, backed by
 * ChangeMalePayViewModel. It closes when the close notification arrives through the default
 * messenger or when its button is clicked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using RoomManager.ViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace RoomManager.ChildWindow
{
    /// <summary>
    /// 更改公付模板弹出窗口
    /// </summary>
    public partial class ChangeMalePayWindow : RadWindow
    {
        public ChangeMalePayWindow(string rela_Code)
        {
            InitializeComponent();
            this.DataContext = new ChangeMalePayViewModel(rela_Code);
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this,nm=>
                {
                    if (nm.Notification.Equals("关闭改变公付模板窗口"))
                    {
                        this.Close();
                    }
                });
        }

        /// <summary>
        /// This only closes the window; anything already saved depends on the view model.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
