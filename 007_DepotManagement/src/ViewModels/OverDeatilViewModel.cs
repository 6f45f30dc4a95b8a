/*
 * Backs a dialog that records a stock-count voucher of type 盘盈 or 盘亏 for one warehouse. It loads
 * the warehouses and that warehouse's goods, keeps an editable list of detail rows, and sends the
 * voucher with its filled rows to the warehouse service. Every row gets twGoods_PropertyChanged
 * attached, so typing a goods name runs a search and opens the pop-up, and changing Num or
 * _in_price recomputes TotalMoney. OkCommand and GetGoodList write the picked goods into
 * CuttentGoods, which the view must already have set to the row being edited.
 */
namespace DepotManagement.ViewModels
{
    using Common;
    using Common.Command;
    using Common.Event;
    using Common.ViewModelBase;
    using GalaSoft.MvvmLight.Messaging;
    using MELREVIO.Client.Services;
    using MELREVIO.Controls.Converters;
    using MELREVIO.Server.Models.Depot;
    using MELREVIO.Shared;
    using Microsoft.Practices.Prism.Commands;
    using Model;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using System.Collections.Generic;
    /// <summary>
    /// 物品盘赢盘亏
    /// </summary>
    public class OverDeatilViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the last selected warehouse code, which the SelectTwWarehouse setter writes and
        /// GetWarehouse reads, so a Refresh keeps the earlier selection when that warehouse is
        /// still listed.
        /// </summary>
        private TWGoodsStore twGoodsStore = new TWGoodsStore();

        public OverDeatilViewModel()
        {
            // Loads everything at construction, so the view opens with warehouses, goods and blank
            // rows in place.
            this.Refresh();
        }

        public void Refresh()
        {
            // GetWarehouse must run before GetAllGoods, because GetAllGoods filters goods by
            // SelectTwWarehouse, which GetWarehouse sets.
            GetWarehouse();
            this.GetAllGoods();
            // Appends five blank rows without clearing the list first, so each extra Refresh call
            // adds five more.
            for (int i = 0; i < 5; i++)
            {
                // GoodsName is set in the initializer, before the handler is attached, so creating
                // the row does not start a goods search.
                LossOverDetailClient twGoods = new LossOverDetailClient
                {
                    GoodsName = ""
                };
                twGoods.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(twGoods_PropertyChanged);
                LossOverDetailList.Add(twGoods);
            }
        }

