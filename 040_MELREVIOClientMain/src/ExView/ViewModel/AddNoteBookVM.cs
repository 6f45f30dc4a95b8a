/*
 * View model for a dialog that adds or edits a notebook entry: platform, web address, account,
 * password, phone and remark. The parameterless constructor starts an add. The constructor that
 * takes an entry starts an edit on a copy, and flag records which mode is active. SaveCom runs
 * ExecSaveCommand, which inserts or updates through UserConnect, shows the result and messages
 * AddNoteBook recipients to close.
 */
using Common.Event;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.PhoneHelper;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class AddNoteBookVM: BaseViewModel
    {
        /// <summary>
        /// 0 means add and 1 means edit; only the copying constructor sets 1, and ExecSaveCommand
        /// branches on it.
        /// </summary>
        public int flag = 0;
        public AddNoteBookVM() { }
        public AddNoteBookVM(TUNoteBook uNote)
        {
            flag = 1;
            // The eight properties are copied into a new object, so edits made in the dialog
            // change this copy rather than the caller's instance.
            TUNoteBook = new TUNoteBook
            {
                Account = uNote.Account,
                Adress = uNote.Adress,
                HotelCode = uNote.HotelCode,
                Id = uNote.Id,
                Password = uNote.Password,
                Platform = uNote.Platform,
                Remark = uNote.Remark,
                Tel = uNote.Tel
            };
        }

        private TUNoteBook _TUNoteBook;
        public TUNoteBook TUNoteBook
        {
            // Created lazily, so bindings and CheckData never see a null entry.
            get { return _TUNoteBook ?? (_TUNoteBook = new TUNoteBook()); }
            set
            {
                _TUNoteBook = value;
               RaisePropertyChanged("TUNoteBook");
            }
        }




        /// <summary>
        /// A new command is built on every get, and CanExecSaveCommand always returns true, so the
        /// button is never disabled.
        /// </summary>
        public DelegateCommand SaveCom
        {
            get { return new DelegateCommand(ExecSaveCommand, CanExecSaveCommand); }
        }
        /// <summary>
        /// Returns true when the data is invalid, not when it is valid; the local variable only
        /// carries that result.
        /// </summary>
        public bool CheckData()
        {
            bool flag = false;
            // Platform is checked before the address, so with both empty only the platform message
            // appears.
            if (string.IsNullOrEmpty(TUNoteBook.Platform))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "平台不能为空！" });
                return flag = true;

            }
            if (string.IsNullOrEmpty(TUNoteBook.Adress))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "网址不能为空！" });
                return flag = true;

            }
            return flag;
        }

        private void ExecSaveCommand()
        {
            // Add path: validates, stamps the logged-in hotel's code, then inserts. The edit path
            // below sends the copy straight to UpdateUNoteBook without CheckData and keeps its
            // existing HotelCode.
            if (this.flag == 0)
            {
                if (CheckData()) return;
                TUNoteBook.HotelCode = Common.User.GetHotel().HotelCode;
                if (UserConnect.SaveUNoteBook(TUNoteBook))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "添加成功！" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "添加失败！" });
                }
            }
            else
            {
                if (UserConnect.UpdateUNoteBook(TUNoteBook))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "修改成功！" });
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "修改失败！" });
                }
            }
            // Sent after either branch whatever the save result, but not when validation failed,
            // since that path returned earlier; only recipients of type AddNoteBook receive it.
            Messenger.Default.Send<string, AddNoteBook>("CloseAddNoteBook");
        }

        private bool CanExecSaveCommand()
        {
            return true;
        }
    }
}
