/*
 * Window for handling a reservation's no-show charges, built around a NoShowVM made from the
 * reservation model passed to the constructor. Collection, refund and no-show room-charge buttons
 * open account dialogs that work directly on the view model's Statistical record and
 * AddAccountsList. After collection or refund, the accounts are refreshed only when the list
 * length is unchanged and the password was verified. OK saves only when the balance Ye is exactly
 * zero. F1, or a click on the help image, opens the no-show topic of the CHM help file.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Reception.ViewModel;
using Telerik.Windows.Controls;
using System.Windows.Forms;
using MELREVIO.Server.Models.Hotel;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using Model.HotelModels;
using Common;
using Common.Event;
using Application = System.Windows.Application;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using KeyEventHandler = System.Windows.Input.KeyEventHandler;

namespace Reception.Bussiness
{
    /// <summary>
    /// NoShow.xaml 的交互逻辑
    /// </summary>
    public partial class NoShow : RadWindow
    {
        #region 属性

        /// <summary>
        /// View model created in the constructor and set as the DataContext; the button handlers
        /// read its Statistical record and account list.
        /// </summary>
        private NoShowVM _vm;

        #endregion

        #region 变量

        public AccountsOrder Accountsorder;
        public THAccounts addHAccounts;
        public Accounts accounts;

        private string flag = "";

        /// <summary>
        /// Reservation model given to the constructor; read for the hotel code and passed back to
        /// RefreshAccount.
        /// </summary>
        private DestineManagementBusModel BusModel;
     

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NoShow( DestineManagementBusModel model)
        {
            InitializeComponent();
            this.MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            this.KeyDown +=new KeyEventHandler(Window_KeyDown);
            this.Owner = (ContentControl)(Application.Current.MainWindow);
            BusModel= model;
            _vm = new NoShowVM(model);
            this.DataContext = _vm;

        }

        #endregion

        // 帮助窗口快捷键
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // IsKeyDown checks the keyboard's current state, so any key-down that arrives while F1
            // is held opens help.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                string path = System.AppDomain.CurrentDomain.BaseDirectory ;
                HelpAction();
            }
        }

        // 帮助按键
        private void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point mousePoint = e.GetPosition(sender as UIElement);
            // The hit test starts at the clicked point, and the callback always returns Stop, so
            // only the first visual hit is checked; help opens only when that visual is the Image
            // named helpBtn.
            VisualTreeHelper.HitTest(this, null,
                new HitTestResultCallback(func =>
                {
                    if (func.VisualHit is Image && (func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                    return HitTestResultBehavior.Stop;
                }), new PointHitTestParameters(mousePoint));
        }

        private void HelpAction()
        {
            string path = System.AppDomain.CurrentDomain.BaseDirectory;

            // The help file is expected in the application's base directory, and the last argument
            // selects the topic page and anchor.
            Help.ShowHelp(null, path + "帮助手册.chm", HelpNavigator.Topic, "预订.html#7.2.5.1");
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Ye is nullable: both null and any non-zero value fall through to the "accounts not
            // balanced" message, e.g. Ye = 0 saves, Ye = 50 does not.
            if (_vm.Statistical.Ye != null)
            {
                if (_vm.Statistical.Ye == 0)
                {
                    // If SaveHandle reports failure, the window stays open.
                    if (!_vm.SaveHandle(flag))
                    {
                        return;
                    }

                    this.Close();
                    return;
                }
            }
            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "账务未平" });
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
      

       

        /// <summary>
        /// 收付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // The dialog works on the same Statistical object, so the order number is copied into
            // FCheckOutOrderNo beforehand.
            _vm.Statistical.FCheckOutOrderNo = _vm.Statistical.OrderNo;

            // Snapshot of the list taken before the dialog, used only to compare lengths
            // afterwards.
            ObservableCollection<Accounts> oldAccountsList = new ObservableCollection<Accounts>();
            _vm.AddAccountsList.ToList().ForEach(x => oldAccountsList.Add(x));


            // The hotel code is always overwritten from the reservation here, while the refund
            // path fills it only when blank.
            _vm.Statistical.Hotelcode = BusModel._Reserve.Hotelcode;
            new AccountsProcessView.CollectionWindow(_vm.Statistical, new THAccounts(), _vm.AddAccountsList, "1", "1", "预订订单Noshow收款").ShowDialog();

            // The dialog may add to AddAccountsList directly; a refresh happens only when the
            // length stayed the same and Statistical reports a verified password.
            if (_vm.AddAccountsList.Count() == oldAccountsList.Count() && _vm.Statistical.IsVerifyPassword)
                _vm.RefreshAccount(BusModel, 1);
        }
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefund_Click(object sender, RoutedEventArgs e)
        {
            _vm.Statistical.FCheckOutOrderNo = _vm.Statistical.OrderNo;

            ObservableCollection<Accounts> oldAccountsList = new ObservableCollection<Accounts>();
            _vm.AddAccountsList.ToList().ForEach(x => oldAccountsList.Add(x));



            if (string.IsNullOrWhiteSpace(_vm.Statistical.Hotelcode))
            {
                // Hotel code taken from the view model's DestineModel only when none is set yet.
                _vm.Statistical.Hotelcode=_vm.DestineModel._Reserve.Hotelcode;
            }
            new AccountsProcessView.RefundManageWindow(_vm.Statistical, _vm.AddAccountsList, "1", "1").ShowDialog();

            if (_vm.AddAccountsList.Count() == oldAccountsList.Count() && _vm.Statistical.IsVerifyPassword)
                _vm.RefreshAccount(BusModel, 1);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Falls back to the DataContext if the field is not set.
            if (_vm==null)
                _vm = this.DataContext as NoShowVM;
            var item = DataGrid2.SelectedItem as Accounts;
            // Nothing selected in the grid means nothing is deleted.
            if (item == null)
                return;
            if (_vm != null)
            {
                _vm.DeleteCommand(item);
            }
        }

        private void BtnNoShowRoomCharge_Click(object sender, RoutedEventArgs e)
        {
                // Shares the same Statistical record and account list as the collection and refund
                // dialogs.
                new AccountsProcessView.NoShowRoomChargeWindow(_vm.Statistical, _vm.AddAccountsList, "1").ShowDialog();
        }
    }
}
