/*
 * Loads one page of records from ServiceConnect.UserConnect.SearchUProtocolUnitPageByguestsource
 * and maps each into a CheckInCustomer with CustomerType "2" in CustomerObc for a selection
 * dialog. The constructor runs the first Refresh at once, so the GuestState it stores must be
 * non-null before any binding reads the list. SearchText and the islink choice shape the query,
 * and SearchCommand reruns it with whatever islink value the last Refresh left in _islink.
 * ConfirmCommand sends SelectCustomer with the "SelectedCustomer" token and then sends a close
 * message to recipients of type SelectCustomer. CancleCommand sends only the close message.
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
using System.Windows.Controls;

namespace Common.CommonViewModel
{
    public class SelectDWVm : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies IsGz and HotelCode to every query and is dereferenced in Refresh, so a null
        /// here fails on the first load.
        /// </summary>
        private GuestState _guestState;
        public SelectDWVm(GuestState guestState, bool islink)
        {
            _guestState = guestState;
            Refresh(Constants.PageIndex, Constants.Pagesize, islink);
        }
        /// <summary>
        /// Starts true because field initializers run before the constructor body. Refresh only
        /// ever sets it to false, so once it flips, every later search keeps taking the user's
        /// hotel code path.
        /// </summary>
        public bool _islink = true;
        public void Refresh(int pageindex, int pagesize, bool islink)
        {
            // Clears the same bound collection instead of replacing it, so the view keeps its
            // ItemsSource and sees the changes as collection events.
            CustomerObc.Clear();
            TUProtocolUnit tuProtocolUnit = new TUProtocolUnit();

            // IsCustomized asks the hotel service each time it is read, and the result decides
            // which of the two query properties receives SearchText.
            if (IsCustomized)
            {
                tuProtocolUnit.UseCustomizedQuery = SearchText;
            }
            else
            {
                tuProtocolUnit.CustomizedQuery = SearchText;
            }
            tuProtocolUnit.IsDisable = 0;
            tuProtocolUnit.CreateTime = System.DateTime.Now;
            if (_guestState.IsGz)
                tuProtocolUnit.AttachAmount = 0;
            if (!string.IsNullOrEmpty(_guestState.HotelCode))
            {
                tuProtocolUnit.HotelCode = _guestState.HotelCode;
            }
            // When not linked and the signed-in user has a hotel code, that code overrides the
            // guest's code set just above. Example: guest code H1, user code H2 and islink false
            // give HotelCode H2 and set _islink to false.
            if (!islink && !string.IsNullOrEmpty(((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode))
            {
                tuProtocolUnit.HotelCode = ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode;
                _islink = false;
            }

            // Falls back to the user's hotel code only when the guest state has none. With guest
            // code H1 the result is H1, whatever islink is.
            tuProtocolUnit.CurrentCode = string.IsNullOrEmpty(_guestState.HotelCode) ? ((MELREVIO.Server.Models.Hotel.THUser)User.GetUser()).HotelCode : _guestState.HotelCode;
            tuProtocolUnit.IsAuditing = 1;

            Page = ServiceConnect.UserConnect.SearchUProtocolUnitPageByguestsource(tuProtocolUnit,
               new PageUtil { PageIndex = pageindex, Pagesize = pagesize }, true);

            // ToList takes a snapshot of Page.List before the loop maps and adds each row.
            foreach (var mitem in Page.List.ToList())
            {
                CheckInCustomer check = new CheckInCustomer();
                check.CustomerType = "2";
                check.CustomerCode = mitem.ArchivesNo;
                check.CustormerName = mitem.Name;

                check.LinkMan = mitem.Linkman;
                check.Mobile = mitem.Mobile;
                // Joins contact and phone with a slash. A null part becomes empty, so a null
                // Linkman and Mobile 555 give "/555".
                check.CustormerOther = mitem.Linkman + "/" + mitem.Mobile;
                check.StandardCode = mitem.Standard;

                check.AttachAmount = mitem.AttachAmount;
                check.HotelName = mitem.HotelName;
                // Convert.ToInt32 turns a null value into 0.
                check.BreakfastNum = Convert.ToInt32(mitem.BreakfastNum);
                check.Photo2Unit = mitem.SignaturePhotoBytes;
                check.Remark = mitem.Remark;
                check.ContractNo = mitem.ContractNo;
                check.SaleManId = mitem.UserId;
                check.TypeCode = mitem.ClassifyCode;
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
        private DataPage<TUProtocolUnit> _page;
        #endregion
        #region

        public ICommand SearchCommand
        {
            // The command is created on first read, and the same instance is returned after that.
            get { return _SearchCommand ?? (_SearchCommand = new RelayCommand((param) => SearchCom())); }
        }
        private void SearchCom()
        {
            Refresh(Constants.PageIndex, Constants.Pagesize, _islink);
        }
        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand((param) => ConfirmCom())); }
        }
        private void ConfirmCom()
        {
            // Sends the collection itself, not a copy, so receivers see the same CheckInCustomer
            // objects the view bound to.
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
        public DataPage<TUProtocolUnit> Page
        {
            get { return _page ?? (_page = new DataPage<TUProtocolUnit>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        public bool IsCustomized
        {
            get
            {
                if (ServiceConnect.HotelConnect.ChkCustomizedConfig("ProtocolUnitCustom"))
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

    }
}
