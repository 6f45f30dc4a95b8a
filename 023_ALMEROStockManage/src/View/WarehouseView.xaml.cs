/*
 * Code-behind for a warehouse list control: it creates a WarehouseViewVM, makes it the
 * DataContext, and passes the add, edit, stop and forbidden-filter clicks on to it. Add and stop
 * first read the current stock user's BusinessSource. For 1 or 2 they check a different permission
 * constant through StockConnect.UserAuthority, and any other value makes the click do nothing. Add
 * and edit open the modal AddWarehouse dialog and reload the list once it closes, while stop makes
 * the clicked row the view model's current item before running its stop command.
 */
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.UserCommon;
using System.Windows;
using System.Windows.Controls;
using StockModels.ModelSet;
using ALMERO.StockManage.ServiceConnect;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// WarehouseView.xaml 的交互逻辑
    /// </summary>
    public partial class WarehouseView : UserControl
    {
        /// <summary>
        /// Created in the constructor and also set as the DataContext, so the handlers and the XAML
        /// bindings share this one instance.
        /// </summary>
        WarehouseViewVM _vm;
        public WarehouseView()
        {
            InitializeComponent();
            _vm = new WarehouseViewVM();
            this.DataContext = _vm;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Only BusinessSource 1 and 2 are handled, each with its own permission code; with any
            // other value the click opens nothing and shows nothing.
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                if (StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0069))
                {
                    // ShowDialog blocks until AddWarehouse closes, so Refresh runs only after the
                    // dialog is done; a new record starts with WarehouseState 1 and the second
                    // argument false, where Edit passes true.
                    new AddWarehouse(new WarehouseModel() { WarehouseState = 1 }, false).ShowDialog();
                    _vm.Refresh();
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0030))
                {
                    new AddWarehouse(new WarehouseModel() { WarehouseState = 1 }, false).ShowDialog();
                    _vm.Refresh();
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                }
            }
            
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            Button itemButton = sender as Button;
            if (itemButton == null)
            {
                return;
            }
            // The button sits in a list row, so its DataContext is that row's WarehouseModel; if
            // it is anything else, the click is ignored.
            WarehouseModel model = itemButton.DataContext as WarehouseModel;
            if (model == null)
            {
                return;
            }
            new AddWarehouse(model, true).ShowDialog();
            _vm.Refresh();
        }


        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            if (StockUsers.GetStockUser().BusinessSource == 1)
            {
                if (StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.TSQX0070))
                {
                    // Falls back to the DataContext when the field is null; the null checks below
                    // keep the handler from throwing if neither yields a view model.
                    if (_vm == null)
                        _vm = this.DataContext as WarehouseViewVM;

                    // ExcuteStopCommand acts on the view model's current warehouse: the clicked row
                    // is made current first
                    if (!(sender is Button)) return;
                    // If the button's DataContext is not a WarehouseModel, the ?? keeps the item
                    // that was already current instead of clearing it.
                    if (_vm != null)
                        _vm.YWWarehouseSvcModelItem = (sender as Button).DataContext as WarehouseModel ?? _vm.YWWarehouseSvcModelItem;

                    if (_vm != null)
                        _vm.ExcuteStopCommand();
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                  
                }
            }
            else if (StockUsers.GetStockUser().BusinessSource == 2)
            {
                if (StockConnect.UserAuthority(StockUsers.GetStockUser().UserId, StockConstants.CYTSQX0031))
                {
                    if (_vm == null)
                        _vm = this.DataContext as WarehouseViewVM;

                    if (!(sender is Button)) return;
                    if (_vm != null)
                        _vm.YWWarehouseSvcModelItem = (sender as Button).DataContext as WarehouseModel ?? _vm.YWWarehouseSvcModelItem;

                    if (_vm != null)
                        _vm.ExcuteStopCommand();
                }
                else
                {
                    NotificationShow.ShowWarningBox("该用户没有此权限！");
                    
                }
            }
        }

        /// <summary>
        /// Only reloads the list, so whatever filter state the view model holds at that moment
        /// takes effect.
        /// </summary>
        private void ForbiddenClick(object sender, RoutedEventArgs e)
        {
            _vm.Refresh();
        }
    }
}
