/*
 * Drives the transfer list screen. It loads the warehouse list once, searches transfer records
 * with optional code and date filters, and opens the AllotDetail dialog to create a new transfer.
 * It also loads the lines of a chosen record into a detail panel that is shown while LookDetail is
 * true. The warehouse list from startup is passed to every record search. Setting SearchText,
 * closing the add dialog and running SearchCommand all rerun the same search.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using Microsoft.Practices.Prism.Commands;
using Common.Event;
using Common.ViewModelBase;
using Model;
using Common;
using Common.Command;
using GalaSoft.MvvmLight.Messaging;
using DepotManagement.ChildWindow;

namespace DepotManagement.ViewModels
{
    public class AllotViewModel:BaseViewModel
    {
        /// <summary>
        /// The same query object serves every filtered search; all three filter fields are
        /// rewritten on each search, so no earlier filter carries over.
        /// </summary>
        private TWStoreAllot _twStoreAllot = new TWStoreAllot();
        private ObservableCollection<TWWarehouse> _twWarehousesList = new ObservableCollection<TWWarehouse>(); 
        private ObservableCollection<AllotSerialNo> _allotSerialNoList;
        private string _searchText;
        private DateTime? _beginDateTime;
        private DateTime? _endDateTime;
        #region 构造

        public AllotViewModel()
        {
            Refresh();
        }
        /// <summary>
        /// Warehouses load first because the initial unfiltered search passes that list to the
        /// service.
        /// </summary>
        public void Refresh()
        {
            GetWareHousesList();
            GetSearchWGoodsIn();          
        }

        private void GetSearchWGoodsIn()
        {
            var wStoreAllotQuery = new TWStoreAllot();          
            AllotSerialNoList = ServiceConnect.WareHouseConnect.SearchWStoreAllot(wStoreAllotQuery,_twWarehousesList);
        }

        private void GetWareHousesList()
        {
            var query = new TWWarehouse();
            _twWarehousesList = ServiceConnect.WareHouseConnect.SearchWWarehouse(query, "0");
        }


        #endregion

        /// <summary>
        /// Not created lazily; it stays null until the first search result is assigned.
        /// </summary>
        public ObservableCollection<AllotSerialNo> AllotSerialNoList
        {
            get { return _allotSerialNoList; }
            set
            {
                _allotSerialNoList = value;
                RaisePropertyChanged("AllotSerialNoList");
            }
        }

        #region 条件搜索

        /// <summary>
        /// Every assignment reruns the search at once, so the code filter applies without the
        /// search command.
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
                 ExcuteSearchCommand();
            }
        }

        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set
            {
                _beginDateTime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }

        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set
            {
                _endDateTime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }

        #endregion
        #region 新增

        private RelayCommand _addAllotCommand;
      
        private ICommand _searchCommand;
        public RelayCommand AddAllotCommand
        {
            get
            {
                return _addAllotCommand ?? (_addAllotCommand =
                                            new RelayCommand(param => AddAllot(), param => CanAddAllot));
            }
        }

        public bool CanAddAllot
        {
            get { return true; }
        }
        /// <summary>
        /// Shows the detail dialog modally, owned by the main window. ShowDialog blocks until the
        /// dialog closes, and the search then reruns so a newly saved transfer appears.
        /// </summary>
        private void AddAllot()
        {
            var allotDetail = new AllotDetail();
            allotDetail.Owner = Application.Current.MainWindow;
            allotDetail.ShowDialog();
            ExcuteSearchCommand();
        }
        #endregion

        #region 查询

        public ICommand SearchCommand
        {
            get
            {
                return _searchCommand ??
                       (_searchCommand =
                        new RelayCommand(param => ExcuteSearchCommand(), param => IsSearchCommand));
            }
        }

        public bool IsSearchCommand
        {
            get { return true; }
        }

        private void ExcuteSearchCommand()
        {
            DateTime? beginDt = null;
            // Dates are cut to midnight, and the end bound moves one day later so the whole end
            // day is included: an end value at 15:30 on some day becomes 00:00 of the next day. An
            // unset date leaves its bound null.
            _twStoreAllot.WhereBeginTime = BeginDateTime != null ? BeginDateTime.Value.Date : beginDt;
            _twStoreAllot.WhereEndTime = EndDateTime != null ? EndDateTime.Value.Date.AddDays(1) : beginDt;
            _twStoreAllot.AllotCode = SearchText;
            AllotSerialNoList = ServiceConnect.WareHouseConnect.SearchWStoreAllot(_twStoreAllot,_twWarehousesList);
        }

        #endregion
        #region 查看明细

        private AllotSerialNo _selecAllotSerialNo;
        private ObservableCollection<AllotDetailClient> _twAllotDetailList;
        /// <summary>
        /// 列表选中记录变化处理
        /// </summary>
        public AllotSerialNo SelectAllotSerialNo
        {
            get { return _selecAllotSerialNo; }
            set
            {
                _selecAllotSerialNo = value;
                RaisePropertyChanged("SelectAllotSerialNo");
                // Clearing the selection keeps the lines already loaded; only a non-null row
                // triggers a detail query by its transfer code.
                if(SelectAllotSerialNo != null)
                {
                TWStoreAllot twStoreAllot = new TWStoreAllot {AllotCode = SelectAllotSerialNo.AllotCode};
                    TwAllotDetailList = ServiceConnect.WareHouseConnect.QueryTwStoreAllot(twStoreAllot);
                }               
            }
        }
        public ObservableCollection<AllotDetailClient> TwAllotDetailList
        {
            get { return _twAllotDetailList??(_twAllotDetailList = new ObservableCollection<AllotDetailClient>()); }
            set
            {
                _twAllotDetailList = value;
                RaisePropertyChanged("TwAllotDetailList");
            }
        }
        public ICommand CloseDetail
        {
            get { return new DelegateCommand<object> (ExcuteCloseDetail); }
        }

        /// <summary>
        /// Only hides the detail panel; the loaded lines stay in TwAllotDetailList.
        /// </summary>
        private void ExcuteCloseDetail(object obj)
        {
            LookDetail = false;
        }
        public ICommand EditCommand
        {
            get { return new DelegateCommand<AllotSerialNo>(ExcuteEditCommand); }
        }

        /// <summary>
        /// The lines loaded are those of the passed row, or of SelectAllotSerialNo when no row
        /// is passed; nothing is loaded if neither is set.
        /// </summary>
        private void ExcuteEditCommand(AllotSerialNo obj)
        {
            var row = obj ?? SelectAllotSerialNo;
            if (row == null) return;
            LookDetail = true;
            var twStoreAllot = new TWStoreAllot {AllotCode = row.AllotCode};
            TwAllotDetailList = ServiceConnect.WareHouseConnect.QueryTwStoreAllot(twStoreAllot);
        }

        private bool _lookDetail;
        public bool LookDetail
        {
                get { return _lookDetail; }
                set { 
                    _lookDetail = value;
                    RaisePropertyChanged("LookDetail");
                }       
        }
        #endregion
        #region 通知
        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or invoke it
        /// directly.
        /// </summary>
        public EventHandler<CustomEventArgs> NotfityStoreManagerEvent;
        protected virtual void OnNotfityStoreManagerEvent(CustomEventArgs args)
        {
            // The delegate is copied first, so a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler<CustomEventArgs> handler = NotfityStoreManagerEvent;
            if (handler != null)
                handler(this, args);
        }
        #endregion      
    }
}
