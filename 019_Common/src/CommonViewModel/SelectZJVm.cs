/*
 * Lists records from ServiceConnect.UserConnect.SearchUMediPage to choose from, mapping each into
 * a CheckInCustomer with CustomerType "3" in CustomerObc. The constructor loads the first page at
 * once, so the GuestState it gets must be non-null. Each row's MediType is looked up by TypeCode
 * in _MediTypeList. That list fetches the MEDI type list on its first read and reuses it for the
 * life of the view model. SearchCommand reruns Refresh with the constant page settings.
 * ConfirmCommand sends SelectCustomer with the "SelectedCustomer" token and then closes.
 * CancleCommand only closes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Common.Command;
using Common.CommonView;
using Common.Event;
using Common.Utils;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Common.CommonViewModel
{
    public class SelectZJVm : BaseViewModel, INotifyPropertyChanged
    {
        private GuestState _guestState;
        public SelectZJVm(GuestState guestState)
        {
            _guestState = guestState;

            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        public void Refresh(int pageindex, int pagesize)
        {
            // Reuses the bound collection: rows are removed and then added one by one, so the view
            // sees each change.
            CustomerObc.Clear();
            TUMedi tuMedi = new TUMedi();
            // SearchText filters by name and is null on the first load from the constructor.
            tuMedi.MediName = SearchText;
            tuMedi.IsDisable = 0;
            tuMedi.ContractEnd = System.DateTime.Now;
            // When IsGz is true, AttachAmount 0 is added to the filter; otherwise that field is
            // not set here.
            if (_guestState.IsGz)
                tuMedi.AttachAmount = 0;
            // An empty guest hotel code leaves HotelCode unset. Unlike the DW selection, there is
            // no fallback to the signed-in user's hotel.
            if (!string.IsNullOrEmpty(_guestState.HotelCode))
            {
                tuMedi.HotelCode = _guestState.HotelCode;
            }
            Page = ServiceConnect.UserConnect.SearchUMediPage(tuMedi, new PageUtil { PageIndex = pageindex, Pagesize = pagesize });
            foreach (TUMedi mitem in Page.List)
            {
                CheckInCustomer check = new CheckInCustomer();
                // MediType is left null if an agent's TypeCode has no entry in the MEDI type list.
                check.MediType = _MediTypeList.FirstOrDefault(md => md.Code == mitem.TypeCode)?.Name;
                check.CustomerType = "3";
                check.CustomerCode = mitem.MediCode;
                check.CustormerName = mitem.MediName;
                // The name is copied into both CustormerName and CustormerOther, so both columns
                // show the same text.
                check.CustormerOther = mitem.MediName;
                check.StandardCode = mitem.Standard;
                check.AttachAmount = mitem.AttachAmount;
                check.LinkMan = mitem.LinkMan;
                check.Mobile = mitem.Mobile;
                // Convert.ToInt32 turns a null value into 0.
                check.BreakfastNum = Convert.ToInt32(mitem.BreakfastNum);
                check.SaleManId = mitem.UserId;
                check.TypeCode = mitem.TypeCode;
                CustomerObc.Add(check);
            }

        }
        #region

        private RelayCommand _SearchCommand;
        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;

        private ObservableCollection<CheckInCustomer> _customerObc;
        private ObservableCollection<CheckInCustomer> _selectCustomer;
        private string _searchText;
        private DataPage<TUMedi> _page;
        #endregion
        #region

        public ICommand SearchCommand
        {
            get { return _SearchCommand ?? (_SearchCommand = new RelayCommand((param) => SearchCom())); }
        }
        private void SearchCom()
        {
            // Always restarts from the constant page index and size rather than the page currently
            // shown.
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand((param) => ConfirmCom())); }
        }
        private void ConfirmCom()
        {
            // Sends the bound SelectCustomer collection itself, then tells recipients of type
            // SelectCustomer to close.
            Messenger.Default.Send((object)SelectCustomer, "SelectedCustomer");
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");

        }
        public ICommand CancleCommand
        {
            get { return _CancleCommand ?? (_CancleCommand = new RelayCommand((param) => CancleCom())); }
        }
        private void CancleCom()
        {
            Messenger.Default.Send<string, SelectCustomer>("CloseSelectCustomer");
        }
        #endregion
        #region

        public ObservableCollection<CheckInCustomer> CustomerObc
        {
            get { return _customerObc ?? (_customerObc = new ObservableCollection<CheckInCustomer>()); }
            set { _customerObc = value; RaisePropertyChanged("CustomerObc"); }
        }
        public ObservableCollection<CheckInCustomer> SelectCustomer
        {
            get { return _selectCustomer ?? (_selectCustomer = new ObservableCollection<CheckInCustomer>()); }
            set { _selectCustomer = value; RaisePropertyChanged("SelectCustomer"); }
        }
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; RaisePropertyChanged("SearchText"); }
        }
        public DataPage<TUMedi> Page
        {
            get { return _page ?? (_page = new DataPage<TUMedi>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        /// <summary>
        /// The first read fetches the MEDI types from the service and caches them. Later reads
        /// return the cached list until the setter replaces it, and the Refresh loop reads it once
        /// per row.
        /// </summary>
        public List<TUUnitMediType> _MediTypeList
        {
            get
            {
                if (_meditypelist == null)
                {
                    _meditypelist = new List<TUUnitMediType>();
                    _meditypelist = ServiceConnect.UserConnect.SearchUUnitMediType(new TUUnitMediType { Type = "MEDI" });
                }
                return _meditypelist;
            }
            set
            {
                _meditypelist = value;
                // Raises the change under the property's own name, _MediTypeList.
                RaisePropertyChanged("_MediTypeList");
            }
        }
        private List<TUUnitMediType> _meditypelist;
        #endregion
    }
}
