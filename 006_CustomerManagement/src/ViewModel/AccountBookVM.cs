/*
 * View model for a dialog that lists account books for one archive number. The constructor copies
 * the name and unit or intermediary into bindable properties, then synchronously queries the hotel
 * service for account books in state "0" for that archive number and the current hotel. Confirm
 * and cancel both send the "CloseAccountBook" message to ChildWindow.AccountBook recipients.
 * Cancel first clears SelectedAccountBook, so after cancelling the selection is null, while
 * confirming leaves the chosen row in place.
 */
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;
using System.Windows.Input;
using Common.Command;
using Common;
using MELREVIO.Client.Services;
using MELREVIO.Shared.Utils;

namespace CustomerManagement.ViewModel
{
    public class AccountBookVM : Common.ViewModelBase.BaseViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        #region Relay Command
        private RelayCommand _confirmCommand;
        private RelayCommand _cancleCommand;
        #endregion

        private ObservableCollection<THAccountBook> _AccountBookList;
        private THAccountBook _SelectedAccountBook;
        private string _Name;
        private string _UnitOrInter;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="info">档案号、姓名、单位或中介</param>
        public AccountBookVM(System.Collections.Generic.List<string> info)
        {
            // info must hold at least three entries, with index 0 the archive number; a shorter
            // list throws ArgumentOutOfRangeException.
            this.Name = info[1];
            this.UnitOrInter = info[2];
            THAccountBook account = new THAccountBook()
            {
                State = "0",//账务状态 0可处理，1已结账
                ArchivesNo = info[0],
                HotelCode = User.GetHotel().HotelCode
            };
            // The query runs in the constructor, so the list is filled before the dialog binds to
            // it.
            this.AccountBookList = ServiceConnect.HotelConnect.SearchHAccountBook(account,null).List.ToObservableCollection();
        }

        public System.Windows.Input.ICommand ConfirmCommand
        {
            get
            {
                // Created on first access and cached, so bindings always receive the same command
                // instance.
                if (this._confirmCommand == null)
                    this._confirmCommand = new RelayCommand(param => this.ConfirmCom());
                return this._confirmCommand;
            }
        }

        private void ConfirmCom()
        {
            // The second type argument targets the message, so only recipients registered as
            // ChildWindow.AccountBook receive it.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, ChildWindow.AccountBook>("CloseAccountBook");
        }
        public System.Windows.Input.ICommand CancleCommand
        {
            get
            {
                if (this._cancleCommand == null)
                    this._cancleCommand = new RelayCommand(param => this.CancleCom());
                return this._cancleCommand;
            }
        }

        private void CancleCom()
        {
            // Cleared before the close message is sent, so anything reading the selection after
            // the window closes sees null.
            this.SelectedAccountBook = null;
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send<string, ChildWindow.AccountBook>("CloseAccountBook");
        }
        /// <summary>
        /// 表格
        /// </summary>
        public ObservableCollection<THAccountBook> AccountBookList
        {
            get
            {
                return _AccountBookList;
            }
            set
            {
                _AccountBookList = value;
                //通知属性值变更
                RaisePropertyChanged("AccountBookList");
            }
        }
        /// <summary>
        /// 选中行
        /// </summary>
        public THAccountBook SelectedAccountBook
        {
            get
            {
                return _SelectedAccountBook;
            }
            set
            {
                _SelectedAccountBook = value;
                RaisePropertyChanged("SelectedAccountBook");
            }
        }
        /// <summary>
        /// 姓名 传进来与文本框绑定用
        /// </summary>
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                RaisePropertyChanged("Name");
            }
        }

        public string UnitOrInter
        {
            get
            {
                return _UnitOrInter;
            }
            set
            {
                _UnitOrInter = value;
                RaisePropertyChanged("UnitOrInter");
            }
        }
    }
}
