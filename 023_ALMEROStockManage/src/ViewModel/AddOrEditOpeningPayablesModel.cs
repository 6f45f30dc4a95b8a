/*
 * Backs the dialog for entering or editing a supplier's opening payable. The constructor loads the
 * hotel's suppliers once into a cache. When given a code, it also loads that payable (Type 2,
 * State 1) into the bound properties. FilterSource narrows the displayed list from the cache
 * without another service call. SaveFunc builds a full payable record from the bound values and
 * calls add or update depending on whether a code was supplied, closing the host window only on
 * success.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.StockManage.ChildWindow;
using ALMERO.StockManage.ServiceConnect;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace ALMERO.StockManage.ViewModel
{
    /// <summary>
    /// 供应商期初应付ViewModel
    /// </summary>
    public class AddOrEditOpeningPayablesModel : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Window that Save and Cancel close; only the two-argument constructor assigns it.
        /// </summary>
        private Window _host;
        /// <summary>
        /// 供应商期初应付code
        /// </summary>
        private string _code;
        /// <summary>
        /// 缓存供应商列表
        /// </summary>
        private ObservableCollection<SupplierModel> _cachedSusppliers;
        /// <summary>
        /// 供应商列表
        /// </summary>
        private ObservableCollection<SupplierModel> _filteredSuppliers;
        /// <summary>
        /// 供应商code
        /// </summary>
        private string _selectedSupplierCode;
        /// <summary>
        /// 金额
        /// </summary>
        private int _money;
        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;
        #region cmds

        /// <summary>
        /// Each command is created on first access and reused afterwards.
        /// </summary>
        private ICommand _commandSave;

        private ICommand _commandCancel;

        private ICommand _selectSupplierComm;

        private RelayCommand _clearComm;

        #endregion

        /// <summary>
        /// 默认构造函数，添加使用
        /// </summary>
        public AddOrEditOpeningPayablesModel()
        {

        }

        /// <summary>
        /// 构造函数，编辑使用
        /// </summary>
        /// <param name="code">供应商期初应付code</param>
        /// <param name="host">父窗体</param>
        public AddOrEditOpeningPayablesModel(string code, Window host)
        {
            _host = host;
            // Only suppliers of the user's hotel with Stop = 1 are requested; the same collection
            // is kept as the cache and shown as the initial list, so filtering with blank text
            // restores exactly this set.
            var suppliers = StockConnect.SearchSupplierForList(new SupplierModel {HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,Stop = 1}, null).List;
            _cachedSusppliers = suppliers;
            Suppliers = suppliers;
            // A blank code means add mode: the fields keep their defaults and _code stays null,
            // which later makes SaveFunc call AddPayables.
            if (!string.IsNullOrWhiteSpace(code))
            {
                _code = code;
                // Looks the payable up with the same Type 2 and State 1 that SaveFunc writes;
                // SingleOrDefault throws if more than one record comes back.
                var payable =
                    StockConnect.SearchPayablesForList(
                        new YWPayables { PayablesCode = code, Type = 2, State = 1 }).SingleOrDefault();
                // A code with no matching record stops construction with an exception instead of
                // opening an empty edit form.
                if (payable == null)
                {
                    throw new InvalidOperationException("Cannot Found PayableInfo With Code: " + code);
                }
                SelectedSupplierCode = payable.SupplierCode;
                Remark = payable.Remark;
                // A null Total shows as 0; otherwise the value is cast to int because Money is an
                // int.
                Money = payable.Total != null ? (int) payable.Total : 0;
            }
        }

        /// <summary>
        /// 保存CMD
        /// </summary>
        public ICommand CommandSave
        {
            get { return _commandSave ?? (_commandSave = new RelayCommand(SaveFunc)); }
        }

        /// <summary>
        /// 取消CMD
        /// </summary>
        public ICommand CommandCancel
        {
            get { return _commandCancel ?? (_commandCancel = new RelayCommand(CancelFunc)); }
        }

        /// <summary>
        /// 供应商列表
        /// </summary>
        public ObservableCollection<SupplierModel> Suppliers
        {
            get { return _filteredSuppliers; }
            set
            {
                _filteredSuppliers = value;
                RaisePropertyChanged("Suppliers");
            }
        }

        /// <summary>
        /// 选中的供应商Code
        /// </summary>
        public string SelectedSupplierCode
        {
            get { return _selectedSupplierCode; }
            set
            {
                _selectedSupplierCode = value;
                RaisePropertyChanged("SelectedSupplierCode");
            }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public int Money
        {
            get { return _money; }
            set
            {
                _money = value;
                RaisePropertyChanged("Money");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged("Remark");
            }
        }

        /// <summary>
        /// 条件检索供应商
        /// </summary>
        /// <param name="text"></param>
        public void FilterSource(string text)
        {
            // Blank input shows the whole cache again and also clears the selected supplier;
            // non-blank input leaves the selection as it was.
            if (string.IsNullOrWhiteSpace(text))
            {
                Suppliers = _cachedSusppliers;
                SelectedSupplierCode = null;
                return;
            }
            // The title is matched against the text as typed, the pinyin against the upper-cased
            // text, so input "zj" tests the pinyin for "ZJ" but the title for "zj".
            Suppliers =
                _cachedSusppliers.Where(
                    x => x.SupplierTitle.Contains(text) || x.SupplierPinying.Contains(text.ToUpper())).ToObservableCollection();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveFunc()
        {
            //需要对话框关闭时阻断命令转用IsValid判断
            if (!IsValid) return;
            // Both null (set by FilterSource) and "" (set by ClearCommFunc) count as no supplier,
            // so nothing is sent to the service.
            if (string.IsNullOrEmpty(SelectedSupplierCode))
            {
                
                NotificationShow.ShowWarningBox("请选择供应商");
                return;
            }
            // The opening amount becomes total, payable and balance at once with no discount or
            // payment: Money 500 gives Total 500, Payables 500, Payments 0, Balance 500.
            var model = new YWPayables()
            {
                ID = null,
                PayablesCode = _code,
                SupplierCode = SelectedSupplierCode,
                Remark = Remark,
                Total = Money,
                Discounts = 0,
                Payables = Money,
                Payments = 0,
                Balance = Money,
                Creator = UserCommon.StockUsers.GetStockUser().UserId,
                CreateTime = DateTime.Now,
                Modifier = UserCommon.StockUsers.GetStockUser().UserId,
                ModifyTime = DateTime.Now,
                State = 1,
                Type = 2,
                HotelCode = UserCommon.StockUsers.GetStockUser().HotelCode,
                SiteCode = UserCommon.StockUsers.GetStockUser().SiteCode,
            };
            // Only a new record gets a confirm time, copied from CreateTime so both carry the same
            // instant.
            if (string.IsNullOrEmpty(_code))
            {
                model.ConfirmTime = model.CreateTime;
            }
            var result = string.IsNullOrWhiteSpace(_code)
                             ? StockConnect.AddPayables(model)
                             : StockConnect.UpdatePayables(model);
            // Any string other than StockConstants.SUCCESS is shown as the warning text, and the
            // dialog stays open for correction.
            if (result == StockConstants.SUCCESS)
            {
                NotificationShow.ShowSuccessBox(result);
                _host.Close();
            }
            else
            {
                NotificationShow.ShowWarningBox(result);
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void CancelFunc()
        {
            _host.Close();
        }

        /// <summary>
        /// 选择供应商
        /// </summary>
        public ICommand SelectSupplierComm
        {
            get { return _selectSupplierComm ?? (_selectSupplierComm = new RelayCommand(SelectSupplierCommFunc)); }
        }

        /// <summary>
        /// 选择供应商
        /// </summary>
        private void SelectSupplierCommFunc()
        {
            // The picker is modal over the main window; the code is taken only when it reports
            // IsOk, so closing it any other way keeps the current selection.
            var view = new SelectSupplierView();
            view.Owner = Application.Current.MainWindow;
            view.ShowDialog();
            if (view._vm.IsOk)
            {
                SelectedSupplierCode = view._vm.SupplierModelItem.SupplierCode;
            }
        }

        /// <summary>
        /// 清空供应商CMD
        /// </summary>
        public ICommand ClearComm
        {
            get { return _clearComm ?? (_clearComm = new RelayCommand(ClearCommFunc)); }
        }

        /// <summary>
        /// 清空供应商
        /// </summary>
        private void ClearCommFunc()
        {
            SelectedSupplierCode = "";
        }

        /// <summary>
        /// SaveFunc does nothing while this is false, so whatever reports validation must set it
        /// true before saving takes effect.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
