using System;
using System.Collections.ObjectModel;
using Common.Command;
using Common.CommonView;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Windows.Input;

namespace Common.CommonViewModel
{
    /// <summary>
    /// Pages through hotels whose name matches SearchText and exposes the chosen one in
    /// SelectHotel. Every search or page change goes through Refresh, which reuses one filter
    /// object and replaces HotelObc with the service's page. On confirm, SelectHotel keeps its
    /// value; on cancel, it is reset to an empty hotel. In both cases a close message goes to the
    /// SelectHotel view.
    /// </summary>
    public class SelectHotelVm : BaseViewModel, INotifyPropertyChanged
    {
        private RelayCommand _SearchCommand;
        private RelayCommand _ConfirmCommand;
        private RelayCommand _CancleCommand;
        private ObservableCollection<THHotel> _hotelObc;
        private THHotel _selectHotel;
        private string _searchText;
        private PageUtil _Page;
        /// <summary>
        /// The filter object is created once and passed to every Refresh, so each search overwrites
        /// its Name.
        /// </summary>
        private THHotel THotel = new THHotel();
        public SelectHotelVm()
        {
            // Loads the first page as soon as the view model is created.
            this.SearchCom();
        }

        public void Refresh(THHotel THotel, PageUtil _PageUtil)
        {
            // The parameter shadows the field, but every call passes the field, so this updates
            // the shared filter.
            THotel.Name = SearchText;
            // Clears the old collection before the new page replaces it, so anything still holding
            // the old instance sees it empty.
            HotelObc.Clear();
            // Passed by ref, so whatever the service writes into the paging object is what Page
            // exposes afterwards.
            HotelObc = ServiceConnect.HotelConnect.SearchHHotelPage(THotel, ref _PageUtil);
            Page = _PageUtil;
        }

        public ICommand SearchCommand
        {
            get { return _SearchCommand ?? (_SearchCommand = new RelayCommand(param => this.SearchCom())); }
        }

        private void SearchCom()
        {
            this.Refresh(THotel, new PageUtil { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });
        }

        public ICommand ConfirmCommand
        {
            get { return _ConfirmCommand ?? (_ConfirmCommand = new RelayCommand(param => this.ConfirmCom())); }
        }

        private void ConfirmCom()
        {
            Messenger.Default.Send<string, SelectHotel>("CloseSelectHotel");
        }

        public ICommand CancleCommand
        {
            get { return _CancleCommand ?? (_CancleCommand = new RelayCommand(param => this.CancleCom())); }
        }

        /// <summary>
        /// Replaces the selection with an empty hotel so a caller reading SelectHotel after closing
        /// finds no real choice.
        /// </summary>
        private void CancleCom()
        {
            SelectHotel = new THHotel();
            Messenger.Default.Send<string, SelectHotel>("CloseSelectHotel");
        }

        public DelegateCommand<Object> PageChangedCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return new DelegateCommand<Object>(
                    this.ExecPageChanged,
                    this.CanExecPageChanged);
            }
        }

        private void ExecPageChanged(object o)
        {
            // The parameter must be a boxed int; any other type throws InvalidCastException.
            int pageIndex = (int)o;
            this.Refresh(THotel, new PageUtil { PageIndex = pageIndex, Pagesize = Constants.Pagesize });
        }

        private bool CanExecPageChanged(object o)
        {
            return true;
        }
        public ObservableCollection<THHotel> HotelObc
        {
            get { return _hotelObc ?? (_hotelObc = new ObservableCollection<THHotel>()); }
            set
            {
                _hotelObc = value;
                RaisePropertyChanged("HotelObc");
            }
        }

        public THHotel SelectHotel
        {
            // Never returns null; with nothing chosen, it lazily supplies an empty hotel.
            get { return _selectHotel ?? (_selectHotel = new THHotel()); }
            set
            {
                _selectHotel = value;
                RaisePropertyChanged("SelectHotel");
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

        public PageUtil Page
        {
            get { return _Page; }
            set
            {
                _Page = value;
                RaisePropertyChanged("Page");
            }
        }
    }
}
