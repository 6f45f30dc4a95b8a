/*
 * Backs the dialog for entering a stock transfer between two warehouses. It loads the warehouse
 * lists, keeps a grid of transfer lines, searches goods in the source warehouse as names are
 * typed, and sends the header and its named lines to the warehouse service. Every row this class
 * adds to AllotDetailList gets twGoods_PropertyChanged attached, which runs the goods search and
 * recalculates line totals. Picking an item through SelectWoods fills the row held in CuttentGoods
 * and locks the warehouse selector, and deleting the last named row unlocks it. OnDispose leaves
 * the grid empty, so a reused instance needs Refresh again before it has rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.Depot;
using Microsoft.Practices.Prism.Commands;
using Model;

namespace DepotManagement.ViewModels
{
    public class AllotDetailViewModel : BaseViewModel
    {
        private ObservableCollection<AllotDetailClient> _allotDetailList;
        private AllotClient _allotClient;
        private ObservableCollection<TWWarehouse> _twWarehouses; 
        private ObservableCollection<TWWarehouse> _twInWarehouses; 
        private TWWarehouse _selectTwWarehous;
        private TWWarehouse _selectTwInWarehous;
        private bool _isOpenPop;
        private ObservableCollection<WGoods> _twGoodsList; 
        /// <summary>
        /// Query object whose WarehouseCode follows the selected source warehouse; the next field
        /// follows the destination in the same way.
        /// </summary>
        private TWGoodsStore twGoodsStore = new TWGoodsStore();
        private TWGoodsStore twInGoodsStore = new TWGoodsStore();
        private AllotDetailClient _currentGoods;
        private ICommand _saveCommand;
        private ICommand _openCommand;
        private ICommand _okCommand;
        /// <summary>
        /// When true, the next GoodsName change is taken as the end of an edit: the flag is cleared
        /// and the form marked saveable without running a search.
        /// </summary>
        bool isEditOver = false;
        private bool _comBoxIsEnable = true;
        private bool isSave; 
        #region 初始化

        public AllotDetailViewModel()
        {
            Refresh();
        }

        /// <summary>
        /// Loads both warehouse lists, then appends five blank lines, each wired to
        /// twGoods_PropertyChanged. The list is not cleared first, so each call adds five more rows
        /// to those already there.
        /// </summary>
        public void Refresh()
        {
           GetWarehouse();
            for (int i = 0; i <5;i++)
            {
                var detailClient= new AllotDetailClient();
                detailClient.PropertyChanged += twGoods_PropertyChanged;
                AllotDetailList.Add(detailClient);
            }
        }
       
        /// <summary>
        /// Resets the dialog for reuse. The grid becomes an empty collection, the warehouse
        /// selector is unlocked, and IsSave and ErrorTip are cleared; rows come back only through
        /// Refresh or an add command.
        /// </summary>
        public override void OnDispose()
        {
            AllotDetailList = new ObservableCollection<AllotDetailClient>();
            new AllotDetailClient().PropertyChanged += twGoods_PropertyChanged;
            ComBoxIsEnable =true;
            IsSave = false;
            ErrorTip = "";
        }

        #endregion

        #region 加载商品

        public ICommand DelCommand
        {
            get { return new DelegateCommand<AllotDetailClient>(ExcuteDelCommand); }
        }

        public ICommand CopyCommand
        {
            get { return new DelegateCommand<AllotDetailClient>(ExcuteCopyCommand); }
        }

        /// <summary>
        /// The passed row is not read; a blank row with an empty name is appended and wired to the
        /// same change handler as the other rows.
        /// </summary>
        private void ExcuteCopyCommand(AllotDetailClient obj)
        {
            var detailClient = new AllotDetailClient { GoodsName = "" };
            detailClient.PropertyChanged +=twGoods_PropertyChanged;
            AllotDetailList.Add(detailClient);
        }
        #region 删除+复制
        /// <summary>
        /// Keeps at least one row in the grid. With more than one row, the given row is removed,
        /// and the selector is unlocked if no remaining row has a goods name. With one row left, it
        /// is swapped for a fresh blank row and ErrorTip reports that it was the last row; the
        /// selector stays as it was.
        /// </summary>
        private void ExcuteDelCommand(AllotDetailClient obj)
         {
                 if (AllotDetailList.Count > 1)
                 {
                     AllotDetailList.Remove(obj);
                     if (AllotDetailList.Count(goods => !string.IsNullOrEmpty(goods.GoodsName)) <= 0)
                     {
                         ComBoxIsEnable = true;
                     }
                     return;
                 }
                 AllotDetailList.Remove(obj);
                var detailClient = new AllotDetailClient { GoodsName = "" };
                detailClient.PropertyChanged += twGoods_PropertyChanged;
                AllotDetailList.Add(detailClient);

                ErrorTip = "!已是最后一行";
         }

        #endregion
        /// <summary>
        /// Asks the warehouse service for a new transfer number of kind Constants.WDP and stores it
        /// on the header.
        /// </summary>
        private void GetSerialNo()
        {
            AllotClient.AllotCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WDP);
        }
        /// <summary>
        /// Fills the popup with the goods of the source warehouse. When the selection has no code,
        /// the first entry of TwWarehouses is used; after GetWarehouse that entry is the title-only
        /// placeholder, so the list is cleared, a select-warehouse message is shown and the popup
        /// is not opened.
        /// </summary>
        private void GetAllGoods()
        {
            var twGoods = new TWGoods();
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else
            {
                twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }

                if (string.IsNullOrWhiteSpace(twGoods.Warehouse_Code))
                {
                    TwGoodsList.Clear();
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SElECTWWAREHOUSE });
                    return;
                }
                IsOpenPop = true;
           
            TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods,"1");
        }
        #region 增行
        public ICommand AddRowCommand
        {
            get { return new DelegateCommand<object>(ExcuteAddRowCommand); }
        }
        private void ExcuteAddRowCommand(object obj)
        {
            var detailClient = new AllotDetailClient();
            detailClient.PropertyChanged += twGoods_PropertyChanged;
            AllotDetailList.Add(detailClient);             
        }
        #endregion
        /// <summary>
        /// Loads the source list from the service and copies the same warehouse objects into the
        /// destination list. Each list then gets its own title-only placeholder at index 0.
        /// Selecting both placeholders runs the selection setters, so the header's warehouse codes
        /// come from entries that were given no code.
        /// </summary>
        private void GetWarehouse()
        {
            var query=new TWWarehouse(); 
            try
            {
                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(query, "1");
                TwInWarehouses.Clear();
                foreach (TWWarehouse twWarehouse in TwWarehouses)
                {
                    TwInWarehouses.Add(twWarehouse);
                }
                TwWarehouses.Insert(0, new TWWarehouse { WarehouseTitle = "调出仓库" });
                TwInWarehouses.Insert(0, new TWWarehouse { WarehouseTitle = "调入仓库" });
                SelectTwWarehouse = TwWarehouses[0];
                SelectTwInWarehouse = TwInWarehouses[0];
            }
            catch (Exception)
            {

                throw;
            }    
        }

        #endregion
        #region 属性


        /// <summary>
        /// Created on first read, so bindings and the row commands never meet a null collection;
        /// assigning a new collection attaches no change handler to its rows.
        /// </summary>
        public ObservableCollection<AllotDetailClient> AllotDetailList
        {
            get
            {
                return _allotDetailList ?? (_allotDetailList = new ObservableCollection<AllotDetailClient>());
            }
            set
            {
                _allotDetailList = value;
                RaisePropertyChanged("AllotDetailList");
            }
        }

        public AllotClient AllotClient
        {
            // A header created on first read takes the current time as its transfer time.
            get { return _allotClient ?? (_allotClient = new AllotClient { AllotTime = DateTime.Now }); }
            set
            {
                _allotClient = value;
                RaisePropertyChanged("AllotClient");
            }
        }

        public ObservableCollection<TWWarehouse> TwWarehouses
        {
            get { return _twWarehouses ?? (_twWarehouses = new ObservableCollection<TWWarehouse>()); }
            set
            {
                _twWarehouses = value;
                RaisePropertyChanged("TwWarehouses");
            }
        }

        public ObservableCollection<TWWarehouse> TwInWarehouses
        {
            get { return _twInWarehouses??(_twInWarehouses=new ObservableCollection<TWWarehouse>()); }
            set
            {
                _twInWarehouses = value;
                RaisePropertyChanged("TwInWarehouses");
            }
        }
          

        /// <summary>
        /// Copies the new code to the source goods query and to the header's OutWareCode. It then
        /// clears the name on every named row, because those goods were picked from the previous
        /// source; Save skips rows whose name is empty.
        /// </summary>
        public TWWarehouse SelectTwWarehouse
        {
            get { return _selectTwWarehous ?? (_selectTwWarehous = new TWWarehouse()); }
            set
            {
                _selectTwWarehous = value;
                RaisePropertyChanged("SelectTwWarehouse");
                twGoodsStore.WarehouseCode = _selectTwWarehous.WarehouseCode;
                AllotClient.OutWareCode = _selectTwWarehous.WarehouseCode;
                foreach (AllotDetailClient allotDetailClient in AllotDetailList)
                {
                    if (allotDetailClient.GoodsName != null) allotDetailClient.GoodsName = null;
                }
            }
        }

        /// <summary>
        /// Copies the code to the destination goods query and to the header's InWareCode; unlike
        /// the source setter, it leaves the grid rows alone.
        /// </summary>
        public TWWarehouse SelectTwInWarehouse
        {
            get { return _selectTwInWarehous ?? (_selectTwInWarehous = new TWWarehouse()); }
            set
            {
                _selectTwInWarehous = value;
                RaisePropertyChanged("SelectTwInWarehouse");
                twInGoodsStore.WarehouseCode = _selectTwInWarehous.WarehouseCode;
                AllotClient.InWareCode = _selectTwInWarehous.WarehouseCode;
            }
        }

 
        public bool IsOpenPop
        {
            get { return _isOpenPop; }
            set { 
                _isOpenPop = value;
                RaisePropertyChanged("IsOpenPop");
            }
        }

        public ObservableCollection<WGoods> TwGoodsList
        {
            get { return _twGoodsList ?? (_twGoodsList = new ObservableCollection<WGoods>()); }
            set
            {
                _twGoodsList = value;
                RaisePropertyChanged("TwGoodsList");
            }
        }

        /// <summary>
        /// The grid row that SelectWoods writes into and whose price GetGoodList checks; it must be
        /// set before either runs.
        /// </summary>
        public AllotDetailClient CuttentGoods
        {
            get { return _currentGoods; }
            set
            {
                _currentGoods = value;
                RaisePropertyChanged("CuttentGoods");
            }
        }

        /// <summary>
        /// Held false while picked goods are in the grid, so the source warehouse cannot be
        /// switched under them; SelectWoods sets it false, and deleting the last named row or
        /// OnDispose sets it true.
        /// </summary>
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
        /// 编辑状态保存
        /// </summary>
        public bool IsSave
        {
            get{return isSave;}
            set { 
                isSave = value;
                RaisePropertyChanged("IsSave");
            }
        }
        #endregion
        #region 保存相关

        public ICommand SaveCommand
        {
            get
            {
                return new DelegateCommand<object>(ExcuteSaveCommand);
            }
        }
        //保存
        private void ExcuteSaveCommand(object obj)
        {

            // A new transfer number is requested on every attempt, before validation. It is also
            // stamped on each saved line.
            AllotClient.AllotCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WDP);
            // Both selections need a code and must differ; a failed check only sets ErrorTip and
            // sends nothing.
            if (string.IsNullOrEmpty(SelectTwWarehouse.WarehouseCode))
            {
                ErrorTip = "请选择调出仓库";
                return;
            }
            if (string.IsNullOrEmpty(SelectTwInWarehouse.WarehouseCode))
            {
                ErrorTip = "请选择调入仓库";
                return;
            }
            if (SelectTwWarehouse.WarehouseCode == SelectTwInWarehouse.WarehouseCode)
             {
                 ErrorTip = "调出调入仓库相同";
                 return;
             }

            var twAllotDetails=new List<TWAllotDetail>();
            foreach (AllotDetailClient allotDetailClient in AllotDetailList)
            {
                // Only rows with a goods name become detail records, so five rows with two named
                // give two records.
                if (!string.IsNullOrEmpty(allotDetailClient.GoodsName))
                {
                    var allotDetailEntity = new TWAllotDetail();
                    allotDetailEntity.GoodsCode = allotDetailClient.GoodsCode;
                    allotDetailEntity.GoodsNum = allotDetailClient.GoodsNum;
                    allotDetailEntity.HotelCode = allotDetailClient.HotelCode;
                    allotDetailEntity.Id = allotDetailClient.Id;
                    allotDetailEntity.AllotCode = allotDetailClient.AllotCode;
                    allotDetailEntity.IsChanged = allotDetailClient.IsChanged;
                    allotDetailEntity.IsChanged = allotDetailClient.IsChanged;              
                    allotDetailEntity.AllotCode = AllotClient.AllotCode;
                    twAllotDetails.Add(allotDetailEntity);
                }
            }
            if (twAllotDetails.Count<=0)
            {
                ErrorTip = "最少选择一个物品！";
                return;
            }
            var array = new TWAllotDetail[twAllotDetails.Count];
            twAllotDetails.CopyTo(array,0);
            var tw =new TWStoreAllot();
            tw.HotelCode = AllotClient.HotelCode;
            tw.Id = AllotClient.Id;
	        tw.AllotCode = AllotClient.AllotCode;
	        tw.AllotTime = AllotClient.AllotTime;
	        tw.InWareCode = AllotClient.InWareCode;
	        tw.OutWareCode = AllotClient.OutWareCode;
	        tw.Operator = AllotClient.Operator;
	        tw.Remark = AllotClient.Remark;
            var saveResult="";
            // If the call throws, its message is shown and saveResult stays empty, so the failure
            // tip below is set as well.
            try
            {
               saveResult = ServiceConnect.WareHouseConnect.SaveWStoreAllot(tw, array.ToList());
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null,new EventHandlerArgs { Message = ex.Message});  
            }
            if (saveResult == Constants.SUCCESS)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                // MVVM Light delivers this string only to recipients of type AllotDetail
                // registered with the default messenger.
                Messenger.Default.Send<string, AllotDetail>("CloseAllotDetail");
            }
            else
            {
                ErrorTip = "保存失败,请确定数量和品名";
            }
        }
        #endregion
        #region 选择商品

        public ICommand OpenTipCommand
        {
            get
            {
                // Created once and cached; IsOpenCommand always returns true.
                return _openCommand ??
                       (_openCommand =
                        new RelayCommand(param => ExcuteOpenCommand(), param => IsOpenCommand));
            }
        }

        public bool IsOpenCommand
        {
            get { return true; }
        }
        private void ExcuteOpenCommand()
        {
            GetAllGoods();
        }
        public ICommand OkCommand
        {
            get { return new DelegateCommand<object>(SelectWoods); }
        }

        /// <summary>
        /// Fills CuttentGoods from the chosen item, which must be a TWGoods. The local
        /// AllotDetailClient only supplies the starting quantity of 1, and the unit price is the
        /// item's MiniPrice, so the total equals that price: MiniPrice 12.5 gives 1 × 12.5 = 12.5.
        /// It then locks the source selector, closes the popup and marks the form saveable.
        /// </summary>
        public void SelectWoods(object wtList)
        {
            var allotDetailClient = new AllotDetailClient { GoodsNum=1, _in_price = 0 };
            var twGoods = wtList as TWGoods;
            CuttentGoods.GoodsName = twGoods.GoodsTitle;
            CuttentGoods.GoodsCode = twGoods.GoodsCode;
            CuttentGoods.GoodsNum = allotDetailClient.GoodsNum;
            CuttentGoods.AllotCode = AllotClient.AllotCode;
            CuttentGoods._in_price = twGoods.MiniPrice;
            CuttentGoods.TotalMoney = Convert.ToDecimal(allotDetailClient.GoodsNum)*twGoods.MiniPrice;
            ComBoxIsEnable = false;
            IsOpenPop = false;
            IsSave = true;
        }
        /// <summary>
        /// Attached to each grid row. A GoodsName change searches goods by spelling in the source
        /// warehouse and opens the popup with the matches. A GoodsNum or _in_price change
        /// recomputes the total as quantity × price, e.g. 3 × 2.5 = 7.5. An empty name first closes
        /// the popup, but the GoodsName case can reopen it after its search.
        /// </summary>
        void twGoods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var editGoods = sender as AllotDetailClient;
            if (editGoods == null) return;
            if (string.IsNullOrEmpty(editGoods.GoodsName))
            {
                IsOpenPop = false;
            }
            switch (e.PropertyName)
            {
                case "GoodsName":
                if (isEditOver)
               {
                   isEditOver = false;
                   IsSave = true;
                   return;
               }
                var query = new TWGoods();
                query.Spell = editGoods.GoodsName;
                if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
                {
                    query.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
                }
                else
                {
                    query.Warehouse_Code = TwWarehouses[0].WarehouseCode;
                }
                 if (string.IsNullOrWhiteSpace(query.Warehouse_Code))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SElECTWWAREHOUSE });
                    return;
                }
                TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(query, "1");                    
                IsOpenPop = true;
                break;
                case "GoodsNum":
                {
                    editGoods.TotalMoney = Convert.ToDecimal(editGoods.GoodsNum) * editGoods._in_price;
                    break;
                }
                case "_in_price":
                {
                    editGoods.TotalMoney = Convert.ToDecimal(editGoods.GoodsNum) * editGoods._in_price;
                    break;
                }
            }
        }
        /// <summary>
        /// Looks up goods whose spelling matches wGoods in the source warehouse, and returns
        /// without any message when no source code is available. No match marks the form unsaveable
        /// and puts the name into ErrorTip. Otherwise the first match goes through SelectWoods only
        /// if the current row has no price yet; the form is then marked saveable and the tip is
        /// cleared.
        /// </summary>
        public void GetGoodList(string wGoods)
        {
            var query = new TWGoods();
            query.Spell = wGoods;
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                query.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else
            {
                query.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }
            if (string.IsNullOrWhiteSpace(query.Warehouse_Code))
            {
                return;
            }
            var twGoods = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(query, "1");
            if (twGoods.Count <= 0)
            {
                IsSave = false;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ISEXISTGOOD });
                ErrorTip = wGoods + Constants.ISEXISTGOOD;
            }
            else
            {
                if (CuttentGoods._in_price == null)
                {
                    SelectWoods(twGoods[0]);
                }   
                IsSave = true;
                ErrorTip = "";
            }
        }
        #endregion

    }
}
