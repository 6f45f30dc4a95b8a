/*
 * Backs an account maintenance screen by loading bank account records from the warehouse service
 * into an observable list for binding. Its commands open a dialog to add or edit an account, or
 * switch an account's state through the hotel service. After a dialog closes or a state switch
 * succeeds, the list is fetched again so the screen reflects the service's data.
 */
using Common;
using Common.Event;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 账户维护
    /// </summary>
    public class AccountMaintenanceViewModel : BaseViewModel
    {
        /// <summary>
        /// 账户列表
        /// </summary>
        private ObservableCollection<THBankAccount> _HBankAccountList;
        /// <summary>
        /// 账户信息
        /// </summary>
        private THBankAccount _addHBankAccount;
        public AccountMaintenanceViewModel()
        {
            // Loads the list on construction so a bound view has rows as soon as it appears.
            Refresh();
        }
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            HBankAccountList = new ObservableCollection<THBankAccount>();
            THBankAccount temp = new THBankAccount();
            // Searches with a blank account filter and "0"; the setter replaces the whole
            // collection and raises the change notification so bindings pick up the new instance.
            HBankAccountList = ServiceConnect.WareHouseConnect.SearchHBankAccount(temp,"0");
        }

        /// <summary>
        /// 账户维护信息
        /// </summary>
        public ObservableCollection<THBankAccount> HBankAccountList
        {
            get
            {
                // Lazy creation means bindings get an empty list instead of null, even after null
                // was assigned.
                if (_HBankAccountList == null)
                {
                    _HBankAccountList = new ObservableCollection<THBankAccount>();
                }
                return _HBankAccountList;
            }
            set
            {
                _HBankAccountList = value;
                // The string must match the property name exactly, or bound views will not
                // refresh.
                RaisePropertyChanged("HBankAccountList");
            }
        }
        /// <summary>
        /// 账户维护信息
        /// </summary>
        public THBankAccount AddHBankAccount
        {
            get
            {
                
                // Same lazy pattern as the list, so the getter never returns null.
                if (_addHBankAccount == null)
                {
                    _addHBankAccount = new THBankAccount();
                }
                return _addHBankAccount;
            }
            set
            {
                _addHBankAccount = value;
                RaisePropertyChanged("AddHBankAccount");

            }
        }
        /// <summary>
        /// 执行添加
        /// </summary>
        private void ExecAdd(object obj)
        {
            // The parameter is cast with as, so anything that is not an account reaches the dialog
            // as null; owning it by the main window keeps it modal to that window.
            AddBankAccount window = new AddBankAccount(obj as THBankAccount) { Owner = System.Windows.Application.Current.MainWindow };
            window.ShowDialog();
            // ShowDialog blocks until the dialog closes, then the list is reloaded whether or not
            // anything was saved.
            Refresh();
        }
        /// <summary>
        /// 是否可执行
        /// </summary>
        private bool CanExec(object obj)
        {
            return true;
        }
        /// <summary>
        /// 添加账户
        /// </summary>
        public DelegateCommand<object> AddCommand
        {
            get
            {
                // A new command is built on every get, and CanExec returns true, so adding is
                // always enabled.
                return new DelegateCommand<object>(ExecAdd, CanExec);
            }
        }
        /// <summary>
        ///停用账户
        /// </summary>
        public ICommand StopCommand
        {
            get
            {
                return new DelegateCommand<THBankAccount>(ExcuteStopCommand);
            }
        }
        /// <summary>
        ///停用账户
        /// </summary>
        private void ExcuteStopCommand(THBankAccount obj)
        {
            AddHBankAccount = obj;
            THBankAccount model = new THBankAccount { Id = AddHBankAccount.Id };
            // Switches the state: an account with State 1 is sent with State 0, and any other
            // value, such as 0, is sent with State 1.
            if ((AddHBankAccount.State == 1 ? 1 : 0) == 1)
            {
                model = new THBankAccount { Id = AddHBankAccount.Id, State = 0 };
            }
            else
            {
                model = new THBankAccount { Id = AddHBankAccount.Id, State = 1 };
            }
            // Only Id and State are sent, with an empty unit account; on failure an error message
            // is shown and the list stays as it was.
            if (!ServiceConnect.HotelConnect.UpdateHBankAccount(model, new TWUnitAccount()))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR0 });

                return;
            }
            // Clears the visible rows first, then the reload assigns a fresh collection through
            // the setter.
            HBankAccountList.Clear();
            model = new THBankAccount();
            try
            {
                HBankAccountList = ServiceConnect.WareHouseConnect.SearchHBankAccount(model, "0");

            }
            catch (Exception)
            {

                // Rethrowing passes a failed reload on to the caller unchanged.
                throw;
            }


        }
        /// <summary>
        /// 编辑账户
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return new DelegateCommand<THBankAccount>(ExcuteEditCommand);
            }
        }
        /// <summary>
        /// 编辑账户
        /// </summary>
        private void ExcuteEditCommand(THBankAccount obj)
        {
            AddBankAccount window = new AddBankAccount(obj) { Owner = System.Windows.Application.Current.MainWindow };
            // Reuses the add dialog, changing only its header to mark it as editing an existing
            // account.
            window.Header = "修改账户";
            window.ShowDialog();
            Refresh();
        }
    }
}
