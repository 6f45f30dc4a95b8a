/*
 * Records a 挂账 charge against one of three targets: a unit, a medical company, or the prepaid
 * option. GuaVM holds the chosen names and the AddHAccounts record. Each target's Checked handler
 * clears the other targets' names and resets Money to the positive part of the selected balance.
 * The pickers fill SelectCustomer on the view model and then call Changed. On OK, if the link
 * system is off for U_Gua, the chosen unit must belong to the current hotel. Only then is
 * SaveHandle called with the check-in or room-change flag. A successful save broadcasts a refresh
 * message and closes. F1, or a click on the helpBtn image, opens the CHM help topic.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.CommonWindows;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using Model;
using Model.UserModels;
using Reception.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Common.CommonView;
using Common.Event;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// 挂账窗
    /// </summary>
    public partial class GuaWindow : RadWindow
    {
        /// <summary>
        /// viewmodel
        /// </summary>
        GuaVM _vm;

        GuestState guestState;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountsorder">账务对象</param>
        /// <param name="accountslist">账务列表</param>
        /// Flag("I":入住，"H":换房)
        public GuaWindow(AccountsOrder accountsorder, THAccounts addHAccounts, ObservableCollection<Model.HotelModels.Accounts> accountslist, string Flag, int temporaryAccount = 0)
        {
            // The flag is kept for SaveHandle on OK; per the doc comment, "I" means check-in and
            // "H" means room change.
            flag = Flag;
            InitializeComponent();
            this.Owner = Application.Current.MainWindow as ContentControl;
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;

            this.KeyDown += new KeyEventHandler(Window_KeyDown);
            // A temporaryAccount value of 1 disables the prepaid option; any other value leaves it
            // enabled.
            if (temporaryAccount == 1)
            {
                paid.IsEnabled = false;
            }
            accNo = accountsorder.UnitAccNo;
            _vm = new GuaVM(accountsorder, addHAccounts, accountslist);
            this.DataContext = _vm;

            // If the hotel's version type does not enable DwMenuItems, the unit option is hidden
            // and the view model is switched to medical-company mode.
            if (!MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(((THUser)Common.User.GetUser()).HHotels[0].VersionType).DwMenuItems)
            {
                init.Visibility = Visibility.Collapsed;
                this._vm.IsUnit = false;
                this._vm.IsMedi = true;
            }
            Closed += GuaWindow_Closed;
        }

        /// <summary>
        /// Public so that callers can tell the window has closed; it stays "" until the Closed
        /// event sets it to "1".
        /// </summary>
        public string closeflag = "";
        private void GuaWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            closeflag = "1";
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // This reads the live keyboard state for F1 rather than the key carried in the event.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string Path = AppDomain.CurrentDomain.BaseDirectory;
                HelpAction();
            }
        }
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click point is taken relative to the sender and hit-tested down through the
            // visual tree. Because the callback returns Stop after the first hit, only the topmost
            // visual at that point can trigger help.
            Point pt = e.GetPosition(sender as UIElement);
            //穿透查找图标是否被点击 
            VisualTreeHelper.HitTest(this, null,
            new HitTestResultCallback(func =>
            {
                if (func.VisualHit is Image
                && ((Image)func.VisualHit).Name == "helpBtn")
                {
                    HelpAction();
                }
                return HitTestResultBehavior.Stop;
            }),
            new PointHitTestParameters(pt));
        }
        private void HelpAction()
        {
            string Path = AppDomain.CurrentDomain.BaseDirectory;
            // Opens a fixed topic in the help file, located in the application's base directory.
            System.Windows.Forms.Help.ShowHelp(null, Path + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.4.7");
            return;
        }
        public  string accNo;
        string flag = "";

        /// <summary>
        /// 确定
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // The button is disabled to block repeated clicks while saving. It is re-enabled only
            // when SaveHandle fails; the other exits close the window.
            this.BtnOk.IsEnabled = false;
            if (!ServiceConnect.HotelConnect.GetLinkSystemControl(Common.Constants.U_Gua))
            {
                //营销未连通，判断选择的单位是否属于当前酒店，不属于当前酒店则提示不允许
                if (!string.IsNullOrEmpty(_vm.Unitname))
                {
                    // Looks up protocol units by the current hotel code and the chosen name.
                    // Results from other hotels are then removed, and an entry whose Name equals
                    // Unitname exactly is required; otherwise the user is warned and the window
                    // closes without saving.
                    List<TUProtocolUnit> unitList = ServiceConnect.UserConnect.SearchUProtocolUnit(
                        new TUProtocolUnit() { HotelCode = ((THUser)Common.User.GetUser()).HotelCode, Name = _vm.Unitname }).ToList();

                    unitList.RemoveAll(p => p.HotelCode != ((THUser)Common.User.GetUser()).HotelCode);
                    if (unitList.Where(p => p.Name == _vm.Unitname).Count() == 0)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "不属于该店的创建单位，当前不允许跨店挂账" });
                        this.Close();
                        return;
                    }
                }
            }
            if (_vm.SaveHandle(flag))
            {
                // Only recipients registered with the "Gua" token receive this refresh
                // notification.
                Messenger.Default.Send(new NotificationMessage("刷新账务"), "Gua");
                this.Close();
            }
            else
            {
                this.BtnOk.IsEnabled = true;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SelectUnit_Click(object sender, RoutedEventArgs e)
        {
            // Opens the customer picker in single-selection mode for State 2 and passes U_Gua. The
            // loop assigns every returned item, so the last one wins. Changed runs even when
            // nothing was picked.
            Common.CommonView.SelectCustomer vm = new Common.CommonView.SelectCustomer(new GuestState { State = 2, IsGz = true, SelectionMode = SelectionMode.Single, StateList = { 2 } }, Common.Constants.U_Gua);
            vm.Owner = Application.Current.MainWindow as ContentControl;
            vm.ShowDialog();
            if (vm != null)
            {
                if (vm._Customer != null)
                {
                    foreach (var item in vm._Customer)
                    {
                        this._vm.SelectCustomer =item;
                    }
                }
                this._vm.Changed();

            }
        }

        private void selectVm_ReturnSelect_order(object sender, EventArgs e)
        {
            // The picked order's customer is read from the SelectOrderModel behind the SelectOrder
            // dialog that raised the event.
            this._vm.SelectCustomer = (((Common.CommonView.SelectOrder)sender).DataContext as Common.CommonViewModel.SelectOrderModel).SelectCustomer;
            this._vm.Changed();
        }

        private void SelectMedi_Click(object sender, RoutedEventArgs e)
        {
            // Same as the unit picker, but for State 3 and without the U_Gua argument.
            Common.CommonView.SelectCustomer vm = new Common.CommonView.SelectCustomer(new GuestState { State = 3, IsGz = true, SelectionMode = SelectionMode.Single, StateList = { 3 } });
            vm.Owner = Application.Current.MainWindow as ContentControl;
            vm.ShowDialog();
            if (vm != null)
            {
                if (vm._Customer != null)
                {
                    foreach (var item in vm._Customer)
                    {
                        this._vm.SelectCustomer = item;
                    }
                }
                this._vm.Changed();
            }
        }

        private void SelectOrder_Click(object sender, RoutedEventArgs e)
        {
            guestState = new GuestState();
            guestState.State = 3;
            Common.CommonView.SelectOrder vm = new Common.CommonView.SelectOrder();
            // The selection comes back through ReturnSelect, handled by
            // selectVm_ReturnSelect_order, and not after ShowDialog returns.
            vm.ReturnSelect += new EventHandler(selectVm_ReturnSelect_order);
            vm.ShowDialog();

        }


        /// <summary>
        /// 单位
        /// </summary>
        private void init_Checked(object sender, RoutedEventArgs e)
        {
            //如果点击单位方式，清空医药公司和余额
            if (string.IsNullOrWhiteSpace(_vm.Unitname))
            {
                // CustomAccNo is cleared only when no unit is chosen yet, so an earlier unit pick
                // survives switching back to this option.
                _vm.AddHAccounts.CustomAccNo = null;
            }
            _vm.Mediname = null;
            _vm.Roomname = null;
            // Money is set to the selected balance when it is positive, else to zero. For example,
            // a balance of 350 gives 350, and a balance of -20 gives 0.
            _vm.AddHAccounts.Money = (_vm.AccountsOrders.SelectedAccountsBlance > 0) ? _vm.AccountsOrders.SelectedAccountsBlance : 0;
        }


        /// <summary>
        /// 医药公司
        /// </summary>
        private void medi_Checked(object sender, RoutedEventArgs e)
        {
            //如果点击医药公司方式，清空单位和余额
            _vm.Unitname = null;
            _vm.Roomname = null;
            // Unitname has already been cleared above, so only the medical-company name decides
            // whether CustomAccNo is kept.
            if (string.IsNullOrWhiteSpace(_vm.Mediname))
            {
                _vm.AddHAccounts.CustomAccNo = null;
            }
            _vm.AddHAccounts.Money = (_vm.AccountsOrders.SelectedAccountsBlance > 0) ? _vm.AccountsOrders.SelectedAccountsBlance : 0;
        }

        /// <summary>
        /// 交预付
        /// </summary>
        private void paid_Checked(object sender, RoutedEventArgs e)
        {
            // This check runs before the unit and medical names are cleared. It keeps CustomAccNo
            // only when a room/order was already picked.
            if (string.IsNullOrWhiteSpace(_vm.Roomname))
            {
                _vm.AddHAccounts.CustomAccNo = null;
            }

            //如果点击交预付方式，清空单位和余额
            _vm.Unitname = null;
            _vm.Mediname = null;
            _vm.AddHAccounts.Money = (_vm.AccountsOrders.SelectedAccountsBlance > 0) ? _vm.AccountsOrders.SelectedAccountsBlance : 0;
        }
    }
}
