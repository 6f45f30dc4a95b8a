// 补写：首次提交缺少 AddBankAccountViewModel，按调用方（ChildWindow/AddBankAccount.xaml.cs 的构造与 "Close" 消息、
// AccountMaintenanceViewModel 的新增/修改：新增时传入 null）写出。保存走 041 的 UpdateAndSaveHBankAccount（新增或修改），
// 写法照同部分 AddSupplierViewModel / AddWareHouseViewModel；服务端的返回码无从得知，"1" 与 Constants.SUCCESS 都作成功，
// Constants.ERROR2 作已存在，别的照原文显示。账户编码 Bankcode 没有本地的编号规则，由服务端给。
using Common;
using Common.Event;
using Common.Utils;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 添加、修改银行账户
    /// </summary>
    public class AddBankAccountViewModel : BaseViewModel
    {
        THBankAccount _bankAccount;

        /// <summary>
        /// thb 为 null 时新增，否则修改它的副本
        /// </summary>
        public AddBankAccountViewModel(THBankAccount thb)
        {
            // A new account starts with State 1 and IsCashAccount 0. An edit works on a deep copy
            // converted to Model.HBankAccount, so closing without saving leaves the caller's
            // object as it was.
            BankAccount = thb == null
                ? new Model.HBankAccount() { State = 1, IsCashAccount = 0 }
                : DeepCopyHelper.DeepCopy<THBankAccount, Model.HBankAccount>(thb);
        }

        /// <summary>
        /// 账户信息
        /// </summary>
        public THBankAccount BankAccount
        {
            get { return _bankAccount; }
            set { _bankAccount = value; RaisePropertyChanged("BankAccount"); }
        }

        /// <summary>
        /// 保存命令
        /// </summary>
        public DelegateCommand SaveCommand
        {
            // A new command is built on every read, without a can-execute check, so Save is always
            // enabled.
            get { return new DelegateCommand(ExecSave); }
        }

        /// <summary>
        /// 关闭窗口命令
        /// </summary>
        public ICommand CloseCommand
        {
            get { return new DelegateCommand(close); }
        }

        public void close()
        {
            // Sends "Close" with AddBankAccount as the recipient type; closing depends on a
            // receiver registered for that message.
            Messenger.Default.Send<string, DepotManagement.ChildWindow.AddBankAccount>("Close");
        }

        private void ExecSave()
        {
            // The account name is the only field checked here, and an all-whitespace name counts
            // as empty.
            if (string.IsNullOrWhiteSpace(BankAccount.AccountName))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "帐户名不能为空！" });
                return;
            }
            // Add and update both use this one call, with an empty TWUnitAccount as the second
            // argument.
            string result = ServiceConnect.WareHouseConnect.UpdateAndSaveHBankAccount(BankAccount, new TWUnitAccount());
            // "1" or SUCCESS shows success and closes. ERROR2 reports that the account exists and
            // keeps the window open. A null or empty result shows ERROR0, and any other text is
            // shown as returned.
            if (result == "1" || result == Constants.SUCCESS)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                close();
            }
            else if (result == Constants.ERROR2)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = "该账户已存在！" });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = string.IsNullOrEmpty(result) ? Constants.ERROR0 : result });
            }
        }
    }
}
