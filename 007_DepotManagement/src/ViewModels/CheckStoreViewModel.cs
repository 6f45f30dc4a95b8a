/*
 * Backs the list of stock-check outbound documents. It loads warehouses with an extra
 * all-warehouses entry and lists documents from the warehouse service, filtered by warehouse,
 * document number text and a date range. It also shows the detail rows of the selected document
 * and prints a document on request. The filter object twGoodsOut is shared: the warehouse setter
 * and the search method each write their part into it and query again, so each query uses the
 * latest value of every filter. Both add commands open modal windows and search again once they
 * close.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using PrintDocument.DocumentRenderer;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Model;
using PrintDocument;
using MELREVIO.Server.NewModel.Hotel.PrintModel;

namespace DepotManagement.ViewModels
{
    public class CheckStoreViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// GetWarehouse selects again the warehouse whose code this holds.
        /// </summary>
        TWGoodsStore twGoodsStore = new TWGoodsStore();
        private TWWarehouse _selectTwWarehous;
        private ObservableCollection<TWWarehouse> _twWarehouses;
        /// <summary>
        /// Filter object shared by every list query; it keeps the warehouse, date and number
        /// filters between searches.
        /// </summary>
        private TWGoodsOut twGoodsOut = new TWGoodsOut();
        private string _searchText;
        private ICommand _searchCommand;
        private RelayCommand _addCommand;
        private ObservableCollection<CheckOutClient> _checkOutList;
        private CheckOutClient _selectCheckOutSerialNo;
        private ObservableCollection<CheckStoreDetailClient> _checkStoreDetailList;
        private DateTime? _beginDateTime;
        private DateTime? _endDateTime;
        #endregion
      

        public CheckStoreViewModel()
        {
            Refresh();
        }
        /// <summary>
        /// Selecting the warehouse already queries the list filtered by it. GetSearchWGoodsOut then
        /// replaces that result with a query over an empty filter, so after Refresh the list is
        /// unfiltered.
        /// </summary>
        public void Refresh()
        {
            GetWarehouse();
            GetSearchWGoodsOut();
        }
        private void GetSearchWGoodsOut()
        {
            CheckOutList = ServiceConnect.WareHouseConnect.SearchWGoodsOut(new TWGoodsOut());
        }
        private void GetWarehouse()
        {
            TWWarehouse twWarehouse = new TWWarehouse();
            try
            {

                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(twWarehouse, "1");
                // The inserted entry has no WarehouseCode, so selecting it queries with no
                // warehouse filter.
                TwWarehouses.Insert(0, new TWWarehouse { WarehouseTitle = "所有仓库" });
                if (!string.IsNullOrEmpty(twGoodsStore.WarehouseCode) && TwWarehouses.Any(a => a.WarehouseCode == twGoodsStore.WarehouseCode))
                {
                    // The remembered warehouse is selected again. A code that matches no loaded
                    // warehouse selects the "所有仓库" entry below instead.
                    SelectTwWarehouse = TwWarehouses.First(a => a.WarehouseCode == twGoodsStore.WarehouseCode);
                }
                else
                {
                    SelectTwWarehouse = TwWarehouses[0];
                }

            }
            catch (Exception)
            {

                throw;
            }
        }
        public TWWarehouse SelectTwWarehouse
        {
            get
            {
                if (_selectTwWarehous == null)
                {
                    _selectTwWarehous = new TWWarehouse();
                }
                return _selectTwWarehous;
            }
            set
            {
                _selectTwWarehous = value;
                RaisePropertyChanged("SelectTwWarehouse");
                // A null selection only raises the change; it neither touches the filter nor
                // queries.
                if (_selectTwWarehous != null)
                {
                    // Changing the warehouse queries at once, keeping the date and number filters
                    // last written by a search.
                    twGoodsOut.OutWarehouseCode = _selectTwWarehous.WarehouseCode;
                    CheckOutList = ServiceConnect.WareHouseConnect.SearchWGoodsOut(twGoodsOut);
                }
            }
        }
        public ObservableCollection<TWWarehouse> TwWarehouses
        {
            get
            {
                if (_twWarehouses == null)
                {
                    _twWarehouses = new ObservableCollection<TWWarehouse>();
                }
                return _twWarehouses;
            }
            set
            {
                _twWarehouses = value;
                RaisePropertyChanged("TwWarehouses");
            }
        }
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                RaisePropertyChanged("SearchText");
                // Every edit of the text searches at once, which is also when the current dates
                // get applied, since their setters do not query.
                ExcuteSearchCommand();
            }
        }
        /// <summary>
        /// 新增盘点出库 点击命令
        /// </summary>
        public DelegateCommand AddCheckOutGoodsCommand
        {
            get
            {
                return new DelegateCommand(ExecAddCheckOutGoods, CanExecAddCheckOutGoods);
            }
        }
        /// <summary>
        /// 执行 新增盘点出库 
        /// </summary>
        private void ExecAddCheckOutGoods()
        {
            CheckOutStock newSellGoodsListOut = new CheckOutStock();
            // ShowDialog blocks until the window closes, so the search after it finds a document
            // saved there.
            newSellGoodsListOut.Owner = Application.Current.MainWindow;
            newSellGoodsListOut.ShowDialog();
            ExcuteSearchCommand();
        }
        /// <summary>
        /// 允许使用命令
        /// </summary>
        /// <returns></returns>
        private bool CanExecAddCheckOutGoods()
        {
            return true;
        }
        /// <summary>
        /// 打印盘点出库单
        /// </summary>
        public ICommand PrintCommand
        {
            get
            {
                return new DelegateCommand<CheckOutClient>(ExcutePrintCommand);
            }
        }
        private void ExcutePrintCommand(CheckOutClient obj)
        {
            // Print data is fetched by the document's number and the logged-in user's hotel code.
            var printModel = ServiceConnect.HotelConnect.GetGoodOutDataSource(obj.OutCode, ((THUser)User.GetUser()).HotelCode);
            CommonPrintNew.Print(printModel, new GoodsInRenderer());
        }
        /// <summary>
        /// 搜索命令
        /// </summary>
        public ICommand SearchCommand
        {
            // Created once and cached; IsSearchCommand is always true.
            get { if (_searchCommand == null) { _searchCommand = new RelayCommand(param => this.ExcuteSearchCommand(), param => this.IsSearchCommand);} return _searchCommand; }
        }
        /// <summary>
        /// 盘点单 命令
        /// </summary>
        public RelayCommand AddCommand
        {
            get
            {
                if (_addCommand == null)
                {
                    _addCommand = new RelayCommand(param => this.AddOver(),
                        param => this.CanAddLossOver);
                }
                return _addCommand;
            }
        }

        public bool CanAddLossOver
        {
            get { return true; }
        }
        private void AddOver()
        {
            CheckStoreDetail newLossOverG = new CheckStoreDetail();
            newLossOverG.Owner = Application.Current.MainWindow;
            // Same pattern as ExecAddCheckOutGoods, but with the CheckStoreDetail window.
            newLossOverG.ShowDialog();
            ExcuteSearchCommand();
        }
        public bool IsSearchCommand
        {
            get { return true; }
        }


        /// <summary>
        /// 查询事件
        /// </summary>
        private void ExcuteSearchCommand()
        {
            // The range becomes whole days: the start is cut to midnight, and the end becomes the
            // midnight after the end day. For example, an end of 15:30 becomes 00:00 of the next
            // day, so that whole day is included. A null date leaves that side open.
            DateTime? mDateTime = null;
            twGoodsOut.WhereBeginTime = BeginDateTime == null ? mDateTime : BeginDateTime.Value.Date;
            twGoodsOut.WhereEndTime = EndDateTime == null
                                                       ? mDateTime
                                                       : EndDateTime.Value.Date.AddDays(1);
            // The typed text goes in as the number filter, next to the warehouse code already
            // stored in twGoodsOut.
            twGoodsOut.OutCode = SearchText;
            CheckOutList = ServiceConnect.WareHouseConnect.SearchWGoodsOut(twGoodsOut);
        }
        /// <summary>
        /// 盘点出库列表
        /// </summary>
        public ObservableCollection<CheckOutClient> CheckOutList
        {
            get { return _checkOutList; }
            set
            {
                _checkOutList = value;
                RaisePropertyChanged("CheckOutList");
            }
        }
        public CheckOutClient SelectCheckOutSerialNo
        {
            get { return _selectCheckOutSerialNo; }
            set
            {
                _selectCheckOutSerialNo = value;
                RaisePropertyChanged("SelectCheckOutSerialNo");
                // Clearing the selection keeps the previous detail rows on screen.
                if (SelectCheckOutSerialNo == null)
                {
                    return;
                }
                // A separate filter object, so loading details leaves the list filter in
                // twGoodsOut untouched.
                TWGoodsOut twGoodsOut = new TWGoodsOut();
                twGoodsOut.OutCode = SelectCheckOutSerialNo.OutCode;
                CheckStoreDetailList = ServiceConnect.WareHouseConnect.QueryWGoodsOut(twGoodsOut);
            }
        }
        /// <summary>
        /// 盘点出库明细列表
        /// </summary>
        public ObservableCollection<CheckStoreDetailClient> CheckStoreDetailList
        {
            get { return _checkStoreDetailList; }
            set
            {
                _checkStoreDetailList = value;
                RaisePropertyChanged("CheckStoreDetailList");
            }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set
            {
                // Setting a date does not search; it takes effect at the next search.
                _beginDateTime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set
            {
                _endDateTime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }
    }
}
