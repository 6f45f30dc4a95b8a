/*
 * Lists protocol units as customers to choose from. Refresh builds a query from the search text,
 * fixed status filters and a hotel code, fetches one page through CommonConnect, and turns each
 * unit into a CheckInCustomer in CustomerObc. The search command reruns Refresh on page 1 with 20
 * rows, reusing the _islink flag that an earlier Refresh may have cleared. Confirm and cancel
 * reach the view only through the MvvmLight messenger; confirm first publishes the selected
 * customer under a token.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.Shared.UserCommon;
using MELREVIO.CommonWindows.View;
using MELREVIO.Shared.BaseModel;

namespace MELREVIO.CommonWindows.ViewModel
{
    public class SelectDWVm : BaseViewModel
    {
        #region 字段
        private GuestState _guestState;

        private RelayCommand _SearchCommand;
        private RelayCommand _ConfirmCommand;

        private RelayCommand _CancleCommand;

        private ObservableCollection<CheckInCustomer> _customerObc;
        /// <summary>
        /// Starts true and is set to false only inside Refresh, never back, so once a non-linked
        /// search has used the stock user's hotel code, every later search does the same.
        /// </summary>
        public bool _islink = true;

        private CheckInCustomer _selectCustomer;

        private string _searchText;

        private DataPage<SelectProtocolUnitModel> _page;

        #endregion

        #region 构造函数

        public SelectDWVm(GuestState guestState,bool islink)
        {
            _guestState = guestState;
            // Loads the first page of 20 rows at once; the islink argument is not kept except
            // through the branch in Refresh that clears _islink.
            Refresh(1, 20,islink);
        }

        #endregion

        #region 方法

        public void Refresh(int pageindex, int pagesize, bool islink)
        {
            // The bound collection is emptied and refilled in place rather than replaced, so the
            // view keeps the same instance.
            CustomerObc.Clear();
            var parms = new SelectProtocolUnitModel
            {
                Name = SearchText,
                IsDisable = 0

            };
            // The branch below sets HotelCode on both paths, so that branch decides the value that
            // reaches the query: the stock user's code or null.
            if (!string.IsNullOrEmpty(_guestState.HotelCode))
            {
                parms.HotelCode = _guestState.HotelCode;
            }
            // Example: islink false and a stock user with hotel code H1 give HotelCode H1 and
            // _islink false; islink true, or an empty stock hotel code, gives HotelCode null.
            if (!islink && !string.IsNullOrEmpty(StockUsers.GetStockUser().HotelCode))
            {
                parms.HotelCode = StockUsers.GetStockUser().HotelCode;
                _islink = false;
            }
            else
            {
                parms.HotelCode = null;
            }
            // Contract end and auditing are fixed criteria sent with every search, alongside
            // IsDisable 0 and the search text as the name.
            parms.ContractEnd = DateTime.Now;
            parms.IsAuditing = 1;

            Page = CommonConnect.SearchBaseProtocolUnit(parms, new ALMERO.SvcModel.PageSplit.PageUtil(pageindex)
            {
                Pagesize = pagesize
            });

            foreach (var v in Page.List.ToList())
            {
                CheckInCustomer zht = new CheckInCustomer();
                // Each unit becomes a customer of type "2"; the archive number fills both
                // CustomerCode and ArchivesNo.
                zht.CustomerType = "2";
                zht.CustomerCode = v.ArchivesNo;
                zht.CustormerName = v.Name;
                zht.LinkMan = v.Linkman;
                zht.Mobile = v.Mobile;
                // Contact and mobile are joined with a slash, e.g. A and 123 give A/123; a null
                // part becomes empty text, leaving the slash.
                zht.CustormerOther = v.Linkman + "/" + v.Mobile;
                zht.HotelName = v.SourceName;

                zht.ContractNo = v.ContractNo;
                zht.AttachAmount = v.AttachAmount;
                zht.ArchivesNo = v.ArchivesNo;

                CustomerObc.Add(zht);
            }
        }

        #endregion

        #region 命令
        /// <summary>
        /// 搜索客户
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return _SearchCommand ??
                       (_SearchCommand =
                        new RelayCommand(param =>
                                         {
                                             SearchCom();
                                         }));
            }
        }

        private void SearchCom()
        {
            // Searching always returns to page 1 with 20 rows and passes the stored _islink, not
            // the constructor's argument.
            Refresh(1, 20, _islink);
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return _ConfirmCommand ??
                       (_ConfirmCommand =
                        new RelayCommand(param =>
                                         {
                                             ConfirmCom();
                                         }));
            }
        }

        private void ConfirmCom()
        {

            // SelectCustomer never returns null, so confirming without a selection publishes an
            // empty CheckInCustomer to recipients registered for object with the SelectedCustomer
            // token.
            Messenger.Default.Send<object>(SelectCustomer, "SelectedCustomer");
            // Sent after the selection, and only to recipients of type SelectCustomer, so
            // listeners already hold the customer when the close request arrives.
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }

        public ICommand CancleCommand
        {
            get
            {
                return _CancleCommand ??
                       (_CancleCommand =
                        new RelayCommand(param =>
                                         {
                                             CancleCom();
                                         }));
            }
        }

        private void CancleCom()
        {
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }
        #endregion


        #region 属性

        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get
            {
                return _customerObc ?? (_customerObc = new ObservableCollection<CheckInCustomer>());
            }
            set
            {
                _customerObc = value;
                RaisePropertyChanged("CustomerObc");
            }
        }

        public CheckInCustomer SelectCustomer
        {
            get
            {
                return _selectCustomer ?? (_selectCustomer = new CheckInCustomer());
            }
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

        public DataPage<SelectProtocolUnitModel> Page
        {
            // Lazily created, so reading Page before any search succeeds gives an empty page
            // instead of null.
            get { return _page ?? (_page = new DataPage<SelectProtocolUnitModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion
    }
}
