/*
 * Backs the dialog that builds a new stock-check outbound document. It loads warehouses and their
 * goods from the warehouse service and keeps a list of editable detail rows. On save it sends the
 * header and named rows, then prints the document. Every row is hooked to twGoods_PropertyChanged,
 * which turns typing a goods name into a filtered search that opens a popup, and a quantity change
 * into a new total. Picking a result goes through SelectWoods, which fills CuttentGoods. The
 * selected warehouse code is shared state that filters every goods search and is copied into the
 * header.
 */
using System;
using System.Collections.Generic;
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
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Model;
using PrintDocument;
using PrintDocument.DocumentRenderer;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 新增盘点出库 视图模型
    /// </summary>
    public class CheckStoreDeatilVm : BaseViewModel
    {
        #region fields
        /// <summary>
        /// Only its WarehouseCode is used: the SelectTwWarehouse setter writes it, and GetWarehouse
        /// reads it to select the same warehouse again after a reload.
        /// </summary>
        TWGoodsStore twGoodsStore = new TWGoodsStore();
        private CheckStoreDetailClient _currentGoods;
        private bool isSave;
        private ICommand _saveCommand;
        private DateTime _curDateTime = DateTime.Now;
        /// <summary>
        /// One-shot flag: SelectWoods sets it, and the next GoodsName change on any row clears it
        /// and skips the goods search.
        /// </summary>
        private bool isEditOver;
        private ObservableCollection<WGoods> _twGoodsList;
        private ObservableCollection<TWWarehouse> _twWarehouses;
        private TWWarehouse _selectTwWarehous;
        private bool _isOpenPop;
        private ICommand _openCommand;
        private ObservableCollection<CheckStoreDetailClient> _lossOverDetailList;
        /// <summary>
        /// Starts true; SelectWoods clears it once a goods is picked, and deleting the last named
        /// row or OnDispose sets it again.
        /// </summary>
        private bool _comBoxIsEnable = true;
        private CheckOutClient _lossOverClient;
        #endregion

        #region constructor
       


        public CheckStoreDeatilVm()
        {
            Refresh();
        }
        /// <summary>
        /// Warehouses are loaded before goods because GetAllGoods filters by the warehouse that
        /// GetWarehouse selects. Five blank rows are then appended, so each further call adds five
        /// more; hooking each row to twGoods_PropertyChanged is what makes typing in it search.
        /// </summary>
        public void Refresh()
        {
            GetWarehouse();
            GetAllGoods();
            for (int i = 0; i < 5; i++)
            {
                var newGoods = new CheckStoreDetailClient { GoodsName = "" };
                newGoods.PropertyChanged += twGoods_PropertyChanged;
                LossOverDetailList.Add(newGoods);
            }
        }

        /// <summary>
        /// 获取单据号
        /// </summary>
        private void GetSerialNo()
        {
            // Stores a new document number from the service on the header; save fetches another
            // one anyway.
            LossOverClient.OutCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WCKD);
        }

        /// <summary>
        /// 货物信息  全局变量
        /// </summary>
        private void GetAllGoods()
        {
            // The warehouse filter falls back from the selected warehouse to the first loaded one;
            // with neither, the query goes out with no warehouse code.
            TWGoods twGoods = new TWGoods();
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses != null && TwWarehouses.Count > 0)
            {
                twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }
            TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods, "1");
        }

        private void GetWarehouse()
        {
            TWWarehouse twWarehouse = new TWWarehouse();
            try
            {
              
                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(twWarehouse, "1");

                // Selection goes through the SelectTwWarehouse setter, not the field, so the code
                // also reaches twGoodsStore and the header's OutWarehouseCode.
                if (!string.IsNullOrEmpty(twGoodsStore.WarehouseCode) && TwWarehouses.Any(a => a.WarehouseCode == twGoodsStore.WarehouseCode))
                {
                    // A remembered code that no loaded warehouse has falls to the else branch,
                    // which selects nothing when the list is empty, so save asks for a warehouse.
                    SelectTwWarehouse = TwWarehouses.First(a => a.WarehouseCode == twGoodsStore.WarehouseCode);
                }
                else if (TwWarehouses.Count > 0)
                {
                    SelectTwWarehouse = TwWarehouses[0];
                }
                
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// 选择物品
        /// </summary>
        public CheckStoreDetailClient CuttentGoods
        {
            // The row being edited; GetGoodList and SelectWoods read and write it without a null
            // check, so it must be set before they run.
            get { return _currentGoods; }
            set
            {
                _currentGoods = value;
                RaisePropertyChanged("CuttentGoods");
            }
        }
        /// <summary>
        /// 关闭窗口，释放数据
        /// </summary>
        public override void OnDispose()
        {
            // Resets the dialog for its next use: a new header that keeps the current warehouse
            // code, an empty row list and ComBoxIsEnable set again.
            ErrorTip = "";
            LossOverClient = new CheckOutClient { OutWarehouseCode = SelectTwWarehouse.WarehouseCode };
            LossOverDetailList = new ObservableCollection<CheckStoreDetailClient>();
            var lossOverDetail = new CheckStoreDetailClient();
            lossOverDetail.PropertyChanged += twGoods_PropertyChanged;
            ComBoxIsEnable = true;
        }
        /// <summary>
        /// 监控出库明细修改：品名变化时搜索物品，数量变化时计算金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void twGoods_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only detail rows are handled; any other sender is ignored.
            CheckStoreDetailClient lossOverDetails = sender as CheckStoreDetailClient;
            if (lossOverDetails == null)
            {
                return;
            }
            // Any property change on a row whose name is empty, including clearing the name,
            // closes the search popup before the switch runs.
            if (string.IsNullOrEmpty(lossOverDetails.GoodsName))
            {
                IsOpenPop = false;
            }
            switch (e.PropertyName)
            {
                case "GoodsName":
                    // A change caused by SelectWoods: the flag is consumed here, the form becomes
                    // savable and no search runs.
                    if (isEditOver)
                    {
                        isEditOver = false;
                        IsSave = true; 
                        return ;
                    }
                    // Spell carries the typed text as the search key; the warehouse filter uses
                    // the same fallback as GetAllGoods.
                    TWGoods twGoods = new TWGoods(); 
                    twGoods.Spell = lossOverDetails.GoodsName;
                    if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
                    {
                        twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
                    }
                    else if (TwWarehouses.Count > 0)
                    {
                        twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
                    }
                    // The results replace TwGoodsList, which is what the popup opened next shows.
                    TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods, "1");
                    IsOpenPop = true;//搜索框弹窗
                    break;
                case "_num":
                    // Total is quantity times unit price. For example, _num 3 with _in_price 12.5
                    // gives 37.5; a row whose _in_price has no value gets a null total.
                    lossOverDetails.TotalMoney = Convert.ToDecimal(lossOverDetails._num) * lossOverDetails._in_price;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 保存管理
        /// </summary>
        public bool IsSave
        {
            get { return isSave; }
            set
            {
                isSave = value;
                RaisePropertyChanged("IsSave");
            }
        }
        /// <summary>
        /// Checks typed text against the goods of the current warehouse. With no match it blocks
        /// saving and puts the text into ErrorTip. With a match it fills the current row from the
        /// first result only when that row has no price yet, so an already filled row keeps its
        /// goods.
        /// </summary>
        public void GetGoodList(string wGoods)
        {
            TWGoods twGoods = new TWGoods
            {
                Spell = wGoods
            };
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
            {
                twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }

            var _TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods,"1");
            if (_TwGoodsList.Count <= 0)
            {
                IsSave = false;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ISEXISTGOOD });
                ErrorTip = wGoods + Constants.ISEXISTGOOD;
                return;
            }
            if (!CuttentGoods._in_price.HasValue)
            {
                SelectWoods(_TwGoodsList[0]);
            }
            IsSave = true;
            ErrorTip = "";
        }

        public ICommand SaveCommand
        {
            // A new command object is built on each read.
            get { return new DelegateCommand<object>(ExcuteSaveCommand); }
        }
        /// <summary>
        /// Needs a warehouse code and at least one named row. It fetches a document number, sends
        /// the document, and on a true result confirms, prints and asks the window to close. A
        /// false result or an exception leaves the dialog open with the reason in ErrorTip.
        /// </summary>
        private void ExcuteSaveCommand(object obj)
        {
            if (string.IsNullOrEmpty(SelectTwWarehouse.WarehouseCode))
            {
                ErrorTip = "请选择仓库";
                return;
            }
            // Fetched on every save attempt, so a retry after a failure uses a new number; each
            // detail below takes this number rather than the row's own OutCode.
            LossOverClient.OutCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WCKD);
            List<TWGoodsOutDetail> lossOverDetailList1 = new List<TWGoodsOutDetail>();
            foreach (CheckStoreDetailClient lossOverDetail in LossOverDetailList)
            {
                // Rows with an empty name are blank placeholders and are skipped, whatever their
                // quantity.
                if (!string.IsNullOrEmpty(lossOverDetail.GoodsName))
                {
                    TWGoodsOutDetail twGoodsOutDetail = new TWGoodsOutDetail();
                    twGoodsOutDetail.GoodsCode = lossOverDetail.GoodsCode;
                    twGoodsOutDetail.OutNum = lossOverDetail._num;
                    twGoodsOutDetail.OutCode = LossOverClient.OutCode;
                    twGoodsOutDetail.IsChanged = lossOverDetail.IsChanged;
                    twGoodsOutDetail.IsChanged = lossOverDetail.IsChanged;
                    lossOverDetailList1.Add(twGoodsOutDetail);
                }
            }
            if (lossOverDetailList1.Count <= 0)
            {
                ErrorTip = "最少选择一个物品！";
                return;
            }
            TWGoodsOutDetail[] twGoodsInDetails = new TWGoodsOutDetail[lossOverDetailList1.Count];
            lossOverDetailList1.CopyTo(twGoodsInDetails, 0);
            // OutType is always "2" for documents saved here, and the time is CurDateTime, which
            // defaults to the moment this view model was created.
            var twOut = new TWGoodsOut
            {
                HotelCode = LossOverClient.HotelCode,
                Id = LossOverClient.Id,
                OutCode = LossOverClient.OutCode,
                OutType = "2",
                OutTime = CurDateTime,
                Operator = LossOverClient.Operator,
                Remark = LossOverClient.Remark,
                OutWarehouseCode = LossOverClient.OutWarehouseCode,
            };
            try
            {
                // No unit account is passed with this outbound document.
                var sellFlg = ServiceConnect.WareHouseConnect.SaveWGoodsOut(twOut, twGoodsInDetails.ToList(), (TWUnitAccount)null);
                if (sellFlg)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    // Print data is loaded by the document number and the logged-in user's hotel
                    // code, then printed with the same renderer as the list view's print command.
                    var printModel = ServiceConnect.HotelConnect.GetGoodOutDataSource(LossOverClient.OutCode, ((THUser)User.GetUser()).HotelCode);
                    CommonPrintNew.Print(printModel, new GoodsInRenderer());
                    // MVVM Light delivers this string only to recipients registered as type
                    // CheckStoreDetail.
                    Messenger.Default.Send<string, CheckStoreDetail>("CloseCheckStoreDetail");
                }
                else
                {
                    ErrorTip = "保存失败,确定数量和品名不为空";
                }
            }
            catch (Exception exception)
            {
                ErrorTip = exception.Message;
            }

        }
        public ICommand DelCommand
        {
            get
            {
                return new DelegateCommand<CheckStoreDetailClient>(ExcuteDDelCommand);
            }
        }
        /// <summary>
        /// 复制命令
        /// </summary>
        public ICommand CopyCommand
        {
            get { return new DelegateCommand<LossOverDetailClient>(ExcuteCopyCommand); }
        }
        /// <summary>
        /// Appends one blank, hooked row; the row passed in is not read, so nothing is copied from
        /// it.
        /// </summary>
        private void ExcuteCopyCommand(LossOverDetailClient obj)
        {
            var newGoods = new CheckStoreDetailClient { GoodsName = "" };
            newGoods.PropertyChanged += twGoods_PropertyChanged;
            LossOverDetailList.Add(newGoods);
        }
        /// <summary>
        /// Keeps at least one row. With more than one, the row is removed, and ComBoxIsEnable is
        /// set again if no named row remains. With one, that row is swapped for a blank one and
        /// ErrorTip says it was the last. Example: with named row A and blank row B, deleting A
        /// leaves B, and ComBoxIsEnable becomes true.
        /// </summary>
        private void ExcuteDDelCommand(CheckStoreDetailClient obj)
        {
            if (LossOverDetailList.Count > 1)
            {
                LossOverDetailList.Remove(obj);
                if (LossOverDetailList.Count(detailClient => !string.IsNullOrEmpty(detailClient.GoodsName)) <= 0)
                {
                    ComBoxIsEnable = true;
                }
            }
            else
            {
                LossOverDetailList.Remove(obj);
                var newGoods = new CheckStoreDetailClient { GoodsName = "" };
                newGoods.PropertyChanged += twGoods_PropertyChanged;
                LossOverDetailList.Add(newGoods);
                ErrorTip = "!已是最后一行";
            }
           
        }

        /// <summary>
        /// 搜索控件 赋值
        /// </summary>
        /// <param name="wtList"></param>
        public void SelectWoods(object wtList)
        {
            // Takes a popup pick or the first search hit, which must be a TWGoods. The flag is set
            // first so that a GoodsName change raised by the assignment below is skipped by
            // twGoods_PropertyChanged instead of starting a new search.
            isEditOver = true;
            var goods = wtList as TWGoods;
            CuttentGoods.GoodsName = goods.GoodsTitle;
            CuttentGoods.GoodsCode = goods.GoodsCode;
            // MiniPrice becomes the row's unit price and the quantity starts at 1, so if the _num
            // change is raised the total becomes 1 × MiniPrice.
            CuttentGoods._in_price = goods.MiniPrice;
            CuttentGoods.OutCode = LossOverClient.OutCode;
            CuttentGoods._num = 1;
            ComBoxIsEnable = false;
            IsOpenPop = false;
        }
        /// <summary>
        /// 物品
        /// </summary>
        public ObservableCollection<WGoods> TwGoodsList
        {
            get
            {
                // Never returns null: an empty collection is created on first read.
                if (_twGoodsList == null)
                {
                    _twGoodsList = new ObservableCollection<WGoods>();
                }
                return _twGoodsList;
            }
            set
            {
                _twGoodsList = value;
                RaisePropertyChanged("TwGoodsList");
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
        public DateTime CurDateTime
        {
            get { return _curDateTime; }
            set
            {
                _curDateTime = value;
                RaisePropertyChanged("CurDateTime");
            }
        }

        /// <summary>
        /// 仓库
        /// </summary>
        public TWWarehouse SelectTwWarehouse
        {
            get
            {
                // A blank TWWarehouse is returned when nothing is selected, so callers can read
                // WarehouseCode directly; an empty code then counts as no selection.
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
                // The code is mirrored into twGoodsStore for reselection after a reload, and into
                // the header, whose OutWarehouseCode is what save sends.
                twGoodsStore.WarehouseCode = _selectTwWarehous.WarehouseCode;
                LossOverClient.OutWarehouseCode = _selectTwWarehous.WarehouseCode;
            }
        }

        /// <summary>
        /// 搜索物品弹窗
        /// </summary>
        public bool IsOpenPop
        {
            get { return _isOpenPop; }
            set
            {
                _isOpenPop = value;
                RaisePropertyChanged("IsOpenPop");
            }
        }
        /// <summary>
        /// 物品弹窗
        /// </summary>
        public ICommand OpenTipCommand
        {
            get
            {
                if (_openCommand == null)
                {
                    // Created once and cached; IsOpenCommand is always true, so the command can
                    // always run.
                    _openCommand = new RelayCommand(param => this.ExcuteOpenCommand(), param => this.IsOpenCommand);
                }
                return _openCommand;
            }
        }
        /// <summary>
        /// 盘点出库列表
        /// </summary>
        public ObservableCollection<CheckStoreDetailClient> LossOverDetailList
        {
            get
            {
                if (_lossOverDetailList == null)
                {
                    // The first creation of the list also marks the form as not savable.
                    IsSave = false;  
                _lossOverDetailList=new ObservableCollection<CheckStoreDetailClient>();
                }
                return _lossOverDetailList;
            }
            set
            {
                _lossOverDetailList = value;
                RaisePropertyChanged("LossOverDetailList");
            }
        }

        public bool ComBoxIsEnable
        {
            get { return _comBoxIsEnable; }
            set
            {
                _comBoxIsEnable = value;
                RaisePropertyChanged("ComBoxIsEnable");
            }
        }
        /// <summary>
        /// 盘点出库对象
        /// </summary>
        public CheckOutClient LossOverClient
        {
            get
            {
                if (_lossOverClient == null)
                {
                    _lossOverClient = new CheckOutClient();
                }
                return _lossOverClient;
            }
            set
            {
                _lossOverClient = value;
                RaisePropertyChanged("LossOverClient");
            }
        }
       

        public bool IsOpenCommand
        {
            get { return true; }
        }

        private void ExcuteOpenCommand()
        {
            // Reloads the full goods list of the warehouse, dropping any earlier name filter,
            // before the popup opens.
            GetAllGoods();
            IsOpenPop = true;
        }
        #endregion
    }
}
