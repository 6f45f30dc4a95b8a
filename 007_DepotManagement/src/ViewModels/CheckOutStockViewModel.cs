/*
 * Runs a stock check-out form. It loads warehouses, suppliers, bank accounts and the goods stocked
 * in the selected warehouse from the warehouse service, and keeps an editable grid of out-lines.
 * Each line's change events come back to this class: typing a goods name searches stock and opens
 * a popup, picking an item fills the line through SelectWoods, and editing count or price
 * recomputes the line total, the header total OutMoney and, through the header's own handler, a
 * rebate percentage. Choosing a warehouse or supplier copies its code onto the header, and saving
 * sends header, named lines and GiveMoney to the service. OnDispose resets header and lines;
 * Refresh reloads the lists and appends five blank lines.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model;
using Telerik.Windows.Controls;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// View model for the CheckOutStock window; a successful save sends that window the
    /// "CloseCheckOutStock" message.
    /// </summary>
    public class CheckOutStockViewModel : BaseViewModel
    {
        /// <summary>
        /// OnDispose sets this to true and Refresh sets it back to false.
        /// </summary>
        public bool IsDispose = true;
        private ObservableCollection<THBankAccount> _twBank;
        private bool isSave;
        private ObservableCollection<TWSupplier> _twSuppliers;
        private bool _comBoxIsEnable = true;
        private TWSupplier _selectTwBank;
        private TWSupplier _selectTwSuppliers;
        /// <summary>
        /// Backing field for the header; the GoodsOut getter creates it on first read and
        /// subscribes its change handler.
        /// </summary>
        private CheckOutClient _goodsOut;
        /// <summary>
        /// Keeps the last selected supplier code so GetWSupplier can select the same supplier again
        /// after a reload. OnDispose replaces it with an empty object, so the next reload falls
        /// back to the first supplier.
        /// </summary>
        private TWSupplier twSupplier = new TWSupplier();
        /// <summary>
        /// Does the same for the warehouse code, which GetWarehouse uses to restore the warehouse
        /// selection.
        /// </summary>
        private TWGoodsStore twGoodsStore = new TWGoodsStore();
        private ObservableCollection<WGoods> _obsTwGoodses;
        private ObservableCollection<TWWarehouse> _twWarehouses;
        private TWWarehouse _selectTwWarehous;
        private bool _isOpenPop;
        private decimal _giveMoney;
        private ICommand _saveCommand;
        private ICommand _okCommand;
        private ICommand _addRowCommand;
        private bool _isInOrPut = true;
        private ICommand _openCommand;
        private GoodsOut _currentGoods;
        private ObservableCollection<GoodsOut> _obsTwGoodsInDetail;
        /// <summary>
        /// Sum of the line totals. It stays null until the first recompute and is the divisor of
        /// the rebate in _goodsOut_PropertyChanged.
        /// </summary>
        private decimal? _SumMoney;
        public CheckOutStockViewModel()
        {
            // Lists and blank lines are ready as soon as the view model is created.
            Refresh();
        }

        public void Refresh()
        {
            if (IsDispose)
            {
                IsDispose = false;
            }

            // Warehouses load before GetAllGoods because that method filters goods by
            // SelectTwWarehouse. The supplier setter writes to GoodsOut, which creates the header
            // if it is missing.
            GetWarehouse();
            GetWSupplier();
            GetAllGoods();
            ErrorTip = "";
            GetAccount();
            // Each blank line is subscribed to twGoods_PropertyChanged. A line added without that
            // subscription would neither start a stock search nor update the totals. Lines already
            // in the collection are kept, so every call adds five more.
            for (int i = 0; i < 5; i++)
            {
                var twGoods = new GoodsOut {GoodsName = ""};
                twGoods.PropertyChanged += twGoods_PropertyChanged;
                ObservableCollection.Add(twGoods);
            }
        }

        public void GetAccount()
        {
            TwBank = ServiceConnect.WareHouseConnect.SearchHBankAccount(new THBankAccount(), "1");
        }

        public override void OnDispose()
        {
            IsDispose = true;
            GiveMoney = 0;
            twSupplier = new TWSupplier();
            twGoodsStore = new TWGoodsStore();
            // The header that replaces the old one needs its change handler attached again on the
            // next line, because the rebate recalculation depends on it.
            GoodsOut = new CheckOutClient()
            {
                OutTime = DateTime.Now,
                OutType = "2"
            }; //现金出库
            GoodsOut.PropertyChanged += _goodsOut_PropertyChanged;
            // Leaves the grid empty; blank rows come back only when Refresh runs.
            ObservableCollection = new ObservableCollection<GoodsOut>();
            ComBoxIsEnable = true;
        }

        public ICommand DelCommand
        {
            // A new command object is built on every read of the property.
            get { return new DelegateCommand<GoodsOut>(ExcuteDelCommand); }
        }

        public ICommand CopyCommand
        {
            get { return new DelegateCommand<PutInGoods>(ExcuteCopyCommand); }
        }

        /// <summary>
        /// Appends one blank, subscribed line; the parameter is not read. Because it writes to the
        /// backing field directly, the field must already have been created through the
        /// ObservableCollection getter.
        /// </summary>
        private void ExcuteCopyCommand(PutInGoods obj)
        {
            var twGoods = new GoodsOut {GoodsName = ""};
            twGoods.PropertyChanged += twGoods_PropertyChanged;
            _obsTwGoodsInDetail.Add(twGoods);
        }

        /// <summary>
        /// The grid keeps at least one row. Deleting the only row puts a new blank row in its place
        /// and sets the error tip. After either branch, both totals are recomputed. Example: lines
        /// of 7.50 and 2.00, remove the second, and OutMoney becomes 7.50.
        /// </summary>
        private void ExcuteDelCommand(GoodsOut obj)
        {
            if (ObservableCollection.Count > 1)
            {
                ObservableCollection.Remove(obj);
                // When no named line is left, the warehouse and supplier combo boxes unlock again;
                // SelectWoods locks them.
                if (ObservableCollection.Count(detailClient => !string.IsNullOrEmpty(detailClient.GoodsName)) <= 0)
                {
                    ComBoxIsEnable = true;
                }
            }
            else
            {
                ObservableCollection.Remove(obj);
                var twGoods = new GoodsOut {GoodsName = ""};
                twGoods.PropertyChanged += twGoods_PropertyChanged;
                ObservableCollection.Add(twGoods);
                ErrorTip = "!已是最后一行";
            }
            // _SumMoney is set before OutMoney because assigning OutMoney runs the rebate handler,
            // which divides by _SumMoney.
            _SumMoney = ObservableCollection.Sum((GoodsOut a) => a.TotalMoney);
            GoodsOut.OutMoney = ObservableCollection.Sum((GoodsOut a) => a.TotalMoney.GetValueOrDefault());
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

        private void GetWSupplier()
        {
            var search = new TWSupplier();
            try
            {
                TwSuppliers = ServiceConnect.WareHouseConnect.SearchWSupplier(search, "1");
                // Restores the previous supplier by its code. If that code is no longer in the
                // list, First throws InvalidOperationException, and the catch below rethrows it.
                if (!string.IsNullOrEmpty(twSupplier.SupplierCode))
                {
                    SelectTwSuppliers = TwSuppliers.First(a => a.SupplierCode == twSupplier.SupplierCode);
                }
                else if (TwSuppliers.Count > 0)
                {
                    SelectTwSuppliers = TwSuppliers[0];
                }
            }
            catch (Exception)
            {
                // The catch rethrows unchanged, so service errors reach Refresh and the
                // constructor.
                throw;
            }
        }

        private void GetWarehouse()
        {
            var search = new TWWarehouse();
            try
            {
                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(search, "1");
                // The warehouse is restored the same way as the supplier; if its code has
                // vanished, the first warehouse is selected instead.
                if (!string.IsNullOrEmpty(twGoodsStore.WarehouseCode) && TwWarehouses.Any(a => a.WarehouseCode == twGoodsStore.WarehouseCode))
                {
                    SelectTwWarehouse =
                        TwWarehouses.First(a => a.WarehouseCode == twGoodsStore.WarehouseCode);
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

        #region 银行下拉菜单

        public ObservableCollection<THBankAccount> TwBank
        {
            // The getter never returns null; an empty list is created on first read.
            get { return _twBank ?? (_twBank = new ObservableCollection<THBankAccount>()); }
            set
            {
                _twBank = value;
                RaisePropertyChanged("TwBank");
            }
        }

        #endregion
        #region 保存按钮开关

        public bool IsSave
        {
            get { return isSave; }
            set
            {
                isSave = value;
                RaisePropertyChanged("IsSave");
            }
        }

        #endregion
        #region 供应商下拉列表

        public ObservableCollection<TWSupplier> TwSuppliers
        {
            get { return _twSuppliers ?? (_twSuppliers = new ObservableCollection<TWSupplier>()); }
            set
            {
                _twSuppliers = value;
                RaisePropertyChanged("TwSuppliers");
            }
        }

        public TWSupplier SelectTwBank
        {
            get { return _selectTwBank ?? (_selectTwBank = new TWSupplier()); }
            set
            {
                _selectTwBank = value;
                RaisePropertyChanged("SelectTwBank");
            }
        }

        /// <summary>
        /// The value must not be null, because its code is copied into twSupplier and the header
        /// right after the change notice.
        /// </summary>
        public TWSupplier SelectTwSuppliers
        {
            get { return _selectTwSuppliers ?? (_selectTwSuppliers = new TWSupplier()); }
            set
            {
                _selectTwSuppliers = value;
                RaisePropertyChanged("SelectTwSuppliers");
                twSupplier.SupplierCode = _selectTwSuppliers.SupplierCode;
                GoodsOut.SupplierCode = _selectTwSuppliers.SupplierCode;
            }
        }

        #endregion

        #region 入库对象

        /// <summary>
        /// A lazily created header starts with the current time, price 0 and OutType "1"; OnDispose
        /// instead installs a header with OutType "2".
        /// </summary>
        public CheckOutClient GoodsOut
        {
            get
            {
                if (_goodsOut == null)
                {
                    _goodsOut = new CheckOutClient()
                    {
                        OutTime = DateTime.Now,
                        OutPrice = new decimal(0),
                        OutType = "1"
                    }; //现金入库
                    _goodsOut.PropertyChanged += _goodsOut_PropertyChanged;
                }
                return _goodsOut;
            }
            set
            {
                _goodsOut = value;
                RaisePropertyChanged("GoodsOut");
            }
        }

        /// <summary>
        /// Sets Rebate to OutMoney as a percentage of the line sum, rounded to two places with
        /// Math.Round's default to-even rule. Example: lines totalling 60 and OutMoney edited to 45
        /// give 45/60*100 = 75.00; when the lines set OutMoney to their own sum, the result is
        /// 100.00. A null or zero sum returns early, which avoids dividing by zero.
        /// </summary>
        private void _goodsOut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            if (propertyName == "OutMoney")
            {
                if (!_SumMoney.HasValue || _SumMoney.Value == 0)
                    return;
                decimal rebate = GoodsOut.OutMoney/_SumMoney.Value*100;
                GoodsOut.Rebate = Math.Round(rebate, 2);
            }
        }

        #endregion

        #region 生成单据号

        /// <summary>
        /// Asks the service for a number of kind Constants.WCKD; ExcuteSaveCommand fetches its own
        /// number on each save.
        /// </summary>
        public void GetSerialNo()
        {
            GoodsOut.OutCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WCKD);
        }

        #endregion

        #region 物品集合

        /// <summary>
        /// Filters stock by the selected warehouse, else by the first loaded warehouse. If no
        /// warehouse is loaded, it queries with no warehouse code set.
        /// </summary>
        private void GetAllGoods()
        {
            var twGoods = new TWGoods();
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
            {
                twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }

            ObsTwGoodses = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods, "1");
        }

        public ObservableCollection<WGoods> ObsTwGoodses
        {
            get { return _obsTwGoodses ?? (_obsTwGoodses = new ObservableCollection<WGoods>()); }
            set
            {
                _obsTwGoodses = value;
                RaisePropertyChanged("ObsTwGoodses");
            }
        }

        #endregion

        #region 仓库下拉菜单

        public ObservableCollection<TWWarehouse> TwWarehouses
        {
            get { return _twWarehouses ?? (_twWarehouses = new ObservableCollection<TWWarehouse>()); }
            set
            {
                _twWarehouses = value;
                RaisePropertyChanged("TwWarehouses");
            }
        }

        /// <summary>
        /// The value must not be null; its code is copied into twGoodsStore and the header's
        /// OutWarehouseCode.
        /// </summary>
        public TWWarehouse SelectTwWarehouse
        {
            get { return _selectTwWarehous ?? (_selectTwWarehous = new TWWarehouse()); }
            set
            {
                _selectTwWarehous = value;
                RaisePropertyChanged("SelectTwWarehouse");
                twGoodsStore.WarehouseCode = _selectTwWarehous.WarehouseCode;
                GoodsOut.OutWarehouseCode = _selectTwWarehous.WarehouseCode;
            }
        }

        #endregion

        /// <summary>
        /// Controls the stock search popup. It opens on a goods-name search or OpenTipCommand, and
        /// closes on a pick or when a line's name is blank.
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
        /// Sent as the Price of the TWUnitAccount on save; OnDispose resets it to 0.
        /// </summary>
        public decimal GiveMoney
        {
            get { return _giveMoney; }
            set
            {
                _giveMoney = value;
                RaisePropertyChanged("GiveMoney");
            }
        }

        #region 保存命令

        public ICommand SaveCommand
        {
            get { return new DelegateCommand<object>(ExcuteSaveCommand); }
        }

        /// <summary>
        /// A selection whose title equals the literal warehouse or supplier caption stops the save
        /// and shows an error tip; nothing is sent.
        /// </summary>
        private void ExcuteSaveCommand(object obj)
        {
            if (SelectTwWarehouse.WarehouseTitle == "仓库")
            {
                ErrorTip = "!请选择仓库";
                return;
            }

            if (SelectTwSuppliers.SupplierTitle == "供应商")
            {
                ErrorTip = "!请选择供应商";
                return;
            }

            // The serial number is fetched before the details are built, because each detail
            // copies the header's OutCode.
            GoodsOut.OutCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WCKD);

            var list = new List<TWGoodsOutDetail>();
            foreach (var item in ObservableCollection)
            {
                // Only lines with a goods name become details, so blank grid rows are skipped.
                if (!string.IsNullOrEmpty(item.GoodsName))
                {
                    var detail = new TWGoodsOutDetail
                    {
                        GoodsCode = item.GoodsCode,
                        OutNum = item.OutNum,
                        HotelCode = item.HotelCode,
                        Id = item.Id,
                        OutPrice = item.OutPrice,
                        IsChanged = item.IsChanged,
                        OutCode = GoodsOut.OutCode
                    };
                    list.Add(detail);
                }
            }
            // If no line is named, the save stops; the serial number was already fetched above.
            if (list.Count <= 0)
            {
                ErrorTip = "最少选择一个物品！";
                return;
            }

            var goodsOutDetail = new TWGoodsOutDetail[list.Count];
            list.CopyTo(goodsOutDetail, 0);
            // The header total OutMoney is sent as the record's OutPrice.
            var twgoodsOut = new TWGoodsOut
            {
                HotelCode = GoodsOut.HotelCode,
                Id = GoodsOut.Id,
                OutCode = GoodsOut.OutCode,
                OutPrice = GoodsOut.OutMoney,
                OutTime = GoodsOut.OutTime,
                OutType = GoodsOut.OutType,
                Operator = GoodsOut.Operator,
                DeptCode = GoodsOut.DeptCode,
                Remark = GoodsOut.Remark,
                SupplierCode = GoodsOut.SupplierCode,
                OutWarehouseCode = GoodsOut.OutWarehouseCode
            };
            var unit = new TWUnitAccount();
            unit.Price = GiveMoney;

            try
            {
                // True shows the success message and asks the window to close; false or an
                // exception only sets ErrorTip. The form state is left unchanged either way.
                if (ServiceConnect.WareHouseConnect.SaveWGoodsOut(twgoodsOut, goodsOutDetail.ToList(), unit))
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    Messenger.Default.Send<string, CheckOutStock>("CloseCheckOutStock");
                }
                else
                {
                    ErrorTip = "保存失败,确定数量和品名不为空";
                }
            }
            catch (Exception e)
            {
                ErrorTip = e.Message;
            }
        }

        #endregion

        #region 按钮命令

        public ICommand InCommand
        {
            get { return new DelegateCommand<object>(ExcutePutOrInCommand); }
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a null argument, so a missing parameter selects
        /// OutType "2". ExcuteOutCommand is the mirror image of this method.
        /// </summary>
        private void ExcutePutOrInCommand(object bo)
        {
            if (Convert.ToBoolean(bo))
            {
                GoodsOut.OutType = "1";
                _isInOrPut = true;
            }
            else
            {
                GoodsOut.OutType = "2";
            }
        }

        public ICommand OutCommand
        {
            get { return new DelegateCommand<object>(ExcuteOutCommand); }
        }

        private void ExcuteOutCommand(object bo)
        {
            if (Convert.ToBoolean(bo))
            {
                GoodsOut.OutType = "2";
                _isInOrPut = false;
            }
            else
            {
                GoodsOut.OutType = "1";
            }
        }

        #endregion

        public ICommand OkCommand
        {
            get { return new DelegateCommand<object>(SelectWoods); }
        }

        public ICommand AddRowCommand
        {
            get { return new DelegateCommand<object>(ExcuteAddRowCommand); }
        }

        private void ExcuteAddRowCommand(object obj)
        {
            // The new line carries the current OutCode. Its null GoodsName counts as unnamed
            // wherever IsNullOrEmpty is checked.
            var twGoods = new GoodsOut {OutCode = GoodsOut.OutCode};
            twGoods.PropertyChanged += twGoods_PropertyChanged;
            ObservableCollection.Add(twGoods);
        }

        /// <summary>
        /// Set by SelectWoods so that the GoodsName change it causes is not treated as typing;
        /// twGoods_PropertyChanged clears the flag and enables saving.
        /// </summary>
        private bool isEditOver = false;
        /// <summary>
        /// Fills CuttentGoods from the picked stock item with a count of 1 and the item's MiniPrice
        /// as both price and total. Example: MiniPrice 4.20 gives a total of 4.20. CuttentGoods
        /// must be set and the argument must be a WGoods, otherwise a NullReferenceException
        /// follows.
        /// </summary>
        public void SelectWoods(object wtList)
        {
            isEditOver = true;
            var detail = new GoodsOut()
            {
                OutNum = 1,
                OutPrice = new decimal(0)
            };
            var wGoods = wtList as WGoods;
            // GoodsName is assigned first, while isEditOver is still true, so the line handler
            // returns without starting another search.
            CuttentGoods.GoodsName = wGoods.GoodsTitle;
            CuttentGoods.GoodsCode = wGoods.GoodsCode;
            CuttentGoods.OutPrice = wGoods.MiniPrice;
            CuttentGoods.OutNum = detail.OutNum;
            CuttentGoods.TotalMoney = (decimal) detail.OutNum.Value*wGoods.MiniPrice;
            // Once a goods item is on a line, the warehouse and supplier combo boxes lock;
            // ExcuteDelCommand unlocks them when no named line remains.
            ComBoxIsEnable = false;
            IsOpenPop = false;
        }

        #region 查看库存命令

        public ICommand OpenTipCommand
        {
            get
            {
                // Created once and cached; IsOpenCommand makes it always executable.
                return _openCommand ??
                       (_openCommand = new RelayCommand(param => ExcuteOpenCommand(), param => IsOpenCommand));
            }
        }

        public bool IsOpenCommand
        {
            get { return true; }
        }

        /// <summary>
        /// Reloads the goods of the current warehouse before showing the popup, so the list matches
        /// the latest selection.
        /// </summary>
        private void ExcuteOpenCommand()
        {
            GetAllGoods();
            IsOpenPop = true;
        }

        #endregion

        /// <summary>
        /// The grid line that SelectWoods writes into; it is null until it is assigned.
        /// </summary>
        public GoodsOut CuttentGoods
        {
            get { return _currentGoods; }
            set
            {
                _currentGoods = value;
                RaisePropertyChanged("CuttentGoods");
            }
        }

        /// <summary>
        /// Lines of the check-out; the setter raises a change notice, but lines set through it are
        /// not subscribed here.
        /// </summary>
        public ObservableCollection<GoodsOut> ObservableCollection
        {
            get
            {
                return _obsTwGoodsInDetail ?? (_obsTwGoodsInDetail = new ObservableCollection<GoodsOut>());
            }
            set { _obsTwGoodsInDetail = value; RaisePropertyChanged("ObservableCollection"); }
        }

        /// <summary>
        /// Runs for every subscribed line. A name change searches stock matching the typed text;
        /// count or price changes recompute the line total and the header totals.
        /// </summary>
        private void twGoods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var twGoods = sender as GoodsOut;
            if (twGoods == null)
                return;
            // A blank name closes the popup, whichever property changed.
            if (string.IsNullOrEmpty(twGoods.GoodsName))
            {
                IsOpenPop = false;
            }
            var propertyName = e.PropertyName;
            if (propertyName == "GoodsName")
            {
                if (isEditOver)
                {
                    isEditOver = false;
                    IsSave = true;
                    return;
                }
                // The typed name is matched against the goods' Spell field. The fallback to
                // TwWarehouses[0] requires at least one loaded warehouse.
                var wGoods = new TWGoods {Spell = twGoods.GoodsName};
                if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
                {
                    wGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
                }
                else
                {
                    wGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
                }
                ObsTwGoodses = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(wGoods, "1");

                IsOpenPop = true;
            }
            else if (propertyName == "OutNum")
            {
                // A count cleared to null is priced as one unit, as in the OutPrice branch
                // below. Example: 3 units at 2.50 give a line
                // total of 7.50.
                twGoods.TotalMoney = (decimal) (twGoods.OutNum ?? 1)*twGoods.OutPrice;
                _SumMoney = ObservableCollection.Sum((GoodsOut a) => a.TotalMoney);
                GoodsOut.OutMoney = ObservableCollection.Sum((GoodsOut a) => a.TotalMoney.GetValueOrDefault());
            }
            else if (propertyName == "OutPrice")
            {
                // Same recompute as the OutNum branch; a null count again counts as one unit.
                twGoods.TotalMoney = (decimal) (twGoods.OutNum ?? 1)*twGoods.OutPrice;
                _SumMoney = ObservableCollection.Sum((GoodsOut a) => a.TotalMoney);
                GoodsOut.OutMoney = ObservableCollection.Sum((GoodsOut a) => a.TotalMoney.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Looks up the given text in the current warehouse's stock. No match disables saving,
        /// shows a message box and puts the text in ErrorTip. With matches, a current line without
        /// a price gets the first match through SelectWoods, then saving is enabled and the error
        /// tip is cleared.
        /// </summary>
        public void GetGoodList(string wGoods)
        {
            var twGoods = new TWGoods {Spell = wGoods};
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else
            {
                twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }
            var wgoodses = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods, "1");
            if (wgoodses.Count <= 0)
            {
                IsSave = false;
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ISEXISTGOOD });
                ErrorTip = wGoods + Constants.ISEXISTGOOD;
            }
            else
            {
                if (CuttentGoods.OutPrice == null)
                {
                    SelectWoods(wgoodses[0]);
                }
                IsSave = true;
                ErrorTip = "";
            }
        }
    }
}
