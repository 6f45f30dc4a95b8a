/*
 * Dialog showing the result of updating a repair plan, driven by a RepairResultViewModel built
 * from the plan and the cancel flag. It listens on the default Messenger for notification strings.
 * On success it sets PromptResult to SUCCESS and closes, on failure it sets ERROR0 and stays open,
 * and on the close notice it closes without changing PromptResult.
 */
using Common;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Room;
using Model;
using RoomManager.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Common.Event;



namespace RoomManager.ChildWindow
{
    /// <summary>
    /// RepairResultWnd.xaml 的交互逻辑
    /// </summary>
    public partial class RepairResultWnd : RadWindow
    {
        public RepairResultWnd(TRRepairPlan rRepairPlan, bool isCancelRepairPlan)
        {
            InitializeComponent();
            
            // Registered before DataContext is set, so notifications the view model sends while it
            // is being constructed are already handled.
            Messenger.Default.Register<NotificationMessage>(this, new Action<NotificationMessage>(nm =>
            { 
                if (nm.Notification.Equals("更新维修计划成功"))
                {
                    PromptResult = Constants.SUCCESS;
                    this.Close();
                }
                else if (nm.Notification.Equals("更新维修计划失败"))
                {
                    PromptResult = Constants.ERROR0;
                }
                else if (nm.Notification.Equals("关闭窗口"))
                {
                    this.Close();
                }
            }
            ));

            DataContext = new RepairResultViewModel(rRepairPlan, isCancelRepairPlan);
        }
    }
}
