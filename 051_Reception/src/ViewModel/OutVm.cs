/*
 * Holds one AccountsOrder for binding and, when OK is pressed, notifies AccountsProcessVm
 * instances through the MVVM Light default messenger, then returns true to the caller.
 */
using MELREVIO.CommonWindows;
using GalaSoft.MvvmLight.Messaging;
using Model.UserModels;

namespace Reception.ViewModel
{
    public class OutVm : Common.ViewModelBase.BaseViewModel
    {
        private AccountsOrder _accountsOrders;

        public OutVm(AccountsOrder accountsorder)
        {
            AccountsOrders = accountsorder;
        }

        /// <summary>
        /// 点击OK按钮
        /// </summary>
        /// <returns></returns>
        public bool OkClick()
        {
            // Send with AccountsProcessVm as the target type delivers this NotificationMessage
            // only to registered recipients of that type; the text is what they receive.
            Messenger.Default.Send<NotificationMessage, AccountsProcessVm>(new NotificationMessage("账务已平"));
            return true;
        }

        /// <summary>
        /// AccountsOrders属性
        /// 账务对象，用于记录账务的明细信息
        /// </summary>
        public AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }

            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }
    }
}
