/*
 * Dialog for planning repairs on one or more rooms. The view model, built from the room's state
 * model, holds _RepairPlans, the rows shown in the grid. Selecting rooms opens a modal room picker
 * and adds a plan row for each picked room not already listed. Remove deletes the row behind the
 * clicked button. Save closes the window only when the view model's Save returns true.
 */
using Common;
using CheckIn.ChildWindow;
using CheckIn.ViewModel;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Room;
using Model;
using Model.RoomModels;
using Model.UserModels;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;



namespace RoomManager.ChildWindow
{
    /// <summary>
    /// RepairPlanWindow.xaml 的交互逻辑
    /// </summary>
    public partial class RepairPlanWindow : RadWindow
    {
        private RepairPlanViewModel _vm;
        public RepairPlanWindow(RoomMinStateModel _min)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new RepairPlanViewModel(_min);
            this.DataContext = _vm;


        }

        

        private void BtnSelectRoom_Click(object sender, RoutedEventArgs e) //选择房间事件
        {
            // The constructor already set DataContext to this view model, so this fallback only
            // re-reads the same instance.
            if (_vm == null)
            {
                _vm = this.DataContext as RepairPlanViewModel;
            }
            SelectRoom _selectroom = new SelectRoom(new SelectRoomPar
            {
                SelectBoxType = true,
                SelectRoomType = "1"
            }, "");
            // ShowDialog blocks until the picker closes, and the selection is then read from the
            // picker's view model.
            _selectroom.ShowDialog();
            ObservableCollection<RoomClient> vclient = (_selectroom.DataContext as SelectRoomViewModel).SelectRoomClientObc;
            if (vclient != null && vclient.Count >= 1)
            {
                foreach (RoomClient item in vclient)
                {
                    // Rows are matched by RoomCode, so picking a room that already has a row keeps
                    // that row and its dates unchanged.
                    RepairPlanBusModel _repairplan = _vm._RepairPlans.Where(rp => ((RepairPlanBusModel)rp)._RepairPlan.RoomCode == item.Room.RoomCode).FirstOrDefault();
                    if (_repairplan == null)
                    {
                        // New rows default to type 1 and a one-day window starting now. For
                        // example, a room picked at 09:00 gets a plan ending at 09:00 the next
                        // day.
                        RepairPlanBusModel _RepairPlanBusModel = new RepairPlanBusModel
                        {
                            _room_no = item.Room.RoomNo,
                            _room_type_title = item.TRoomType.RoomTypeTitle,
                            _RepairPlan = new
                            MELREVIO.Server.Models.Room.TRRepairPlan
                            {
                                RoomCode = item.Room.RoomCode,
                                StartTime = DateTime.Now,
                                EndTime = DateTime.Now.AddDays(1),
                                HotelCode = User.GetHotel().HotelCode,
                                Type = (short?)1
                            }
                        };
                        _vm._RepairPlans.Add(_RepairPlanBusModel);
                    }
                }
            }

        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)//保存
        {
            if (_vm == null)
            {
                _vm = this.DataContext as RepairPlanViewModel;
            }
            if (_vm.Save()) { this.Close(); }            
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)//关闭
        {
            this.Close();
        }

        private void BtnRemoveRoom_Click(object sender, RoutedEventArgs e)//移除单个房间
        {
            if (_vm == null)
            {
                _vm = this.DataContext as RepairPlanViewModel;
            }
            // The button's DataContext is the row it sits in; Remove does nothing if that row is
            // not in the list.
            RepairPlanBusModel _model = (sender as RadButton).DataContext as RepairPlanBusModel;
            _vm._RepairPlans.Remove(_model);
        }
    }
}
