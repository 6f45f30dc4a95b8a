/*
 * Shows a batch-repair dialog that passes the rooms, the isupdate flag and id unchanged to
 * BatchRepairRoomWndViewModel. It closes itself when the close text arrives through the default
 * messenger.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Model.RoomModels;
using GalaSoft.MvvmLight.Messaging;
using RoomManager.ViewModel;
namespace RoomManager.ChildWindow
{
    public partial class BatchRepairRoomWnd : Telerik.Windows.Controls.RadWindow
    {
        public BatchRepairRoomWnd(ObservableCollection<RoomManageInfoModel> modelList,bool isupdate, long id)
        {
            InitializeComponent();
            // The window listens for bare string messages, not NotificationMessage, so only a
            // plain string equal to the close text closes it.
            Messenger.Default.Register<string>(this, msg => {
                if (msg.Equals("关闭批量维修窗口"))
                {
                    this.Close();
                }
            });
            this.DataContext = new BatchRepairRoomWndViewModel(modelList,isupdate,id);
        }

    }
}
