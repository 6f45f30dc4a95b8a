/*
 * Shows supplier accounts payable. Selecting a row opens its schedule detail, and the view can
 * also open payment and refund dialogs or save an opening balance. Refresh loads the supplier list
 * with a "全部" entry at index 0 and then the payable summary. The SelectedSupplier setter reloads
 * the summary for the chosen supplier's code. The SelectedSupplierDetail setter reloads the detail
 * list for the chosen row's supplier code. Saving recomputes InitialBalance from the row's
 * amounts, then reloads both the summary and the details.
 */
using Common.Event;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.DepotModels;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 供应商结算维护
    /// </summary>
    public class SupplierSettlementViewModel : BaseViewModel
    {
        #region 属性
        private ObservableCollection<TWSupplier> _SupplierList = new ObservableCollection<TWSupplier>();
        private ObservableCollection<SupplierSchedule> _SupplierScheduleList = new ObservableCollection<SupplierSchedule>();

        private ObservableCollection<SupplierSchedule> _SupplierScheduleListDetail = new ObservableCollection<SupplierSchedule>();
       

        /// <summary>
        /// Starts with a WSupplier instance, so the first SupplierCode read does not hit null.
        /// </summary>
        private TWSupplier _SelectedSupplier=new WSupplier();

        private SupplierSchedule _SelectedSupplierDetail = new SupplierSchedule();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SupplierSettlementViewModel()
        {
            Refresh();
        }
        #endregion

        #region 操作
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            GetWareHouse();
            GetSupplierSchedule();
        }
        #endregion

        #region 获取数据
        /// <summary>
        /// 获取表格数据
        /// </summary>
        private void GetSupplierSchedule()
        {
            // Filters payables by the selected supplier's code. The "全部" entry carries no code.
            ObservableCollection<SupplierSchedule> list = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SelectTWAccountsPayable(new TWUnitAccount() {
                SupplierCode=SelectedSupplier.SupplierCode
            });           
            SupplierScheduleList = list;
        }
        /// <summary>
        /// 获取供应商
        /// </summary>
        private void GetWareHouse()
        {
            ObservableCollection<TWSupplier> list = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWSupplier(new TWSupplier(), "1");
            list.Insert(0, new TWSupplier() { SupplierTitle = "全部" });
            // Assigning the selection runs the setter, which already loads payables for it. This
            // happens before the list is published to the binding, and Refresh then loads the
            // payables again through GetSupplierSchedule.
            SelectedSupplier = list[0];
            SupplierList = list;
        }
        #endregion
        #region 集合
        /// <summary>
        /// 供应商集合
        /// </summary>
        public ObservableCollection<TWSupplier> SupplierList
        {
            get { return _SupplierList; }
            set
            {
                _SupplierList = value;
                RaisePropertyChanged("SupplierList");
            }
        }

        /// <summary>
        /// 供应商结算集合
        /// </summary>
        public ObservableCollection<SupplierSchedule> SupplierScheduleList
        {
            get { return _SupplierScheduleList; }
            set
            {
                _SupplierScheduleList = value;
                RaisePropertyChanged("SupplierScheduleList");
            }
        }

        /// <summary>
        /// 供应商结算明细集合
        /// </summary>
        public ObservableCollection<SupplierSchedule> SupplierScheduleListDetail
        {
            get { return _SupplierScheduleListDetail; }
            set
            {
                _SupplierScheduleListDetail = value;
                RaisePropertyChanged("SupplierScheduleListDetail");
            }
        }

        /// <summary>
        /// 选择的供应商
        /// </summary>
        public TWSupplier SelectedSupplier
        {
            get
            {
                // While the field is null, each read returns a new empty TWSupplier without
                // storing it. getSelectSupplier reads the field directly for that reason.
                if (_SelectedSupplier == null)
                {
                    return new TWSupplier();
                }
                return _SelectedSupplier;
            }
            set
            {
                _SelectedSupplier = value;
                RaisePropertyChanged("SelectedSupplier");
                getSelectSupplier();
            }
        }
        /// <summary>
        /// 选择供应商切换
        /// </summary>
        private void getSelectSupplier()
        {
            TWUnitAccount twwarehouse = new TWUnitAccount();
            // A cleared selection returns early and leaves the current payable list unchanged.
            if (_SelectedSupplier == null)
            {
                return;
            }
            twwarehouse.SupplierCode = _SelectedSupplier.SupplierCode;
            SupplierScheduleList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SelectTWAccountsPayable(twwarehouse);
        }

        public SupplierSchedule SelectedSupplierDetail
        {
            get
            {
                return _SelectedSupplierDetail;
            }
            set
            {
                _SelectedSupplierDetail = value;
                RaisePropertyChanged("SelectedSupplierDetail");
                getSelectSupplierDetail();
            }
        }

        private void getSelectSupplierDetail()
        {
            TWSupplierSchedule twwarehouse = new TWSupplierSchedule();
            if (_SelectedSupplierDetail == null)
            {
                return;
            }
            // Detail rows are looked up only by the selected row's SupplierCode.
            twwarehouse.SupplierCode = _SelectedSupplierDetail.SupplierCode;
            SupplierScheduleListDetail = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchWSupplierSchedule(twwarehouse);
        }
        #endregion
        #region 命令
        /// <summary>
        /// 切换供应商
        /// </summary>
        public DelegateCommand SelectChangCommand
        {
            get { return new DelegateCommand(ExecSelect, CanSelect); }
        }
        private void ExecSelect()
        {
        }
        private bool CanSelect()
        {
            return true;
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand QueryCommand
        {
            get { return new DelegateCommand(ExecQuery, CanExecQuery); }
        }
        private void ExecQuery()
        {
            GetSupplierSchedule();
        }
        private bool CanExecQuery()
        {
            return true;
        }

        /// <summary>
        /// 付款单
        /// </summary>
        public DelegateCommand PaymentCommand
        {
            get { return new DelegateCommand(ExecPayment, CanExecPayment); }
        }
        private void ExecPayment()
        {
            PaymentWindow window = new PaymentWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            // ShowDialog blocks, so the payables reload after the payment window closes, for the
            // currently selected supplier.
            GetSupplierSchedule();
        }
        private bool CanExecPayment()
        {
            return true;
        }

        /// <summary>
        /// 退款单
        /// </summary>
        public DelegateCommand RefundCommand
        {
            get { return new DelegateCommand(ExecRefund, CanExecRefund); }
        }
        private void ExecRefund()
        {
            RefundWindow window = new RefundWindow();
            window.Owner = Application.Current.MainWindow;
            window.ShowDialog();
            // Same as the payment flow: the payables reload after the refund window closes.
            GetSupplierSchedule();
        }
        private bool CanExecRefund()
        {
            return true;
        }

        /// <summary>
        /// 期初就余额保存
        /// </summary>
        public DelegateCommand<object> SaveCommand
        {
            get { return new DelegateCommand<object>(ExecSave, CanSave); }
        }
        private bool CanSave(object obj)
        {
            return true;
        }
        private void ExecSave(object obj)
        {
            TWSupplierSchedule add = new TWSupplierSchedule();
            // The row comes in as a TWSupplierSchedule. Its amounts are copied into a new object
            // rather than sending the row itself.
            TWSupplierSchedule upd = obj as TWSupplierSchedule;
            add.InitialAmount = upd.InitialAmount;
            add.InitialBalance = upd.InitialBalance;
            add.PaymentAmount = upd.PaymentAmount;
            add.PurchaseAmount = upd.PurchaseAmount;
            add.ReturnAmount = upd.ReturnAmount;
            add.SupplierRefund = upd.SupplierRefund;
            add.SupplierCode = upd.SupplierCode;

            add.InitialAmount = upd.InitialAmount;
            // Recomputes the balance, overwriting the copied one: purchases minus supplier
            // refunds, minus (payments minus returns), plus the opening amount. For example, with
            // purchase 1000, refund 100, payment 500, return 50 and opening amount 200, the result
            // is 1000 − 100 − (500 − 50) + 200 = 650.
            add.InitialBalance = add.PurchaseAmount - add.SupplierRefund - (add.PaymentAmount - add.ReturnAmount) + upd.InitialAmount;
            bool flag = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SaveWSupplierSchedule(add);
            if (flag == true)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.SUCCESS });
                GetSupplierSchedule();
                // Sets the field directly, bypassing the setter so no change notification is
                // raised, then loads the details explicitly for the saved row's supplier.
                _SelectedSupplierDetail = obj as SupplierSchedule;
                getSelectSupplierDetail();
            }
            else
            {          
                // On failure an error message is shown and neither list is reloaded.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.ERROR0 });
            }
        }
        #endregion
    }
}
