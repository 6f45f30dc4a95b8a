/*
 * Backs a refund dialog that records a payment against a supplier. It loads a supplier list and a
 * bank account list, each headed by a placeholder entry, and on save checks that a real supplier,
 * an amount and a real bank account were chosen. A save that passes sends a new TWUnitAccount
 * built from those three values to the warehouse service. On success it shows a message and asks
 * the RefundWindow to close through the MvvmLight messenger; on failure it sets the error tip. The
 * constructor loads both lists before any binding reads them.
 */
namespace DepotManagement.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using DepotManagement.ChildWindow;

    using Common;
    using Common.Event;
    using Common.ViewModelBase;

    using MELREVIO.Server.Models.Depot;
    using MELREVIO.Client.Services;

    using GalaSoft.MvvmLight.Messaging;
    using MELREVIO.Server.Models.Hotel;

    public class RefundViewModel : BaseViewModel
    {
        #region ==成员==

        /// <summary>
        /// 定义银行账号
        /// </summary>
        private ObservableCollection<THBankAccount> _twBank;
        /// <summary>
        /// Set by ExecSave for the first failed check or a failed save, and it keeps that text
        /// until the next assignment.
        /// </summary>
        private string _errorTip;
        private TWUnitAccount wunitaccount;

        private THBankAccount _selectTwBank;
        private ObservableCollection<TWSupplier> _SupplierList = new ObservableCollection<TWSupplier>();
        /// <summary>
        /// Starts as a Model.WSupplier instance, but the constructor replaces it with the
        /// placeholder entry before the view can use it.
        /// </summary>
        private TWSupplier _SelectedSupplier = new Model.WSupplier();
        #endregion

        #region ==构造函数==
        /// <summary>
        /// 构造函数
        /// </summary>
        public RefundViewModel()
        {
            GetWareHouse();
            GetAccount();
        }



        /// <summary>
        /// 获取供应商下拉框
        /// </summary>
        private void GetWareHouse()
        {
            // This local variable hides the field of the same name, so the field changes only
            // through the SupplierList setter at the end, which raises the notification.
            var _SupplierList = ServiceConnect.WareHouseConnect.SearchWSupplier(new TWSupplier(), "0");
            _SupplierList.Insert(0, new TWSupplier() { SupplierTitle = "全部" });
            // The placeholder sits at index 0 and is selected, so the dialog opens with no real
            // supplier chosen.
            SelectedSupplier = _SupplierList[0];
            SupplierList = _SupplierList;
        }

        /// <summary>
        /// 根据财务账号类型查询账号
        /// </summary>
        public ObservableCollection<THBankAccount> TwBank
        {

            get
            {
                // Creating the collection on first read means a binding never receives null, even
                // before GetAccount assigns the loaded list.
                if (_twBank == null)
                {
                    _twBank = new ObservableCollection<THBankAccount>();
                }
                return _twBank;
            }
            set
            {
                _twBank = value;
                this.RaisePropertyChanged("TwBank");
            }
        }

        /// <summary>
        /// 供应商列表
        /// </summary>
        public ObservableCollection<TWSupplier> SupplierList
        {
            get { return _SupplierList; }
            set
            {
                _SupplierList = value;
                base.RaisePropertyChanged("SupplierList");
            }
        }

        /// <summary>
        /// 选中的供应商
        /// </summary>
        public TWSupplier SelectedSupplier
        {
            get { return _SelectedSupplier; }
            set
            {
                _SelectedSupplier = value;
                base.RaisePropertyChanged("SelectedSupplier");
            }
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        public string ErrorTip
        {
            get { return _errorTip; }
            set
            {
                _errorTip = value;
                this.RaisePropertyChanged("ErrorTip");
            }
        }

        /// <summary>
        /// 供应商帐目
        /// </summary>
        public TWUnitAccount WUnitAccount
        {
            get
            {
                // Creating the model on first read lets the amount field bind to Price before
                // anything is assigned.
                return this.wunitaccount ?? (this.wunitaccount = new TWUnitAccount());
            }
            set
            {
                this.wunitaccount = value;
                this.RaisePropertyChanged("WUnitAccount");
            }
        }
        #endregion

        #region ==命令==
        /// <summary>
        /// 返现/退款
        /// </summary>
        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(new Action(this.ExecSave), new Func<bool>(this.CanExecsave));
            }
        }

        /// <summary>
        /// 返现/退款
        /// </summary>
        /// <returns></returns>
        private bool CanExecsave()
        {
            return true;
        }
        /// <summary>
        /// 返现/退款
        /// </summary>
        private void ExecSave()
        {
            // Checks are ordered supplier first, then amount, then bank account, so only one message shows at a time.
            // The "全部" placeholder fails this check because its SupplierCode is null.
            if (SelectedSupplier.SupplierCode == null)
            {
                this.ErrorTip = "请选择供应商";
                return;
            }
            else if (!WUnitAccount.Price.HasValue)
            {
                this.ErrorTip = "金额不能为空！";
                return;
            }
            else if (SelectTwBank.Bankcode == null)
            {
                // The "请选择" placeholder from GetAccount has no Bankcode, so leaving it selected
                // ends here.
                this.ErrorTip = "请选择银行账号";
                return;
            }

            // Only SupplierCode, Price and BankCode are copied from the form into a fresh
            // TWUnitAccount, with BusinessType fixed to "5"; any other field set on WUnitAccount
            // is not sent.
            if (ServiceConnect.WareHouseConnect.SaveUnitAccount(new TWUnitAccount() { SupplierCode = SelectedSupplier.SupplierCode, Price = WUnitAccount.Price, BankCode = SelectTwBank.Bankcode, BusinessType = "5" }))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Common.Constants.SUCCESS });
                // Sending with RefundWindow as the target type delivers "Close" only to recipients
                // of that type.
                Messenger.Default.Send<string, RefundWindow>("Close");
            }
            else
            {
                this.ErrorTip = "!保存失败";
            }
        }


        /// <summary>
        /// 关闭命令
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand(() => this.close());
            }
        }

        public void close()
        {
            // Sends the same message as a successful save, so cancel and save close the window the
            // same way.
            Messenger.Default.Send<string, RefundWindow>("Close");
        }
        #endregion

        /// <summary>
        /// 获取账号
        /// </summary>
        public void GetAccount()
        {
            var tempList = ServiceConnect.WareHouseConnect.SearchHBankAccount(new THBankAccount(), "1");
            // The placeholder is put at index 0 and selected before the list is published through
            // TwBank.
            tempList.Insert(0, new THBankAccount() { AccountName = "请选择" });
            SelectTwBank = tempList[0];
            TwBank = tempList;
        }

        /// <summary>
        /// 银行账号总控
        /// </summary>
        public THBankAccount SelectTwBank
        {
            get
            {
                if (this._selectTwBank == null)
                {
                    // Creating the model on first read keeps SelectTwBank.Bankcode readable in
                    // ExecSave even if nothing was ever selected.
                    this._selectTwBank = new THBankAccount();
                }
                return this._selectTwBank;
            }
            set
            {
                this._selectTwBank = value;
                this.RaisePropertyChanged("SelectTwBank");
            }
        }
    }

}
