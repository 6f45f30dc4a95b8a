/*
 * Lets the user set or release room management on a list of orders, and add stock phrases to each
 * order's room-management remark. The constructor builds a RoomManagerViewModel from the passed
 * RoomMaxStateModel, binds it as DataContext, points Telerik localization at the grid resources
 * and selects the order whose number matches the model. The check-box handlers keep the select-all
 * box in step with each row's _IsChecked. The remark handlers append phrases and close whichever
 * row's popup is open. Save and Unlock call SaveHandle with true or false and close the window
 * only when it returns true.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model;
using RoomManager.Bussiness;
using RoomManager.ViewModel;
using Telerik.Windows;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.Room;
using Common;
using System;
using MELREVIO.Client.Services;
using Common.Event;
using MELREVIO.Shared;

namespace RoomManager.ChildWindow
{
    public partial class RoomManagerWindow : RadWindow
    {
        /// <summary>
        /// The constructor fills this field, and several handlers read it again from DataContext,
        /// which holds the same instance.
        /// </summary>
        RoomManager.ViewModel.RoomManagerViewModel _vm;
        public RoomManagerWindow(RoomMaxStateModel _maxmodel)
        {
            this.InitializeComponent();

            _vm = new ViewModel.RoomManagerViewModel(_maxmodel);
            this.Owner = Application.Current.MainWindow;

            this.DataContext = _vm;

            // LocalizationManager.Manager is static, so this replacement applies to every Telerik
            // control that reads text from it afterwards, not only to this window.
            Telerik.Windows.Controls.LocalizationManager.Manager = new Telerik.Windows.Controls.LocalizationManager()
            {
                ResourceManager = Model.Properties.GridViewResources.ResourceManager
            };


            // First requires a match, so the view model's order list must already contain an order
            // whose OrderNo equals _order_no.
            _vm._SelectUOrderItem = _vm._uOrderList.Where(p => ((TUOrder)p._UOrderRela.UOrder).OrderNo == _maxmodel._order_no).First();
        }

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ck_allselect_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as RoomManagerViewModel;
            if (_vm._uOrderList != null && _vm._uOrderList.Count > 0)
            {
                // IsChecked is a nullable bool, so an indeterminate (null) state takes the uncheck
                // branch.
                if (ck_allselect.IsChecked == true)
                {
                    foreach (ProlongLivedModel item in _vm._uOrderList)
                    {
                        item._IsChecked = true;
                    }
                }
                else
                {
                    foreach (ProlongLivedModel item in _vm._uOrderList)
                    {
                        item._IsChecked = false;
                    }
                }
            }
        }

        private void ck_ckroom_Click(object sender, RoutedEventArgs e)
        {
            ProlongLivedModel model = (sender as CheckBox).DataContext as ProlongLivedModel;
            if (model != null)
            {
                if (model._IsChecked)
                {
                    // With three rows, checking the last unchecked one leaves zero unchecked rows,
                    // so select-all becomes ticked.
                    if (_vm._uOrderList.Where(o => !o._IsChecked).Count() == 0)
                    {
                        this.ck_allselect.IsChecked = true;
                    }
                }
                else
                {
                    // The row just unchecked counts as unchecked itself, so unchecking any row
                    // clears select-all.
                    if (_vm._uOrderList.Where(o => !o._IsChecked).Count() > 0)
                    {
                        this.ck_allselect.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取房管常用语
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBox_BusinessRemark_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RadListBox _radboxRemark = sender as RadListBox;
            ProlongLivedModel model = _radboxRemark.DataContext as ProlongLivedModel;
            // With nothing selected, no phrase is added and no popup is closed.
            if (_radboxRemark.SelectedItem == null)
            {
                return;
            }
            THBusinessRemark entremark = _radboxRemark.SelectedItem as THBusinessRemark;

            // Appending to a null string concatenates as if it were empty, so null plus "Quiet"
            // gives "Quiet " with a trailing space as the separator.
            if (((TUOrder)model._UOrderRela.UOrder).RoomManageRemark == null)
            {
                ((TUOrder)model._UOrderRela.UOrder).RoomManageRemark += entremark.Content + " ";

                ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
                if (_selectItem != null)
                {
                    _selectItem._IsOpenPop = false;
                    return;
                }
            }
            else
            {
                // The phrase is appended only when it isn't already one of the space-separated
                // words. For example, "Clean Quiet " splits into "Clean", "Quiet" and "", so
                // picking "Quiet" adds nothing.
                if (((TUOrder)model._UOrderRela.UOrder).RoomManageRemark.Split(' ').Count() > 0
                    && ((TUOrder)model._UOrderRela.UOrder).RoomManageRemark.Split(' ').FirstOrDefault(v => v == entremark.Content) == null)
                {
                    ((TUOrder)model._UOrderRela.UOrder).RoomManageRemark += entremark.Content + " ";

                    ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
                    if (_selectItem != null)
                    {
                        _selectItem._IsOpenPop = false;
                    }
                }
            }
        }

        private void RadGv_RoomManager_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            _vm = this.DataContext as RoomManagerViewModel;

            ProlongLivedModel model = _vm._SelectUOrderItem;

            // The header shows room number, room type and guest name, joined by two spaces each;
            // it is left as it is when no row is selected.
            if (model != null)
            {
                _vm._HeaderText = model._UOrderRela.RoomNumber + "  " + model._UOrderRela.RoomTypeTitle + "  " + model._UOrderRela.UOrder.Name;
            }

            // Moving to another row also closes whichever row's remark popup is open.
            ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
            if (_selectItem != null)
            {
                _selectItem._IsOpenPop = false;
            }
        }

        /// <summary>
        /// 选中备注输入框,隐藏其他选择备注并显示当前的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Input_SelectRemark_GotFocus(object sender, RoutedEventArgs e)
        {
            // The popup that is already open is closed before this row's popup opens, which leaves
            // only the focused row's popup open.
            ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
            if (_selectItem != null)
            {
                _selectItem._IsOpenPop = false;
            }
            var txtRemark = sender as TextBox;
            ProlongLivedModel textitem = txtRemark.DataContext as ProlongLivedModel;
            textitem._IsOpenPop = true;
        }

        /// <summary>
        /// 保存并退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            // Dispatcher.Invoke called from the UI thread, where click handlers run, executes the
            // delegate at once on that thread.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The true argument sets room management. A false result is shown as no room being
                // selected, and the window stays open.
                if (_vm.SaveHandle(true))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "设置房管成功!" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请选中要设置房管的房间!" });
                    return;
                }
                this.Close();
            }));
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Btn_Unlock_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as RoomManagerViewModel;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // The false argument releases room management. The window closes only when
                // SaveHandle returns true.
                if (_vm.SaveHandle(false))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "解除房管成功!" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "请选中要解除房管的房间!" });
                    return;
                }
                this.Close();
            }));
        }

        /// <summary>
        /// 鼠标在界面上移动时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadWindow_MouseMove(object sender, MouseEventArgs e)
        {
            if (_vm != null)
            {
                // Any mouse movement over the window closes the open remark popup, so a popup
                // stays open only while the pointer is still.
                ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
                if (_selectItem != null)
                {
                    _selectItem._IsOpenPop = false;
                }
            }
        }

        /// <summary>
        /// Runs the same append logic as the selection handler whenever the list box gains focus
        /// with an item already selected. Unlike that handler, it also closes the open popup when
        /// the phrase is already present.
        /// </summary>
        private void LBox_BusinessRemark_GotFocus(object sender, RoutedEventArgs e)
        {
            RadListBox _radboxRemark = sender as RadListBox;
            ProlongLivedModel model = _radboxRemark.DataContext as ProlongLivedModel;

            if (_radboxRemark.SelectedItem == null)
            {
                return;
            }
            THBusinessRemark entremark = _radboxRemark.SelectedItem as THBusinessRemark;

            if (((TUOrder)model._UOrderRela.UOrder).RoomManageRemark == null)
            {
                ((TUOrder)model._UOrderRela.UOrder).RoomManageRemark += entremark.Content + " ";

                ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
                if (_selectItem != null)
                {
                    _selectItem._IsOpenPop = false;
                    return;
                }
            }
            else if (((TUOrder)model._UOrderRela.UOrder).RoomManageRemark.Split(' ').Count() > 0)
            {
                if (((TUOrder)model._UOrderRela.UOrder).RoomManageRemark.Split(' ').FirstOrDefault(v => v == entremark.Content) == null)
                {
                    ((TUOrder)model._UOrderRela.UOrder).RoomManageRemark += entremark.Content + " ";
                    ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
                    if (_selectItem != null)
                    {
                        _selectItem._IsOpenPop = false;
                    }
                }
                else
                {
                    // The phrase is already in the remark, so only the popup is closed.
                    ProlongLivedModel _selectItem = _vm._uOrderList.FirstOrDefault(order => order._IsOpenPop);
                    if (_selectItem != null)
                    {
                        _selectItem._IsOpenPop = false;
                    }
                }
            }
        }
    }
}
