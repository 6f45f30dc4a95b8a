/*
 * Backs a guest picker that pages through guest records while leaving out the guests already
 * chosen. The constructor turns the chosen guests' archive numbers into the NotInCode filter once,
 * then loads the first page. Each SearchGuestInfo call reuses that filter, passes the current
 * SearchText as Spell, and replaces Page and GuestList with the server's page.
 */
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Model.UserModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Common;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using Model.Common;

namespace GuestInformation.ViewModel
{
    public class SelectGuestVM : BaseViewModel
    {
        private List<TUGuest> selectedList;
        /// <summary>
        /// Query parameters kept for the life of the view model: NotInCode is fixed at
        /// construction, and Spell is overwritten on each search.
        /// </summary>
        private Hashtable paramList;

        public SelectGuestVM(List<TUGuest> list)
        {
            selectedList = list;
            paramList = new Hashtable();

            // Builds a quoted, comma-separated list with single quotes doubled and null archive
            // numbers treated as empty. For example, A1 and O'B give 'A1','O''B', and an empty
            // selection gives an empty string.
            string usedCode = "";
            foreach (TUGuest g in selectedList)
            {
                usedCode += "'" + (g.ArchivesNo ?? "").Replace("'", "''") + "',";
            }
            paramList.Add("NotInCode", usedCode.TrimEnd(','));
            paramList.Add("Spell", "");


            // Starts at the default page index and page size from Constants.
            SearchGuestInfo(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 根据条件检索
        /// </summary>
        public void SearchGuestInfo(int pageindex, int pagesize)
        {
            // The old rows are cleared before the request and GuestList is then replaced by the
            // page's list, so the view shows only the newest page.
            GuestList.Clear();
            paramList["Spell"] = SearchText;
            Page = ServiceConnect.UserConnect.SearchUGuestPageNew(paramList, new PageUtil(1)
            {
                PageIndex = pageindex,
                Pagesize = pagesize
            });
            GuestList = Page.List;
        }

        #region 绑值
        private string _searchText;
        public string SearchText
        {
            get
            {
                return _searchText;
            }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
            }
        }

        private ObservableCollection<TUGuest> _guestList;
        public ObservableCollection<TUGuest> GuestList
        {
            get
            {
                if (_guestList == null)
                {
                    _guestList = new ObservableCollection<TUGuest>();
                }
                return _guestList;
            }
            set
            {
                _guestList = value;
                RaisePropertyChanged("GuestList");
            }
        }

        private TUGuest _select_guest;
        public TUGuest SelectGuest
        {
            get
            {
                return _select_guest;
            }
            set
            {
                _select_guest = value;
                RaisePropertyChanged("SelectGuest");
            }
        }

        private DataPage<TUGuest> _page;
        public DataPage<TUGuest> Page
        {
            get { return _page; }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        #endregion
    }
}
