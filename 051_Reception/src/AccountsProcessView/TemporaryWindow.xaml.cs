/*
 * Wraps a TemporaryVM used to settle an order's accounts, with three constructors for different
 * callers. One takes only an order model, one seeds the goods list and order and hands the view
 * model's SelectOrders back through ref, and one also passes breakfast vouchers. Minibar,
 * collection, hang-account and free buttons refresh the public Accountsorder and addHAccounts from
 * the view model and open child dialogs on those same objects, so the children change the view
 * model's state directly. SaveHandle settles the order with "1" only when the balance Ye is
 * exactly 0, or with "0" without that check, and the operation flag reports success to the caller.
 * Every close calls CancelHandle.
 */
using Reception.ViewModel;
using Telerik.Windows.Controls;
using MELREVIO.Server.Models.User;
using System.Collections.ObjectModel;
using System.Linq;
using Model;
using MELREVIO.Server.Models.Hotel;
using System.Windows;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// TemporaryWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TemporaryWindow : RadWindow
    {
        /// <summary>
        /// Reloaded from the view model's SelectOrders.UOrder before each child dialog opens, so it
        /// always points at the order the view model currently holds.
        /// </summary>
        public Model.UserModels.AccountsOrder Accountsorder;//订单账务

        private TemporaryVM _vm;

        public THAccounts addHAccounts; // 新增的单笔账务
        public Model.HotelModels.Accounts accounts;

        /// <summary>
        /// Set only by the voucher constructor and null otherwise; it is passed to SaveHandle as it
        /// stands.
        /// </summary>
        private ObservableCollection<TUBreakfastVoucher> TU_BREAK_FAST;

        /// <summary>
        /// Becomes true only after a SaveHandle call succeeds, so a caller can read it after
        /// ShowDialog returns.
        /// </summary>
        public bool operation = false;

        /// <summary>
        /// Set only by the ref constructor and passed to every SaveHandle call, so it is null for
        /// the other two constructors.
        /// </summary>
        public TUParkingManagement PM;

        public TemporaryWindow(OrderRelaModel orderRelaModel)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this._vm = new TemporaryVM(orderRelaModel);

            DataContext = _vm;
        }

        /// <summary>
        /// Because orderRelaModel is passed by ref, the caller's variable afterwards refers to the
        /// view model's SelectOrders, not to the object it passed in.
        /// </summary>
        public TemporaryWindow(ref OrderRelaModel orderRelaModel, ObservableCollection<Model.HotelModels.Accounts> goodAccountsList, Model.UserModels.AccountsOrder uOrder, TUParkingManagement pm)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this._vm = new TemporaryVM(null);
            _vm.GoodAccountsList = goodAccountsList;
            // In this mode the minibar button stays disabled and isTCJ is set on the view model.
            BtnMinibars.IsEnabled = false;
            _vm.SelectOrders.UOrder = uOrder;
            orderRelaModel = _vm.SelectOrders;
            Accountsorder = _vm.SelectOrders.UOrder;
            PM = pm;
            _vm.isTCJ = true;
            DataContext = _vm;
        }

        public TemporaryWindow(OrderRelaModel orderRelaModel, ObservableCollection<Model.HotelModels.Accounts> goodAccountsList, ObservableCollection<TUBreakfastVoucher> tuBreakFastList)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this._vm = new TemporaryVM(orderRelaModel, goodAccountsList, tuBreakFastList);
            DataContext = _vm;
            this.TU_BREAK_FAST = tuBreakFastList;
        }

        private void BtnOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            // Ye is nullable, and a null balance counts as unbalanced. For example, Ye 0 saves
            // with "1", while Ye 12.5 or null shows the message and saves nothing.
            if (_vm.SelectOrders.UOrder.Ye != null && _vm.SelectOrders.UOrder.Ye == 0)
            {
                if (this._vm.SaveHandle("1", TU_BREAK_FAST, PM))
                {
                    this.Close();
                    // This is set after Close, but it is still in place before the caller's
                    // ShowDialog returns.
                    operation = true;
                }
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "账务未平" });
            }

        }

        private void BtnGo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // This path skips the balance check and passes "0" to SaveHandle.
            if (this._vm.SaveHandle("0", TU_BREAK_FAST, PM))
            {
                this.Close();
                operation = true;
            }
        }

        private void BtnClose_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnMinibars_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._vm != null)
            {
                Accountsorder = this._vm.SelectOrders.UOrder;
            }

            MinibarsWindowNew minibarsWindow = new MinibarsWindowNew(Accountsorder, this._vm.GoodAccountsList,"2","前厅", false);
            minibarsWindow.ShowDialog();
        }

        private void BtnCollection_Click(object sender, RoutedEventArgs e)
        {
            // The manual entries and the count of added accounts are captured first so the result
            // of the collection dialog can be judged afterwards.
            var oldday = this._vm.GoodAccountsList.Where(p => p.manual == true).ToList();
            int oldcount = this._vm.AddAccountsList.Count;
            if (this._vm != null)
            {
                Accountsorder = this._vm.SelectOrders.UOrder;
                // The selected balance is the negated outstanding balance, so Ye 150 gives -150
                // for the collection dialog to work with.
                Accountsorder.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                addHAccounts = this._vm.AddHAccounts;
                // The current user is cast to THUser to take its hotel code.
                Accountsorder.Hotelcode = ((THUser)Common.User.GetUser()).HotelCode;
                Accountsorder.FCheckOutOrderNo = Accountsorder.OrderNo;
                // This is cleared before the dialog so that a true value afterwards can only have
                // been set during this collection.
                Accountsorder.IsVerifyPassword = false;
            }
            CollectionWindow collectionWindow = new CollectionWindow(Accountsorder, addHAccounts, this._vm.AddAccountsList,"3","3","非在住客订单收款");
            collectionWindow.ShowDialog();
            // The list is refreshed only if no account was added and IsVerifyPassword became true.
            // The saved manual entries are then put back at the top, and because each one is
            // inserted at index 0 their order is reversed: [A, B] becomes [B, A, ...].
            if (this._vm.AddAccountsList.Count == oldcount && Accountsorder.IsVerifyPassword)
            {
                this._vm.RefreshAccList();
                if (oldday.Count > 0)
                {
                    foreach (var item in oldday)
                    {
                        this._vm.GoodAccountsList.Insert(0, item);
                    }
                }

            }

        }

        private void BtnGua_Click(object sender, RoutedEventArgs e)
        {
            // Without the required authority the handler returns before touching the order.
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0028))//挂账
            {
                return;
            }
            if (this._vm != null)
            {
                Accountsorder = this._vm.SelectOrders.UOrder;
                Accountsorder.SelectedAccountsBlance = 0 - Accountsorder.Ye;
                addHAccounts = this._vm.AddHAccounts;
            }
            GuaWindow guaWindow = new GuaWindow(Accountsorder,addHAccounts,_vm.AddAccountsList,"1",1);
            guaWindow.ShowDialog();
            // Only a closeflag of "1" copies the chosen account number into both the order's
            // UnitAccNo and the view model's AddHAccounts.CustomAccNo.
            if(guaWindow.closeflag == "1")
            {
                Accountsorder.UnitAccNo = guaWindow.accNo;
                _vm.AddHAccounts.CustomAccNo = Accountsorder.UnitAccNo;
            }
           
        }

        private void BtnFree_Click(object sender, RoutedEventArgs e)
        {
            if (!Common.User.VerifyAuthority(Common.Constants.TSQX0020))//免费
            {
                return;
            }
            if (this._vm != null)
            {
                Accountsorder = this._vm.SelectOrders.UOrder;
                addHAccounts = this._vm.AddHAccounts;
            }
            new FreeWindow(Accountsorder, addHAccounts, _vm.AddAccountsList, "1").ShowDialog();
        }

        /// <summary>
        /// 单笔账务删除
        /// </summary>
        private void BtnDelete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // If _vm is null, it falls back to the DataContext, and nothing is deleted when there
            // is no row selected in DataGrid2.
            if(_vm == null)
            {
                _vm = this.DataContext as TemporaryVM;
            }
            var accounts = DataGrid2.SelectedItem as Model.HotelModels.Accounts;
            if(accounts == null)
            {
                return;
            }
            if(_vm != null)
            {
                _vm.DeleteCommand(accounts);
            }
            
        }

        /// <summary>
        /// 单笔账务删除
        /// </summary>
        private void BtnDelete_Click_mini(object sender, System.Windows.RoutedEventArgs e)
        {
            // This is the same pattern as BtnDelete_Click, but it reads DataGrid1's selection and
            // calls DeleteCommand_mini.
            if (_vm == null)
            {
                _vm = this.DataContext as TemporaryVM;
            }
            var accounts = DataGrid1.SelectedItem as Model.HotelModels.Accounts;
            if (accounts == null)
            {
                return;
            }
            if (_vm != null)
            {
                _vm.DeleteCommand_mini(accounts);
            }

        }


        private void RadWindow_Closed(object sender, WindowClosedEventArgs e)
        {
            // Closed fires on every close, including after a successful save, so CancelHandle runs
            // in all cases.
            this._vm.CancelHandle();
            this.Close();
        }
    }
}
