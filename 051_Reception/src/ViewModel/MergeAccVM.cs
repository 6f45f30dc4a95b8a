/*
 * Lets a user pick two or more account entries that share one business name and send them to the
 * hotel service as a single merged entry. The constructor filters the incoming list into
 * AccountsList and keeps the result in OriAccountslist as the baseline for searching. MergeCom
 * checks the ticked rows, stores them in SelectAccountsList, switches the view flags to the
 * confirm state and fills Money with their total. CancleCom switches the flags back, and SaveAcc
 * builds the merged record from SelectAccountsList and calls the service. The search command
 * rebuilds AccountsList from OriAccountslist each time, so narrowing and clearing a search works
 * from the same baseline.
 */
using Common;
using Common.Event;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model.HotelModels;
using Reception.AccountsProcessView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Accounts = Model.HotelModels.Accounts;

namespace Reception.ViewModel
{
    public class MergeAccVM : Common.ViewModelBase.BaseViewModel 
    {
        /// <summary>
        /// Plain public field with no change notification; set true once the service call returns a
        /// reply, whether that reply counts as success or not, and left unchanged when the call
        /// throws.
        /// </summary>
        public bool isSure = false;
        /// <summary>
        /// Start in the selection state: grid and merge button shown, OK button hidden, cancel
        /// collapsed. ExecMergeCommand and ExecCancleCommand switch these four flags together.
        /// </summary>
        private bool _isShowGridView = true;
        private bool _IsShowOkBtn = false;
        private System.Windows.Visibility _isShowMergeBtn = System.Windows.Visibility.Visible;
        private System.Windows.Visibility _isShowCancle = System.Windows.Visibility.Collapsed;

        /// <summary>
        /// Zero outside the confirm state. ExecMergeCommand sets it to the selection's total, and
        /// ExecSaveCommand sends whatever value it holds at that moment without recomputing it.
        /// </summary>
        private decimal _Money = 0;
        private string _Remark;
        private string _SearchText;
        /// <summary>
        /// Filled only by ExecMergeCommand and read by ExecSaveCommand, so the entries saved are
        /// the ones ticked at the last merge step.
        /// </summary>
        private List<Accounts> _SelectAccountslist;
        private ObservableCollection<Accounts> _Accountslist = null;
        /// <summary>
        /// Filtered snapshot that every search starts from, so a search never brings back entries
        /// the constructor excluded.
        /// </summary>
        private ObservableCollection<Accounts> _OriAccountslist = null;
        private Accounts _selectAccounts = null;
        public MergeAccVM(ObservableCollection<Accounts> accountsList)
        {
            // Keeps only entries whose InvoicState is not "1", Red is not 1, IsAuto is neither
            // listed value, and BusinessType is none of the listed codes. Any other entry never
            // reaches the grid and so can never be merged.
            accountsList.Copy().Where(cc => cc.InvoicState != "1" && cc.Red != 1 && cc.IsAuto != "yes" && cc.IsAuto != "yess"
                && cc.BusinessType != "YW-JS-SK-WXinPay" && cc.BusinessType != "YW-JS-TK-WeChatPay" && cc.BusinessType != "YW-JS-SK-AliPay" &&
                cc.BusinessType != "YW-JS-TK-AliPay" && cc.BusinessType != "YW-JS-YJ-AliPay" && cc.BusinessType != "YW-JS-YJ-WXinPay" && cc.BusinessType != "YW-JS-YJ-AliYSQ" && cc.BusinessType != "YW-JS-SK-HYK" && cc.BusinessType != "YW-JS-GZ-ZJ" && cc.BusinessType != "YW-JS-GZ-DW" && cc.BusinessType != "YW-JS-YJ-WxYSQ" && cc.BusinessType != "YW-JS-DJJ" && cc.BusinessType != "YW-JS-FQ").ToList().ForEach(p =>
                {
                    // The AccountsList getter creates the collection on first access, so Add works
                    // here without any earlier setup.
                    AccountsList.Add(p);
                });
            // Taken after filtering, so it holds exactly the entries shown at start.
            OriAccountslist = AccountsList.Copy();
        }

