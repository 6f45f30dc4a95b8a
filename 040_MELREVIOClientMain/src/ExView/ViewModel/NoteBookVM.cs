/*
 * Lists the hotel's notebook entries a page at a time and opens the add and edit dialog. Refush
 * queries the server with the current hotel code and SearchText as the Platform filter, stores the
 * returned DataPage and exposes its List as NoteBookList. The add and edit commands each show
 * AddNoteBook modally over the main window and then reload page one, so changes made in the dialog
 * appear once it closes.
 */
using System;
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.ExView.PhoneHelper;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MELREVIO.Client.Main.ExView.ViewModel
{
    public class NoteBookVM : BaseViewModel
    {
        private string _SearchText;
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                this.RaisePropertyChanged("SearchText");
            }
        }

        private DataPage<TUNoteBook> _page;
        public DataPage<TUNoteBook> Page
        {
            // Lazily creates an empty DataPage so bindings have an object to read before the first
            // query, though the constructor replaces it straight away.
            get { return _page ?? (_page = new DataPage<TUNoteBook>()); }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        private ObservableCollection<TUNoteBook> _NoteBookList;
        public ObservableCollection<TUNoteBook> NoteBookList
        {
            get { return _NoteBookList ?? (_NoteBookList = new ObservableCollection<TUNoteBook>()); }
            set
            {
                _NoteBookList = value;
                this.RaisePropertyChanged("NoteBookList");
            }
        }

        private TUNoteBook _SelectedItem;
        public TUNoteBook SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                _SelectedItem = value;
                this.RaisePropertyChanged("SelectedItem");
            }
        }

        public NoteBookVM()
        {
            Refush();
        }

        /// <summary>
        /// Also called from the constructor, so the first page loads as soon as the view model
        /// exists, before any search text is entered.
        /// </summary>
        public void Refush(int _pageIndex = 1)
        {
            if (!string.IsNullOrEmpty(SearchText))
            {
                // Single quotes are removed and written back through the property, so the search
                // box also shows the cleaned text. For example, a'b is sent and displayed as ab.
                SearchText = SearchText.Replace("'", "");
            }
            // The filter object carries the hotel code and the search text in its Platform field;
            // a null or empty SearchText is passed as it is. Page size comes from
            // Constants.Pagesize and the page number from the argument, which defaults to 1.
            Page = UserConnect.SelectClockRecord(
               new TUNoteBook() { HotelCode = User.GetHotel().HotelCode, Platform = SearchText },
                new PageUtil()
                {
                    Pagesize = Constants.Pagesize,
                    PageIndex = _pageIndex
                }
                );

            NoteBookList = Page.List;
        }

        #region 按钮
        public DelegateCommand SearchComm
        {
            get
            {
                return new DelegateCommand(ExecSearchCommand, CanExecSearchCommand);
            }
        }

        private void ExecSearchCommand()
        {
            this.Refush(1);
        }

        private bool CanExecSearchCommand()
        {
            return true;
        }

        public DelegateCommand EditComm
        {
            get
            {
                return new DelegateCommand(ExecEditCommand, CanExecEditCommand);
            }
        }

        private void ExecEditCommand()
        {
            // Passes the current SelectedItem to the dialog's edit constructor. ShowDialog blocks
            // until the window closes, so the reload below runs only afterwards and returns to
            // page one.
            var addNoteBook = new AddNoteBook(SelectedItem);
            addNoteBook.Owner = System.Windows.Application.Current.MainWindow;
            addNoteBook.ShowDialog();
            this.Refush(1);
        }

        private bool CanExecEditCommand()
        {
            return true;
        }


        public DelegateCommand AddNoteComm
        {
            get
            {
                return new DelegateCommand(ExecAddCommand, CanExecAddCommand);
            }
        }

        private void ExecAddCommand()
        {
            // Same flow as edit but with a blank entry; the list is reloaded at page one after the
            // dialog closes.
            var addNoteBook = new AddNoteBook();
            addNoteBook.Owner = System.Windows.Application.Current.MainWindow;
            addNoteBook.ShowDialog();
            this.Refush(1);
        }

        private bool CanExecAddCommand()
        {
            return true;
        }
        #endregion
    }
}