        private void GetSerialNo()
        {
            this.LossOverClient.VoucherCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WPD);
        }

        private void GetAllGoods()
        {
            TWGoods allgoods = new TWGoods();
            // The selected warehouse is used first, and the first loaded warehouse only when none
            // is selected. SelectTwWarehouse is never null because its getter creates an empty
            // one.
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                allgoods.Warehouse_Code = this.SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
            {
                allgoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }
            // Replaces the whole goods list and raises TwGoodsList, so the pop-up rebinds to the
            // new results.
            TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(allgoods, "1");
        }

        private LossOverDetailClient _currentGoods;

        /// <summary>
        /// SelectWoods and GetGoodList write into this row without a null check, so the view must
        /// set it before either one runs.
        /// </summary>
        public LossOverDetailClient CuttentGoods
        {
            get { return _currentGoods; }
            set
            {
                _currentGoods = value;
                RaisePropertyChanged("CuttentGoods");
            }
        }

        /// <summary>
        /// Resets the dialog for reuse. The detail list is left empty until rows are added again,
        /// and the new voucher defaults to 盘亏 with the current warehouse code.
        /// </summary>
        public override void OnDispose()
        {
            this.ErrorTip = "";
            LossOverDetailList = new ObservableCollection<LossOverDetailClient>();
            LossOverClient = new LossOverClient() { VoucherType = (int)VoucherTypeEnum.盘亏, WarehouseCode = SelectTwWarehouse.WarehouseCode };
            LossOverDetailClient twGoods = new LossOverDetailClient();
            twGoods.PropertyChanged += twGoods_PropertyChanged;
            this.ComBoxIsEnable = true;
        }

        private ObservableCollection<LossOverDetailClient> _lossOverDetailList;

        public ObservableCollection<LossOverDetailClient> LossOverDetailList
        {
            // The lazy getter never returns null. The setter swaps the whole collection and raises
            // the change so the grid rebinds.
            get
            {
                if (_lossOverDetailList == null)
                {
                    _lossOverDetailList = new ObservableCollection<LossOverDetailClient>();
                }
                return _lossOverDetailList;
            }
            set
            {
                _lossOverDetailList = value;
                RaisePropertyChanged("LossOverDetailList");
            }
        }

        private ObservableCollection<WGoods> _twGoodsList;

        public ObservableCollection<WGoods> TwGoodsList
        {
            get
            {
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

        private LossOverClient _lossOverClient;

        public LossOverClient LossOverClient
        {
            get
            {
                // A voucher created here defaults to 盘亏 and is stamped with the current time.
                if (_lossOverClient == null)
                {
                    _lossOverClient = new LossOverClient()
                    {
                        CreateTime = System.DateTime.Now,
                        VoucherType = (int)VoucherTypeEnum.盘亏
                    };
                }
                return _lossOverClient;
            }
            set
            {
                _lossOverClient = value;
                RaisePropertyChanged("LossOverClient");
            }
        }

        /// <summary>
        /// A warehouse code restored from an earlier selection that is no longer in the returned
        /// list falls back to the first warehouse.
        /// </summary>
        private void GetWarehouse()
        {
            // An empty filter object, so the search is not limited to any warehouse code.
            TWWarehouse twWarehouse = new TWWarehouse();
            try
            {
                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(twWarehouse, "1");
                // Any is checked before First, so First cannot throw for a code that is missing
                // from the list.
                if (!string.IsNullOrEmpty(this.twGoodsStore.WarehouseCode) && TwWarehouses.Any(a => a.WarehouseCode == twGoodsStore.WarehouseCode))
                {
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
        /// Captured once, when the view model is built.
        /// </summary>
        private DateTime _curDateTime = DateTime.Now;

        public DateTime CurDateTime
        {
            get { return _curDateTime; }
            set
            {
                _curDateTime = value;
                RaisePropertyChanged("CurDateTime");
            }
        }

        private ObservableCollection<TWWarehouse> _twWarehouses;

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

        private TWWarehouse _selectTwWarehous;

        public TWWarehouse SelectTwWarehouse
        {
            // Returns an empty warehouse rather than null, so callers can read WarehouseCode
            // directly. An empty code means nothing is selected.
            get
            {
                if (_selectTwWarehous == null)
                {
                    _selectTwWarehous = new TWWarehouse();
                }
                return _selectTwWarehous;
            }
            // Expects a non-null warehouse because it reads its code. It copies that code into
            // twGoodsStore and into the voucher, so the goods lookups and the saved header use the
            // same warehouse.
            set
            {
                _selectTwWarehous = value;
                RaisePropertyChanged("SelectTwWarehouse");
                this.twGoodsStore.WarehouseCode = _selectTwWarehous.WarehouseCode;
                this.LossOverClient.WarehouseCode = _selectTwWarehous.WarehouseCode;
            }
        }

        private bool _isOpenPop;

        public bool IsOpenPop
        {
            get
            {
                return _isOpenPop;
            }
            set
            {
                _isOpenPop = value;
                RaisePropertyChanged("IsOpenPop");
            }
        }


        private ICommand _openCommand;

        public ICommand OpenTipCommand
        {
            get
            {
                if (_openCommand == null)
                {
                    // Unlike the other commands, this one is created once and cached.
                    // IsOpenCommand is always true, so it can always run.
                    _openCommand = new RelayCommand((param) => { ExcuteOpenCommand(); }, (param) => { return IsOpenCommand; });
                }
                return _openCommand;
            }
        }

        public bool IsOpenCommand
        {
            get
            {
                return true;
            }
        }

        private void ExcuteOpenCommand()
        {
            // Opening the pop-up reloads the warehouse's full goods list with no name filter.
            this.IsOpenPop = true;
            GetAllGoods();
        }

        public ICommand OkCommand
        {
            get
            {
                // A new command instance is built on every read of this property.
                return new DelegateCommand<object>(this.SelectWoods);
            }
        }

        public ICommand AddRowCommand
        {
            get
            {
                return new DelegateCommand<object>(this.ExcuteAddRowCommand);
            }
        }

        private void ExcuteAddRowCommand(object obj)
        {
            // The row copies the voucher's current code, but ExcuteSaveCommand writes its own
            // fresh code into every detail it sends.
            LossOverDetailClient twGoods = new LossOverDetailClient
            {
                VoucherCode = LossOverClient.VoucherCode
            };
            twGoods.PropertyChanged += twGoods_PropertyChanged;
            LossOverDetailList.Add(twGoods);
        }

        public void SelectWoods(Object wtList)
        {
            TWGoods sleWGoods = wtList as TWGoods;
            // Setting GoodsName fires twGoods_PropertyChanged, which runs a search and reopens the
            // pop-up. The IsOpenPop = false further down must stay after these assignments so the
            // pop-up ends up closed.
            CuttentGoods.GoodsName = sleWGoods.GoodsTitle;
            CuttentGoods.GoodsCode = sleWGoods.GoodsCode;
            CuttentGoods._in_price = sleWGoods.MiniPrice;
            CuttentGoods.VoucherCode = LossOverClient.VoucherCode;
            // Num is set after the price, so the Num branch computes TotalMoney with the new
            // price. For example, MiniPrice 12.5 gives 1 × 12.5 = 12.5.
            CuttentGoods.Num = 1;
            // Locks the warehouse choice once a row holds goods. ExcuteDDelCommand unlocks it when
            // no named rows remain.
            this.ComBoxIsEnable = false;
            IsOpenPop = false;
            IsSave = true;
        }

        //判断数据改变
        private void twGoods_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            LossOverDetailClient tww = sender as LossOverDetailClient;
            if(tww == null)
            {
                return; 
            }
            // Closes the pop-up whenever the row's name is empty. On a GoodsName change the search
            // branch below reopens it, so in practice this only sticks for Num and _in_price
            // changes.
            if (string.IsNullOrEmpty(tww.GoodsName))
            {
                IsOpenPop = false;
            }
            switch (e.PropertyName)
            {
                case "GoodsName":
                    // isEditOver is only read and reset here. When it is true, one GoodsName
                    // change skips the search and just marks the form savable.
                    if (isEditOver)
                    {
                        isEditOver = false;
                        IsSave = true;
                    }
                    else
                    {
                        TWGoods wgoodsList = new TWGoods();
                        // The typed text is sent as the Spell filter, so each keystroke in the
                        // name cell runs a new goods search.
                        wgoodsList.Spell = tww.GoodsName;
                        if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
                        {
                            wgoodsList.Warehouse_Code = this.SelectTwWarehouse.WarehouseCode;
                        }
                        else if (TwWarehouses.Count > 0)
                        {
                            // As in GetAllGoods, with no warehouses loaded the search runs without
                            // a warehouse filter.
                            wgoodsList.Warehouse_Code = TwWarehouses[0].WarehouseCode;
                        }
                        TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(wgoodsList, "1");
                        IsOpenPop = true;
                    }
                    break;
                case "Num":
                    // A null Num converts to 0, so TotalMoney becomes 0 when there is a price. A
                    // null price makes TotalMoney null. For example, Num 3 and price 2.5 give 7.5.
                    tww.TotalMoney = Convert.ToDecimal(tww.Num) * tww._in_price;
                    break;
                case "_in_price":
                    // When the price changes and no count has been entered yet, the count is taken
                    // as 1. For example, Num null and price 4 give 4.
                    tww.TotalMoney = Convert.ToDecimal(tww.Num ?? 1) * tww._in_price;
                    break;
            }
        }

        public ICommand DelCommand
        {
            get
            {
                return new DelegateCommand<LossOverDetailClient>(this.ExcuteDDelCommand);
            }
        }

        public ICommand CopyCommand
        {
            get
            {
                return new DelegateCommand<LossOverDetailClient>(this.ExcuteCopyCommand);
            }
        }

        /// <summary>
        /// Ignores the row passed in and appends a blank row with the handler attached.
        /// </summary>
        private void ExcuteCopyCommand(LossOverDetailClient obj)
        {
            LossOverDetailClient accessoriesInfo = new LossOverDetailClient()
            {
                GoodsName = "",
            };
            accessoriesInfo.PropertyChanged += twGoods_PropertyChanged;
            LossOverDetailList.Add(accessoriesInfo);
        }

        private void ExcuteDDelCommand(LossOverDetailClient obj)
        {
            // When more than one row exists, the row is removed, and the warehouse combo is
            // unlocked once no remaining row has a goods name.
            if (LossOverDetailList.Count > 1)
            {
                LossOverDetailList.Remove(obj);
                if (LossOverDetailList.Count(detailClient => !string.IsNullOrEmpty(detailClient.GoodsName)) <= 0)
                {
                    this.ComBoxIsEnable = true;
                }
            }
            else
            {
                // The last row is never left missing. It is swapped for a blank one, so the count
                // stays at 1, and the tip reports that this was the last row.
                LossOverDetailList.Remove(obj);
                LossOverDetailClient accessoriesInfo = new LossOverDetailClient()
                {
                    GoodsName = "",
                };
                accessoriesInfo.PropertyChanged += twGoods_PropertyChanged;
                LossOverDetailList.Add(accessoriesInfo);
                this.ErrorTip = "!已是最后一行";
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return new DelegateCommand<object>(this.ExcuteSaveCommand);
            }
        }

        private void ExcuteSaveCommand(object obj)
        {
            // The empty TWWarehouse from the getter has no code, so saving is blocked until a real
            // warehouse is selected.
            if (string.IsNullOrEmpty(SelectTwWarehouse.WarehouseCode))
            {
                this.ErrorTip = "请选择仓库";
                return;
            }
            List<TWLossOverflowDetail> twDetaisList = new List<TWLossOverflowDetail>();
            // A new serial number is requested on every save attempt. This happens before the row
            // check and outside the try, so its exceptions reach the caller.
            LossOverClient.VoucherCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WPD);
            foreach (var item in this.LossOverDetailList)
            {
                // Only rows with a goods name are sent, and only their code, count and IsChanged
                // flag. Price and TotalMoney are not part of the detail.
                if (!string.IsNullOrEmpty(item.GoodsName))
                {
                    TWLossOverflowDetail twLossOverDetail = new TWLossOverflowDetail();
                    twLossOverDetail.GoodsCode = item.GoodsCode;
                    twLossOverDetail.Num = item.Num;
                    twLossOverDetail.VoucherCode = LossOverClient.VoucherCode;
                    twLossOverDetail.IsChanged = item.IsChanged;
                    twLossOverDetail.IsChanged = item.IsChanged;
                    twDetaisList.Add(twLossOverDetail);
                }
            }
            if (twDetaisList.Count <= 0)
            {
                this.ErrorTip = "最少选择一个物品！";
                return;
            }
            var detailArray = new TWLossOverflowDetail[twDetaisList.Count];
            twDetaisList.CopyTo(detailArray, 0);
            // The header is copied field by field from LossOverClient, so the voucher type set by
            // InCommand or OutCommand and the synced warehouse code are what get saved.
            var tWLossOverflow = new TWLossOverflow
            {
                HotelCode = LossOverClient.HotelCode,
                Id = LossOverClient.Id,
                VoucherCode = LossOverClient.VoucherCode,
                VoucherType = LossOverClient.VoucherType,
                Operator = LossOverClient.Operator,
                Remark = LossOverClient.Remark,
                WarehouseCode = LossOverClient.WarehouseCode,
            };
            try
            {
                if (ServiceConnect.WareHouseConnect.SaveWLossOverflow(tWLossOverflow,
                    detailArray.ToList()))
                {
                    Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    // On success the window is closed through the MVVM Light messenger, using the
                    // ChildWindow.OverDetail token.
                    Messenger.Default.Send<string, ChildWindow.OverDetail>("CloseOverDetail");
                }
                else
                {
                    this.ErrorTip = "保存失败,确定数量和品名不为空";
                }
            }
            catch (Exception ex)
            {
                // Service exceptions are shown in the error tip instead of being thrown.
                this.ErrorTip = ex.Message;
            }
        }

        public ICommand InCommand
        {
            get
            {
                return new DelegateCommand<object>(this.ExcutePutOrInCommand);
            }
        }

        private void ExcutePutOrInCommand(object bo)
        {
            // A null parameter converts to false, so an InCommand with no parameter sets 盘亏.
            if(Convert.ToBoolean(bo))
            {
                this.LossOverClient.VoucherType = (int)VoucherTypeEnum.盘盈;
            }
            else
            {
                this.LossOverClient.VoucherType = (int)VoucherTypeEnum.盘亏;
            }
        }
        public ICommand OutCommand
        {
            get
            {
                return new DelegateCommand<object>(this.ExcuteOutCommand);
            }
        }

        private void ExcuteOutCommand(object bo)
        {
            // This mirrors InCommand: true sets 盘亏, and false or null sets 盘盈.
            if (Convert.ToBoolean(bo))
            {
                this.LossOverClient.VoucherType = (int)VoucherTypeEnum.盘亏;
            }
            else
            {
                this.LossOverClient.VoucherType = (int)VoucherTypeEnum.盘盈;
            }
        }

        public void GetGoodList(string wGoods)
        {
            TWGoods wgoodsListview = new TWGoods();
            wgoodsListview.Spell = wGoods;
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                wgoodsListview.Warehouse_Code = this.SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
            {
                // With no warehouse selected and none loaded, the search runs without a filter.
                wgoodsListview.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }
            ObservableCollection<WGoods> wgood = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(wgoodsListview, "1");
            // When no goods match, saving is blocked and the typed text is shown in front of the
            // not-found message.
            if (wgood.Count <= 0)
            {
                IsSave = false;
                Common.Event.CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = Constants.ISEXISTGOOD });
                this.ErrorTip = wGoods + Constants.ISEXISTGOOD;
                return;
            }
            // The first match is taken only for a row that has no price yet, so a row that was
            // already filled keeps its goods.
            if (!CuttentGoods._in_price.HasValue)
            {
                this.SelectWoods(wgood[0]);
            }
            IsSave = true;
            this.ErrorTip = "";
        }

        private bool _comBoxIsEnable = true;

        public bool ComBoxIsEnable
        {
            get
            {
                return _comBoxIsEnable;
            }
            set
            {
                _comBoxIsEnable = value;
                RaisePropertyChanged("ComBoxIsEnable");
            }
        }

        private bool isEditOver;

        private bool isSave;

        public bool IsSave
        {
            get
            {
                return isSave;
            }
            set
            {
                isSave = value;
                RaisePropertyChanged("IsSave");
            }
        }
    }
}
