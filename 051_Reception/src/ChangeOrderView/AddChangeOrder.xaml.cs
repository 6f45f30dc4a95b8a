/*
 * Collects the account lines for a new change order and then prints or previews it. The
 * constructor creates an AddChangeOrderVm and sets it as DataContext. Each entry button opens a
 * modal dialog and passes it the view model's AddAccountsList. The print and preview buttons open
 * and close popups inside the button. In print mode the first successful save is recorded, so
 * later print clicks only open and close the popup. F1, or a click on an image named helpBtn,
 * opens a topic in the help file that sits beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;
using System.Windows.Input;
using MELREVIO.Server.Models.User;

using System.Windows;
using Reception.ViewModel;
using Common.Control;
using MELREVIO.Client.Services;
using System.Windows.Media;
using MELREVIO.Server.Models.Utils;
using Telerik.Windows.Controls.GridView;

namespace Reception.ChangeOrderView
{
    /// <summary>
    /// 新增异动 界面
    /// </summary>
    public partial class AddChangeOrder : RadWindow
    {
        /// <summary>
        /// Set in the constructor and also used as DataContext. Btn_Remove_Click assigns it again
        /// from DataContext, which gives back the same object.
        /// </summary>
        ViewModel.AddChangeOrderVm _vm;
        /// <summary>
        /// Stays 0 until a save in print mode succeeds, then becomes 1 and stays 1 while the window
        /// is open. After that, print clicks only open or close the popup.
        /// </summary>
        int Recordflag = 0;
        /// <summary>
        /// 新增异动 界面
        /// </summary>
        public AddChangeOrder()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
            // Hooked on the window itself, so every left click that reaches the window runs the
            // hit test in RadWindow_MouseLeftButtonDown.
            MouseLeftButtonDown += new MouseButtonEventHandler(RadWindow_MouseLeftButtonDown);
            KeyDown += new KeyEventHandler(Window_KeyDown);
            _vm = new ViewModel.AddChangeOrderVm();
            DataContext = _vm;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            const Key F1 = Key.F1;
            // Checks whether F1 is held down now, not e.Key. Pressing any key while F1 is down
            // also opens help.
            if (Keyboard.IsKeyDown(F1))
            {
                string strCurPath = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mousePos = e.GetPosition(sender as UIElement);

            // Returning Stop ends the test after the first hit, so only the topmost visual under
            // the pointer is checked.
            VisualTreeHelper.HitTest(this, null,
                 new HitTestResultCallback(func =>
                 {
                     if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                     {
                         HelpAction();
                     }
                     return HitTestResultBehavior.Stop;
                 }),
                 new PointHitTestParameters(mousePos)
            );
        }
        private void HelpAction()
        {
            string strCurPath = AppDomain.CurrentDomain.BaseDirectory;
            // The file name is added to the base directory, and the topic string jumps to an
            // anchor inside that compiled help file.
            System.Windows.Forms.Help.ShowHelp(null, strCurPath + "帮助手册.chm",
            System.Windows.Forms.HelpNavigator.Topic, "账务.html#7.5.3.1");

        }

        /// <summary>
        /// Printflag 0 means print; TogglePopups saves only in this mode and only once per
        /// window.
        /// </summary>
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // Must be set before TogglePopups, because TogglePopups reads Printflag to decide
            // whether to save.
            _vm.Printflag = 0;
            // The button's Content must be a Grid. Only popups that are direct children of that
            // Grid are opened or closed.
            var obj = (sender as Button).Content as Grid;
            TogglePopups(obj.Children);
        }

        private void BtnPreview_Click(object sender, RoutedEventArgs e)
        {
            _vm.Printflag = 1;
            var obj = (sender as Button).Content as Grid;
            TogglePopups(obj.Children);
        }

        private void TogglePopups(UIElementCollection uiControls)
        {
            foreach (UIElement con in uiControls)
            {
                if (con is Popup)
                {
                    var pop = (Popup)con;
                    // A closed popup is opened and an open one is closed, in either mode. For
                    // example: the first print click saves and opens, the second closes, and the
                    // third opens without saving.
                    if (pop.IsOpen == false)
                    {
                         //打印时保存异动
                        if (_vm.Printflag == 0 && Recordflag == 0)
                        {
                            // If Save returns false, the popup stays closed and Recordflag stays
                            // 0, so the next print click tries to save again.
                            if (_vm.Save())
                            {
                                pop.IsOpen = true;
                                Recordflag = 1;
                            }

                        }
                        else
                        {
                            pop.IsOpen = true;
                        }
                    }
                    else
                    {
                        pop.IsOpen = false;
                    }
                }
            }
        }

        // 补写：首次提交缺少把表格选中行交给视图模型的一步，按调用方（AddChangeOrderVm 的批量改价、删除读 SelectAddAccountsList）写出。
        /// <summary>
        /// 选中的账务行同步到 SelectAddAccountsList
        /// </summary>
        private void DataGrid1_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            // Each selection change builds a new collection of only the Accounts items in
            // SelectedItems. The list is replaced, not changed in place.
            _vm.SelectAddAccountsList = new System.Collections.ObjectModel.ObservableCollection<Model.HotelModels.Accounts>(DataGrid1.SelectedItems.OfType<Model.HotelModels.Accounts>());
        }

        private void Btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            _vm = this.DataContext as ViewModel.AddChangeOrderVm;
            // Each row's remove button has that row's Accounts object as its DataContext, so the
            // clicked row is the one removed.
            Model.HotelModels.Accounts accounts = (sender as Telerik.Windows.Controls.RadButton).DataContext as Model.HotelModels.Accounts;
            _vm.AddAccountsList.Remove(accounts);
        }
        private void BtnRoomCharge_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the dialog closes. The dialog gets the view model's
            // AddAccountsList itself, not a copy made here.
            new FakeRoomChargeView(_vm.AddAccountsList).ShowDialog();
        }
        private void BtnYJ_Click(object sender, RoutedEventArgs e)
        {
            new FakePayDepositWindow(_vm.AddAccountsList).ShowDialog();
        }
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            new FakeCollectionWindow(_vm.AddAccountsList).ShowDialog();
        }

        private void BtnTK_Click(object sender, RoutedEventArgs e)
        {
            new FakeRefundWindow(_vm.AddAccountsList).ShowDialog();
        }

        private void BtnOther_Click(object sender, RoutedEventArgs e)
        {
            new FakeOtherWindow(_vm.AddAccountsList).ShowDialog();
        }

        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            new FakeGuaWindow(_vm.AddAccountsList).ShowDialog();
        }

        private void BtnMinibars_Click(object sender, RoutedEventArgs e)
        {
            Model.UserModels.AccountsOrder accountsOrder = new Model.UserModels.AccountsOrder();
            // When the order has a number, the first relation record for that number is looked up
            // and its UOrder is used. Otherwise an empty AccountsOrder is passed on.
            if (!string.IsNullOrEmpty(_vm.Orders.tUOrder.OrderNo))
            {
                MELREVIO.Server.Models.User.TUOrderRela uorderRExamp = new MELREVIO.Server.Models.User.TUOrderRela();
                uorderRExamp.OrderNo = _vm.Orders.tUOrder.OrderNo;
                var uOrderR = ServiceConnect.UserConnect.QueryUOrderRelaPage(uorderRExamp, null).List.FirstOrDefault();
                if (uOrderR != null)
                {
                    accountsOrder = uOrderR.UOrder;
                }
            }
            new Reception.AccountsProcessView.MinibarsWindowNew(accountsOrder, _vm.AddAccountsList, "3", "", false).ShowDialog();

        }

        private void CanleClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