        public bool IsShowOkBtn
        {
            get
            {
                return _IsShowOkBtn;
            }
            set
            {
                _IsShowOkBtn = value;
                this.RaisePropertyChanged("IsShowOkBtn");
            }
        }
        public bool isShowGridView
        {
            get
            {
                return _isShowGridView;
            }

            set
            {
                _isShowGridView = value;
                this.RaisePropertyChanged("isShowGridView");
            }
        }

        public System.Windows.Visibility isShowCancle
        {
            get
            {
                return _isShowCancle;
            }

            set
            {
                _isShowCancle = value;
                this.RaisePropertyChanged("isShowCancle");
            }
        }
        public System.Windows.Visibility isShowMergeBtn
        {
            get
            {
                return _isShowMergeBtn;
            }

            set
            {
                _isShowMergeBtn = value;
                this.RaisePropertyChanged("isShowMergeBtn");
            }
        }
        public decimal Money
        {
            get { return _Money; }
            set { _Money = value;
            this.RaisePropertyChanged("Money");
            }
        }

        public string Remark
        {
            get { return _Remark; }
            set { _Remark = value;
            this.RaisePropertyChanged("Remark");
            }
        }
      
        public string SearchText
        {
            get { return _SearchText; }
            set { _SearchText = value;
            this.RaisePropertyChanged("SearchText");
            }
        }

        /// <summary>
        /// Creates an empty list on first read, so the Count check in ExecSaveCommand works even
        /// before any merge step.
        /// </summary>
        public List<Model.HotelModels.Accounts> SelectAccountsList
        {
            get
            {
                if (_SelectAccountslist == null)
                {
                    _SelectAccountslist = new List<Model.HotelModels.Accounts>();
                }
                return _SelectAccountslist;
            }
            set
            {
                _SelectAccountslist = value;
                this.RaisePropertyChanged("SelectAccountsList");
            }
        }

        public ObservableCollection<Model.HotelModels.Accounts> AccountsList
        {
            get
            {
                if (_Accountslist == null)
                {
                    _Accountslist = new ObservableCollection<Accounts>();
                }
                return _Accountslist;
            }
            set
            {
                _Accountslist = value;
                this.RaisePropertyChanged("AccountsList");
            }
        }
        public ObservableCollection<Model.HotelModels.Accounts> OriAccountslist
        {
            get
            {
                if (_OriAccountslist == null)
                {
                    _OriAccountslist = new ObservableCollection<Accounts>();
                }
                return _OriAccountslist;
            }
            set
            {
                _OriAccountslist = value;
                this.RaisePropertyChanged("OriAccountslist");
            }
        }

        /// <summary>
        /// Returns a new empty Accounts when none is set, so readers always get an object; none of
        /// the commands here read it.
        /// </summary>
        public Accounts SelectAccounts
        {
            get
            {
                if (_selectAccounts == null)
                {
                    _selectAccounts = new Accounts();
                }
                return _selectAccounts;
            }
            set
            {
                _selectAccounts = value;
                this.RaisePropertyChanged("SelectAccounts");
            }

        }

        /// <summary>
        /// Each read builds a new DelegateCommand whose CanExecute always returns true, so the
        /// checks inside the handlers are what stop an invalid save.
        /// </summary>
        public DelegateCommand SaveAcc
        {
            get
            {
                return new DelegateCommand(ExecSaveCommand, CanExecSaveCommand);
            }
        }

        private void ExecSaveCommand()
        {
            // Still needed after the merge step's own checks. ExecMergeCommand assigns
            // SelectAccountsList before validating it, so a rejected single-row merge leaves one
            // entry here.
            if (SelectAccountsList.Count() < 2)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请选择合并的账务！" });
                return;
            }
            THAccounts nacounts = new THAccounts();
            // The merged record takes its Id, No and Name from the first selected entry. Its hotel
            // code comes from the current user, not from the entries.
            nacounts.Id = SelectAccountsList[0].Id;

            nacounts.No = SelectAccountsList[0].No;
            nacounts.Name = SelectAccountsList[0].Name;
            nacounts.HotelCode = Common.User.GetHotel().HotelCode;
            
            nacounts.Remark = Remark;
            nacounts.Money = this.Money;
            // Room nights are added up, so entries with 1 and 2 nights become one record with 3.
            nacounts.RoomNightNo = SelectAccountsList.Sum(cc => cc.RoomNightNo);

