/*
 * Room-alliance dialog for one RoomMaxStateModel. The save, quit and dismiss buttons forward to
 * AllianceRoomViewModel. The window closes on a cancel click or when a CloseAllianceRoomWindow
 * notification arrives through the MVVM Light messenger. A grid selection handler keeps rows whose
 * order relation is in state 离店 out of the selection.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static Common.Event.CustomShowMessage;
using Common.Event;
using RoomManager.ViewModel;
using Model;
using Telerik.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;

namespace RoomManager.ChildWindow
{
    public partial class AllianceRoomWindow : RadWindow
    {
        
        private RoomMaxStateModel maxStateModel;

        AllianceRoomViewModel _vm;
        public AllianceRoomWindow(RoomMaxStateModel _maxmodel)
        {
            InitializeComponent();

            this.maxStateModel = _maxmodel;
            // The view model receives the same model and becomes the DataContext for the grid and
            // the buttons.
            this._vm = new AllianceRoomViewModel(_maxmodel);
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow;
            // LocalizationManager.Manager is static. Assigning it here switches the Telerik string
            // resources to the GridViewResources set for every Telerik control in the application,
            // not just for this window.
            Telerik.Windows.Controls.LocalizationManager manager = new Telerik.Windows.Controls.LocalizationManager();
            manager.ResourceManager = Model.Properties.GridViewResources.ResourceManager;
            Telerik.Windows.Controls.LocalizationManager.Manager = manager;

            // Registered with this window as recipient. Any NotificationMessage with exactly this
            // text closes the window, and every other text is ignored.
            Messenger.Default.Register<NotificationMessage>(this, (nm) =>
            {
                if (nm.Notification == "CloseAllianceRoomWindow")
                {
                    this.Close();
                }
            });
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Does not close the window; here only the cancel button and the close notification do
            // that.
            _vm.SaveAllianceRoom();
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 退出联房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_QuitAlliance_Click(object sender, RoutedEventArgs e)
        {
            _vm.QuitAlliance();
        }
        /// <summary>
        /// 已离店的房间不能选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadGv_Room_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            foreach (var x in e.AddedItems)
            {
                // Each newly added row is cast to ProlongLivedModel and deselected when its
                // InState reads 离店. Rows that were already selected before this change are not
                // checked again.
                if((x as RoomManager.Bussiness.ProlongLivedModel)._UOrderRela.InState == "离店")
                    RadGv_Room.SelectedItems.Remove(x as RoomManager.Bussiness.ProlongLivedModel);
            }
        }
        /// <summary>
        /// 解散联房
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_DismissAlliance_Click(object sender, RoutedEventArgs e)
        {
            _vm.DismissAlliance();
        }

    }
}
