/*
 * Reverses one deposit account entry in full. It copies the given entry into a new record marked
 * Red = 1, with RichId pointing at the original, and stamps it with the current time, shift and
 * user. It then submits the record to the hotel service along with the reason typed by the user.
 * The dialog is closed through the messenger when the save succeeds or the user cancels, and left
 * open with the error shown when the save fails.
 */
using Common.Command;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using Model.HotelModels;
using System;
using System.Windows.Input;
using Common.Event;
using MELREVIO.Server.Models.Hotel;

namespace DestineManagement.ViewModel
{
    /// <summary>
    /// View model for the full-reversal dialog; it holds the entry being reversed and the reason
    /// text bound from the view.
    /// </summary>
    public class DepositRichVm : BaseViewModel
    {

        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;
        /// <summary>
        /// 全单冲账
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                // The command is created on first read and cached, so the view always binds to the
                // same instance; the command parameter is ignored.
                return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(
                  (param) =>
                  {
                      _ConfirmCom();
                  }));
            }
        }
        private void _ConfirmCom()
        {
            // The success flag from AccountRich is dropped; the outcome reaches the user only
            // through its messages and the close request.
            AccountRich();
        }
        /// <summary>
        ///  取消冲账
        /// </summary>
        public ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ?? (_CancleCommand = new RelayCommand(
                  (param) =>
                  {
                      _CancleCom();
                  }));
            }
        }
        private void _CancleCom()
        {
            // The "Close" message goes only to registered recipients of type
            // ChildWindow.DepositRich; nothing is sent to the service.
            Messenger.Default.Send<string, ChildWindow.DepositRich>("Close");
        }

        /// <summary>
        /// TxtReason starts null, so Confirm is refused until a reason is entered.
        /// </summary>
        public DepositRichVm(Accounts model)
        {
            AccountsModel = model;
        }


        private bool AccountRich()
        {
            try
            {
                // A blank or whitespace-only reason stops the save before any service call is
                // made.
                if (string.IsNullOrWhiteSpace(TxtReason))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "冲调原因不能为空！" });
                    return false;
                }
                // The new record mirrors the original entry, including the same Money. It differs
                // in its fresh ConsumeTime and CreateTime, the current shift and user, the
                // reversal markers Red, RichId and Flag, and the reason in Info.
                var richmodel = new THAccounts();
                richmodel.Id = AccountsModel.Id;
                richmodel.No = AccountsModel.No;
                richmodel.Name = AccountsModel.Name;
                richmodel.RoomNo = AccountsModel.RoomNo;
                richmodel.ConsumeTime = DateTime.Now;
                richmodel.BusinessType = AccountsModel.BusinessType;
                // The original business detail is kept after a fixed prefix, so the reversal can
                // be recognised in listings.
                richmodel.BusinessDetail = "预订金完全冲调:" + AccountsModel.BusinessDetail;
                richmodel.Money = AccountsModel.Money;
                richmodel.CustomAccNo = AccountsModel.CustomAccNo;
                richmodel.Red = 1;
                richmodel.SerialNo = AccountsModel.SerialNo;
                richmodel.Num = AccountsModel.Num;
                richmodel.VoucherNo = AccountsModel.VoucherNo;
                richmodel.ArchivesNo = AccountsModel.ArchivesNo;
                // This shift lookup sits outside the inner try, so a failure here is not turned
                // into a message; it goes to the outer catch and is rethrown.
                richmodel.ClassNo = ServiceConnect.HotelConnect.SearchHShiftNo(AccountsModel.HotelCode);
                richmodel.RoomNightNo = AccountsModel.RoomNightNo;
                richmodel.Page = AccountsModel.Page;
                // The current user must be a THUser, otherwise the cast throws before anything is
                // submitted.
                richmodel.Creater = ((THUser)Common.User.GetUser()).UserId;
                richmodel.Remark = AccountsModel.Remark;
                richmodel.CreateTime = DateTime.Now;
                richmodel.PaymentMethod = AccountsModel.PaymentMethod;
                // RichId carries the original entry's Id, which links the reversal to the entry it
                // cancels.
                richmodel.RichId = AccountsModel.Id;
                richmodel.RoomCode = AccountsModel.RoomCode;
                richmodel.Source = AccountsModel.Source;
                richmodel.RelaCode = AccountsModel.RelaCode;
                richmodel.Flag = "1";
                richmodel.Info = TxtReason;
                richmodel.Name = AccountsModel.Name;
                richmodel.HotelCode = AccountsModel.HotelCode;
                // The same flag value is sent twice, inside the record and as a separate argument.
                string flag = richmodel.Flag;
                string result = string.Empty;
                try
                {
                    result = ServiceConnect.HotelConnect.RichHAccounts(richmodel, flag, TxtReason);
                }
                catch (Exception ex)
                {
                    // A service exception becomes the result text, so it is shown to the user
                    // exactly like an error string returned by the server.
                    result = ex.Message;
                }
                // Only an exact match with Common.Constants.SUCCESS counts as saved; any other
                // text keeps the dialog open.
                if (result == Common.Constants.SUCCESS)
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "保存成功" });
                    Messenger.Default.Send<string, ChildWindow.DepositRich>("Close");
                    return true;
                }
                else
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = result });
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private Accounts _AccountsModel;
        public Accounts AccountsModel
        {
            get { return _AccountsModel; }
            set
            {
                _AccountsModel = value;
                RaisePropertyChanged("AccountsModel");
            }
        }

        private string _TxtReason;
        public string TxtReason
        {
            get { return _TxtReason; }
            set { _TxtReason = value; RaisePropertyChanged("TxtReason"); }
        }
    }
}