            // Built from the row count and the first entry's business name; ExecMergeCommand has
            // already checked that every selected entry shares that name.
            nacounts.BusinessDetail = "原有【" + SelectAccountsList.Count() + "】笔【" + SelectAccountsList.First().BusinessName + "】账务合并";

            // Each old entry is passed with only Id, HotelCode and No set.
            List<THAccounts> oldAccounts = new List<THAccounts>();
            foreach (var item in SelectAccountsList)
            {
                THAccounts oldacc = new THAccounts();
                oldacc.Id = item.Id;
                oldacc.HotelCode = item.HotelCode;
                oldacc.No = item.No;
                oldAccounts.Add(oldacc);
            }
            try
            {
                // Success means an exact match between the service's reply and the fixed literal;
                // any other reply shows the failure message. On success a message is sent to
                // MergeAccWindow to close it.
                if (ServiceConnect.HotelConnect.SaveMergeAcc(nacounts, oldAccounts.ToArray()).Equals("成功"))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "合并账务成功！" });
                    Messenger.Default.Send<string,MergeAccWindow>("CloseMergeAccWindow");
                }
                else 
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "合并账务失败！" });
                }
                this.isSure = true;
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
            }

        }
        private bool CanExecSaveCommand()
        {
            return true;
        }


        public DelegateCommand MergeCom
        {
            get
            {
                return new DelegateCommand(ExecMergeCommand, CanExecMergeCommand);
            }
        }

        private void ExecMergeCommand()
        {
            // The new selection replaces SelectAccountsList before the checks run, so a rejected
            // selection still overwrites the earlier one.
            var selectAccounts = SelectAccountsList = AccountsList.Where(cc => cc.IsChecked == true).ToList();
            if (selectAccounts.Count() == 0)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "请先选择账务进行合并！" });
                return;
            }
            if (selectAccounts.Count() == 1)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "合并账务条数必须大于等于2！" });
                return;
            }
            var mergeType = SelectAccountsList.First().BusinessName;
            // Every entry must match the first one's business name. For example, three ticked rows
            // named A, A and B give 2 matches against 3 rows, so the merge is rejected.
            if (SelectAccountsList.Where(cc => cc.BusinessName == mergeType).Count() != SelectAccountsList.Count())
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "只能合并相同营业项目类型的账务！" });
                return;
            }
            IsShowOkBtn = true;
            isShowGridView = false;
            isShowMergeBtn = System.Windows.Visibility.Collapsed;
            isShowCancle = System.Windows.Visibility.Visible;
            // Prefills the merged amount with the total, so entries of 100 and 50.5 give 150.5.
            Money = Convert.ToDecimal(SelectAccountsList.Sum(cc => cc.Money));
        }
        private bool CanExecMergeCommand()
        {
            return true;
        }

        public DelegateCommand CancleCom
        {
            get
            {
                return new DelegateCommand(ExecCancleCommand, CanExecCancleCommand);
            }
        }

        /// <summary>
        /// Restores the selection state and zeroes Money. SelectAccountsList and the rows'
        /// IsChecked flags are left unchanged.
        /// </summary>
        private void ExecCancleCommand()
        {
            isShowGridView = true;
            isShowMergeBtn = System.Windows.Visibility.Visible;
            isShowCancle = System.Windows.Visibility.Collapsed;
            IsShowOkBtn = false;
            Money = 0;
        }
        private bool CanExecCancleCommand()
        {
            return true;
        }

        public DelegateCommand SearchComm
        {
            get
            {
                return new DelegateCommand(ExecSaearchCommand, CanExecSearchCommand);
            }
        }

        private void ExecSaearchCommand()
        {
            // With an empty search the property gets a fresh copy of the baseline and raises a
            // change notification. Otherwise the cleared list is refilled with baseline entries
            // whose BusinessName contains the text, using a case-sensitive ordinal match.
            AccountsList.Clear();
            if(string.IsNullOrEmpty(SearchText))
            {
                AccountsList = OriAccountslist.Copy();
                return;
            }
            OriAccountslist.Copy().Where(cc => cc.BusinessName.Contains(SearchText)).ToList().ForEach(p =>
            {
                AccountsList.Add(p);
            });
        }
        private bool CanExecSearchCommand()
        {
            return true;
        }
    }
}
