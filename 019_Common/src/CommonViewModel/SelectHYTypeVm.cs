/*
 * Lists active member types as CheckInCustomer rows, filtered by SearchText, and lets the user
 * confirm or cancel. The constructor and the search command both run Refresh against the user
 * service. Confirm broadcasts the current SelectCustomer collection through the MVVM Light
 * messenger and then tells the SelectCustomer view to close; cancel sends only the close message.
 */
using Common.Command;
using Common.CommonView;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using Model.UserModels;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Common.CommonViewModel
{
    public class SelectHYTypeVm : BaseViewModel, INotifyPropertyChanged
    {
        private RelayCommand _SearchCommand;
        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;
        private ObservableCollection<CheckInCustomer> _customerObc;
        private ObservableCollection<CheckInCustomer> _selectCustomer;
        private string _searchText;
        private bool _Flag;
        /// <summary>
        /// Flag is set before Refresh because Refresh reads it to decide whether to drop an entry.
        /// </summary>
        public SelectHYTypeVm(bool flag)
        {
            Flag = flag;
            Refresh();
        }

        private void Refresh()
        {
            CustomerObc.Clear();
            // Queries by the current SearchText (null on the first call) and only types with
            // IsDisable 0.
            var list = ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeName = SearchText, IsDisable = 0 });
            // When Flag is true, the first type whose SystemDefault is "0" is removed from the
            // results before rows are built.
            if (Flag)
            {
                list.Remove(list.FirstOrDefault(x => x.SystemDefault == "0"));
            }
            foreach (var item in list)
            {
                CheckInCustomer obj = new CheckInCustomer();
                // Every row gets the fixed type code "4". TypeCode is copied into both
                // CustomerCode and TypeCode.
                obj.CustomerType = "4";
                obj.CustomerCode = item.TypeCode;
                obj.CustormerName = item.TypeName;
                obj.Level = item.Level;
                obj.Remark = item.Remark;
                obj.TypeCode = item.TypeCode;
                CustomerObc.Add(obj);
            }
        }

        public ICommand SearchCommand
        {
            get { return _SearchCommand ?? (_SearchCommand = new RelayCommand(param => this.SearchCom())); }
        }

        private void SearchCom()
        {
            this.Refresh();
        }

        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => this.ConfirmCom())); }
        }

        /// <summary>
        /// The selection is sent first, under the token "SelectedCustomer", so receivers have it
        /// before the close message arrives.
        /// </summary>
        private void ConfirmCom()
        {
            Messenger.Default.Send<object>(SelectCustomer, "SelectedCustomer");
            // The two-type Send overload delivers the close message only to registered recipients
            // of type SelectCustomer.
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }

        public ICommand CancleCommand
        {
            get { return _CancleCommand ?? (_CancleCommand = new RelayCommand(param => this.CancleCom())); }
        }

        private void CancleCom()
        {
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }

        /// <summary>
        /// 会员类型集合
        /// </summary>
        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get { return _customerObc ?? (_customerObc = new ObservableCollection<CheckInCustomer>()); }
            set
            {
                _customerObc = value;
                RaisePropertyChanged("CustomerObc");
            }
        }
        /// <summary>
        /// 所选会员类型集合
        /// </summary>
        public ObservableCollection<CheckInCustomer> SelectCustomer
        {
            get { return _selectCustomer ?? (_selectCustomer = new ObservableCollection<CheckInCustomer>()); }
            set
            {
                _selectCustomer = value;
                RaisePropertyChanged("SelectCustomer");
            }
        }

        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        public bool Flag
        {
            get { return _Flag; }
            set
            {
                _Flag = value;
                RaisePropertyChanged("Flag");
            }
        }
    }
}
