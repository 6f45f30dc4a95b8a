/*
 * Loads one page of guest rows, each a Hashtable, filtered by stay state and optionally by order
 * number, and exposes them for binding together with a selection and a save flag. The constructor
 * runs the first search straight away, and later searches call SearchGuestInfo again. CanSave is
 * cleared on every search and whenever an empty list is assigned. Only assigning a selection sets
 * it again.
 */
using Common;
using Common.Command;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GuestInformation.ViewModel
{
    public class GuestInfoVM : Common.ViewModelBase.BaseViewModel
    {
        private string _type;
        private PageUtil _pageUtil;

        public GuestInfoVM(string type,PageUtil pageutil)
        {
            _type = type;
            _pageUtil = pageutil;
            SearchGuestInfo(type,pageutil);
        }

        public void SearchGuestInfo(string type,PageUtil pageUtil)
        {
            GuestList.Clear();
            Hashtable ht = new Hashtable();
            // Only an exact match on this literal type string sends InState "3". Any other type,
            // including null, sends "4".
            if (type == "在住客人")
            {
                ht.Add("InState", "3");
            }
            else
            {
                ht.Add("InState", "4");
            }
            // With a null or empty SearchText no OrderNo key is added, so the query is not
            // narrowed by order.
            if (!string.IsNullOrEmpty(SearchText))
            {
                ht.Add("OrderNo", SearchText);
            }
            CanSave = false;
            DataPage<Hashtable> thiPage = ServiceConnect.UserConnect.SearchInAndOutUGuestPage(ht, pageUtil);
            // Only the paging info is copied into the existing Page object, so Page keeps its
            // instance and this class raises no "Page" change notification here.
            Page.PageUtil = thiPage.PageUtil;
            GuestList = thiPage.List;
        }

        private string _searchText;
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        private ObservableCollection<Hashtable> _guestList;
        public ObservableCollection<Hashtable> GuestList
        {
            get
            {
                return _guestList ?? (_guestList = new ObservableCollection<Hashtable>());
            }
            set
            {
                _guestList = value;
                RaisePropertyChanged("GuestList");
                // Assigning a list with no rows clears CanSave, so an earlier selection cannot
                // keep saving enabled after a search returns nothing.
                if (_guestList.Count == 0)
                {
                    CanSave = false;
                }
            }
        }

        private Hashtable _select_guest;
        public Hashtable SelectGuest
        {
            get
            {
                return _select_guest ?? (_select_guest = new Hashtable());
            }
            set
            {
                _select_guest = value;
                RaisePropertyChanged("SelectGuest");
                // Because the getter substitutes an empty Hashtable, CanSave follows only what was
                // last assigned: null clears it and any table sets it.
                CanSave = _select_guest != null;
            }
        }

        private DataPage<Hashtable> _page;

        public DataPage<Hashtable> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<Hashtable>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        private bool _cansave;
        public bool CanSave
        {
            get
            {
                return _cansave;
            }
            set
            {
                _cansave = value;
                RaisePropertyChanged("CanSave");
            }
        }
    }
}
