/*
 * Backs a payment dialog. On construction it loads suppliers and bank accounts, and each list
 * starts with a placeholder entry that is selected by default. SaveCommand checks the selections
 * and the amount, then sends a new unit-account record with BusinessType "4" to the warehouse
 * service. A successful save and CloseCommand both close the window by sending "Close" with the
 * ChildWindow.PaymentWindow token through the MVVM Light messenger.
 */
namespace DepotManagement.ViewModels
{
    using Common;
    using Common.Event;
    using Common.ViewModelBase;
    using GalaSoft.MvvmLight.Messaging;
    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Depot;
    using MELREVIO.Server.Models.Hotel;
    using Microsoft.Practices.Prism.Commands;
    using Model;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    /// <summary>
    /// 付款页面
    /// </summary>
    public class PaymentViewModel : BaseViewModel
    {
        private ObservableCollection<THBankAccount> _twBank;

        private string _errorTip;

        /// <summary>
        /// Holds the amount the view edits. Only its Price is read when saving.
        /// </summary>
        private TWUnitAccount wunitaccount;

        public PaymentViewModel()
        {
            GetWareHouse();
            GetAccount();
        }

        /// <summary>
        /// Loads suppliers, not warehouses, and selects the placeholder entry before publishing the
        /// list.
        /// </summary>
        private void GetWareHouse()
        {
            ObservableCollection<TWSupplier> Suppliers = ServiceConnect.WareHouseConnect.SearchWSupplier(new TWSupplier(), "0");
            // The placeholder has no SupplierCode, so leaving it selected fails the first check in
            // ExecSave.
            Suppliers.Insert(0, new TWSupplier { SupplierTitle = "全部" });
            SelectedSupplier = Suppliers[0];
            SupplierList = Suppliers;
        }

        public ObservableCollection<THBankAccount> TwBank
        {
            get
            {
                if (_twBank == null)
                {
                    _twBank = new ObservableCollection<THBankAccount>();
                }
                return _twBank;
            }
            set
            {
                _twBank = value;
                RaisePropertyChanged("TwBank");
            }
        }

        private ObservableCollection<TWSupplier> _SupplierList = new ObservableCollection<TWSupplier>();

        public ObservableCollection<TWSupplier> SupplierList
        {
            get { return _SupplierList; }
            set { _SupplierList = value; RaisePropertyChanged("SupplierList"); }
        }

        private TWSupplier _SelectedSupplier = new WSupplier();

        public TWSupplier SelectedSupplier
        {
            get { return _SelectedSupplier; }
            set { _SelectedSupplier = value; RaisePropertyChanged("SelectedSupplier"); }
        }

        public string ErrorTip
        {
            get { return _errorTip; }
            set
            {
                _errorTip = value;
                RaisePropertyChanged("ErrorTip");
            }
        }

        public TWUnitAccount WUnitAccount
        {
            // Created on first read, so the view can bind to Price before any value exists.
            get { return wunitaccount ?? (wunitaccount = new TWUnitAccount()); }
            set
            {
                wunitaccount = value;
                RaisePropertyChanged("WUnitAccount");
            }
        }

        public DelegateCommand SaveCommand
        {
            get
            {
                // A new command is built on every read. CanExecsave always returns true, so all
                // validation happens inside ExecSave.
                return new DelegateCommand(this.ExecSave, this.CanExecsave);
            }
        }

        private bool CanExecsave()
        {
            return true;
        }

        /// <summary>
        /// Checks run in order: supplier, then an amount that is present, then an amount that is
        /// not negative, then a bank account. A zero amount passes.
        /// </summary>
        private void ExecSave()
        {
            if (SelectedSupplier.SupplierCode == null)
            {
                this.ErrorTip = "请选择供应商！";
                return;
            }
            if (WUnitAccount.Price == null)
            {
                this.ErrorTip = "金额不能为空！";
                return;
            }
            if (WUnitAccount.Price < 0)
            {
                this.ErrorTip = "金额不能为负！";
                return;
            }
            if (SelectTwBank.Bankcode == null)
            {
                this.ErrorTip = "请选择银行账号";
                return;
            }

            // A fresh record is built, so only supplier, amount, business type and bank code are
            // sent, whatever else WUnitAccount holds.
            if (ServiceConnect.WareHouseConnect.SaveUnitAccount(
                new TWUnitAccount
                    {
                        SupplierCode = SelectedSupplier.SupplierCode,
                        Price = WUnitAccount.Price,
                        BusinessType = "4",
                        BankCode = SelectTwBank.Bankcode
                    }))
            {
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                Messenger.Default.Send<string, ChildWindow.PaymentWindow>("Close");
            }
            else
            {
                this.ErrorTip = "!保存失败";
            }
        }

        public ICommand CloseCommand
        {
            get { return new DelegateCommand(close); }
        }

        public void close()
        {
            // Sends the same message a successful save sends, so both paths close the window the
            // same way.
            Messenger.Default.Send<string, ChildWindow.PaymentWindow>("Close");
        }

        //银行账户查询
        public void GetAccount()
        {
            ObservableCollection<THBankAccount> hBankAccount = ServiceConnect.WareHouseConnect.SearchHBankAccount(new THBankAccount { }, "1");
            // The "请选择" placeholder has no Bankcode, so ExecSave rejects it until a real account
            // is chosen.
            hBankAccount.Insert(0, new THBankAccount { AccountName = "请选择" });
            SelectTwBank = hBankAccount[0];
            TwBank = hBankAccount;
        }

        private THBankAccount _selectTwBank;

        public THBankAccount SelectTwBank
        {
            // Never returns null, so ExecSave can read Bankcode even before any account has been
            // set.
            get
            {
                if (_selectTwBank == null)
                {
                    _selectTwBank = new THBankAccount();
                }
                return _selectTwBank;
            }
            set
            {
                _selectTwBank = value;
                RaisePropertyChanged("SelectTwBank");
            }
        }
    }
}
