/*
 * Backs the window for entering a stock-loss or stock-overage voucher. Construction loads the
 * warehouse list and picks a selection, then loads that warehouse's goods and seeds five blank
 * detail rows, each wired to twGoods_PropertyChanged. Typing a goods name in a row re-queries
 * matching goods and opens the pick-list. Picking one (SelectWoods) fills the row held in
 * CuttentGoods, locks the warehouse choice and enables saving, while Num or price edits recompute
 * the row total. Saving draws a fresh serial number, sends the header and every named row to the
 * warehouse service, and on success asks the LossOverDetail window to close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.ViewModelBase;
using DepotManagement.ChildWindow;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.NewModel;
using Model;
using Common.Event;

namespace DepotManagement.ViewModels
{
    public class LossOverDetailViewModel : BaseViewModel
    {
        #region 变量定义

        /// <summary>
        /// Holds only the selected warehouse code, kept in step by the SelectTwWarehouse setter, so
        /// GetWarehouse can restore the same selection after reloading the warehouse list.
        /// </summary>
        TWGoodsStore twGoodsStore = new TWGoodsStore();

        private LossOverDetailClient _currentGoods;
        private ObservableCollection<LossOverDetailClient> _lossOverDetailList;
        private DateTime _curDateTime = DateTime.Now;
        private ObservableCollection<WGoods> _twGoodsList;
        private LossOverClient _lossOverClient;
        private ObservableCollection<TWWarehouse> _twWarehouses;
        private TWWarehouse _selectTwWarehous;
        private bool _isOpenPop;
        private bool _comBoxIsEnable = true;
        private ICommand _openCommand;
        private ICommand _saveCommand;
        /// <summary>
        /// When true, the next GoodsName change on any row counts as finished input: the handler
        /// clears the flag and enables saving instead of running a goods search.
        /// </summary>
        private bool isEditOver = false;
        private bool isSave = false;
        #endregion

        #region 页面初始化
        public LossOverDetailViewModel()
        {
            this.Refresh();
        }

        /// <summary>
        /// Order matters: GetWarehouse must run first because GetAllGoods reads SelectTwWarehouse
        /// to filter the goods. Rows are appended, so a second call adds five more rows to any
        /// already present.
        /// </summary>
        public void Refresh()
        {
            GetWarehouse();//查询仓库
            GetAllGoods();//查询物品数据
            //初始化5条记录
            for (int i = 0; i < 5; i++)
            {
                // An empty GoodsName marks a row with no goods chosen; the save and delete steps
                // both skip or count rows by this test.
                var item = new LossOverDetailClient { GoodsName = "" };
                // Every row needs this handler; a row without it gets no goods search and no total
                // recalculation.
                item.PropertyChanged += twGoods_PropertyChanged;
                LossOverDetailList.Add(item);
            }
        }

        #endregion

        #region 加载数据
        /// <summary>
        /// 获取流水号
        /// </summary>
        private void GetSerialNo()
        {
            // Stores the service's next serial number for Constants.WPD as the header's voucher
            // code.
            LossOverClient.VoucherCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WPD);
        }
        /// <summary>
        /// 获取所有物品档
        /// </summary>
        private void GetAllGoods()
        {
            var model = new TWGoods();
            // The warehouse filter falls back from the current selection to the first listed
            // warehouse; with neither, the query goes out with no warehouse code.
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                model.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
                model.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(model, "1");//取得物品信息
        }

        #endregion

        #region 属性定义
        /// <summary>
        /// 点击品名的时候物品的信息
        /// </summary>
        public LossOverDetailClient CuttentGoods
        {
            get { return _currentGoods; }
            set
            {
                // SelectWoods and GetGoodList write the chosen goods into whichever row this
                // holds, so it must point at the row being edited before either runs.
                _currentGoods = value;
                RaisePropertyChanged("CuttentGoods");
            }
        }

        //初始化界面
        public override void OnDispose()
        {
            // Resets the form for reuse: a new header of type 1 that keeps the current warehouse
            // code, a new empty detail collection and an unlocked warehouse combo box.
            this.ErrorTip = "";
            LossOverClient = new LossOverClient { VoucherType = 1, WarehouseCode = SelectTwWarehouse.WarehouseCode };
            LossOverDetailList = new ObservableCollection<LossOverDetailClient>();
            var item = new LossOverDetailClient();
            item.PropertyChanged += twGoods_PropertyChanged;
            ComBoxIsEnable = true;
        }

        /// <summary>
        /// 盘盈盘亏单
        /// </summary>
        public ObservableCollection<LossOverDetailClient> LossOverDetailList
        {
            get
            {
                // Created on first read so Refresh and the row commands can add rows without a
                // null check.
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

        /// <summary>
        /// 物品信息
        /// </summary>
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

        /// <summary>
        /// 单据信息
        /// </summary>
        public LossOverClient LossOverClient
        {
            get
            {
                if (_lossOverClient == null)
                {
                    // A header made here starts with the current time and voucher type 1. The
                    // SelectTwWarehouse setter also reads this property, so the header can be
                    // created during warehouse selection.
                    _lossOverClient = new LossOverClient { CreateTime = DateTime.Now, VoucherType = 1 };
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
        /// 仓库
        /// </summary>
        private void GetWarehouse()
        {
            var model = new TWWarehouse();
            try
            {
                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(model, "1");
                // Selection goes through the SelectTwWarehouse setter, so the header's warehouse
                // code is updated too; an empty list leaves the selection unset.
                if (!string.IsNullOrEmpty(twGoodsStore.WarehouseCode) && TwWarehouses.Any(a => a.WarehouseCode == twGoodsStore.WarehouseCode))
                {
                    // A remembered code that is not in the reloaded list falls to the first
                    // warehouse below.
                    SelectTwWarehouse = TwWarehouses.First(a => a.WarehouseCode == twGoodsStore.WarehouseCode);
                }
                else if (TwWarehouses.Count > 0)
                    SelectTwWarehouse = TwWarehouses[0];
            }
            catch (Exception)
            {

                // The bare rethrow keeps the original stack trace, and a failed query propagates
                // out of the constructor.
                throw;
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
        /// 仓库信息
        /// </summary>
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

        /// <summary>
        /// 当前选择的仓库
        /// </summary>
        public TWWarehouse SelectTwWarehouse
        {
            get
            {
                // Returns a blank warehouse instead of null, so callers reading WarehouseCode get
                // a null or empty code rather than an exception when nothing is selected.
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
                // Copies the code into twGoodsStore, which GetWarehouse uses to restore the
                // selection, and into the header that ExcuteSaveCommand sends.
                twGoodsStore.WarehouseCode = _selectTwWarehous.WarehouseCode;

                LossOverClient.WarehouseCode = _selectTwWarehous.WarehouseCode;
            }
        }
        #endregion

        /// <summary>
        /// 物资列表是否打开(下拉框是否下拉)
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

        #region 命令定义

        /// <summary>
        /// 点击物品弹出下拉框
        /// </summary>
        public ICommand OpenTipCommand
        {
            get
            {
                if (_openCommand == null)
                {
                    // Built once and cached; its can-execute check, IsOpenCommand, always returns
                    // true.
                    _openCommand = new RelayCommand(param => ExcuteOpenCommand(), param => IsOpenCommand);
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
        /// <summary>
        /// 打开物品下拉框并加载物品
        /// </summary>
        private void ExcuteOpenCommand()
        {
            IsOpenPop = true;
            // Reloads goods with only the warehouse filter, so the pick-list shows that
            // warehouse's goods rather than the last spell search.
            GetAllGoods();
        }

        /// <summary>
        /// 物品选择之后
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                // A new command object is built on each read, unlike OpenTipCommand, which is
                // cached.
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(SelectWoods);
            }
        }
        /// <summary>
        /// 行新增
        /// </summary>
        public ICommand AddRowCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExcuteAddRowCommand);
            }
        }
        /// <summary>
        /// 行新增的具体命令
        /// </summary>
        /// <param name="obj"></param>
        private void ExcuteAddRowCommand(object obj)
        {
            // The row copies the header's current voucher code, but save builds detail records
            // from LossOverClient.VoucherCode rather than from this row value.
            var item = new LossOverDetailClient { VoucherCode = LossOverClient.VoucherCode };
            item.PropertyChanged += twGoods_PropertyChanged;
            LossOverDetailList.Add(item);
        }

        public void SelectWoods(object wtList)
        {
            // Expects a TWGoods. Its title, code and minimum price fill the current row, and the
            // quantity starts at 1. Picking locks the warehouse combo box until ExcuteDDelCommand
            // finds no named rows left.
            var tWGoods = wtList as TWGoods;
            CuttentGoods.GoodsName = tWGoods.GoodsTitle;
            CuttentGoods.GoodsCode = tWGoods.GoodsCode;
            CuttentGoods._in_price = tWGoods.MiniPrice;//进价
            CuttentGoods.VoucherCode = LossOverClient.VoucherCode;//单据号
            CuttentGoods.Num = 1;
            ComBoxIsEnable = false;
            IsOpenPop = false;
            IsSave = true;
        }

        private void twGoods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Shared by every detail row; only LossOverDetailClient senders are handled.
            var model = sender as LossOverDetailClient;
            if (model == null)
            {
                return;
            }

            // An emptied goods name closes the pick-list before the switch runs.
            if (string.IsNullOrEmpty(model.GoodsName))
            {
                IsOpenPop = false;
            }

            switch (e.PropertyName)
            {
                case "GoodsName":
                    {
                        if (isEditOver)
                        {
                            isEditOver = false;
                            IsSave = true;
                            return;
                        }

                        // Searches goods whose Spell matches the typed text in the selected
                        // warehouse, falling back to the first listed warehouse, and then opens
                        // the pick-list on the results.
                        var twGoods = new TWGoods();
                        twGoods.Spell = model.GoodsName;
                        if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
                        {
                            twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
                        }
                        else
                        {
                            twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
                        }
                        TwGoodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods, "1");
                        IsOpenPop = true;
                    }
                    break;
                case "Num":
                    // The total is quantity times unit price: Num 3 and price 2.5 give 7.5. A null
                    // price makes the lifted decimal multiply yield a null total.
                    model.TotalMoney = Convert.ToDecimal(model.Num) * model._in_price;
                    break;
                // Same formula as for Num, so editing either factor keeps the total current.
                case "_in_price":
                    model.TotalMoney = Convert.ToDecimal(model.Num) * model._in_price;
                    break;
                default: break;
            }
        }

        public ICommand DelCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<LossOverDetailClient>(ExcuteDDelCommand);
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        public ICommand CopyCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<LossOverDetailClient>(ExcuteCopyCommand);
            }
        }

        /// <summary>
        /// 复制的具体执行方法
        /// </summary>
        /// <param name="obj"></param>
        private void ExcuteCopyCommand(LossOverDetailClient obj)
        {
            var item = new LossOverDetailClient { GoodsName = "" };
            item.PropertyChanged += twGoods_PropertyChanged;
            LossOverDetailList.Add(item);
        }

        /// <summary>
        /// 删除的具体执行
        /// </summary>
        /// <param name="obj"></param>
        private void ExcuteDDelCommand(LossOverDetailClient obj)
        {
            // With several rows, the row is removed. If no remaining row names goods, the
            // warehouse choice is unlocked again.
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
                // The grid never ends up empty: the last row is swapped for a fresh, hooked blank
                // row, and ErrorTip tells the user it was the last one.
                LossOverDetailList.Remove(obj);
                var item = new LossOverDetailClient { GoodsName = "" };
                item.PropertyChanged += twGoods_PropertyChanged;
                LossOverDetailList.Add(item);
                this.ErrorTip = "!已是最后一行";
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExcuteSaveCommand);
            }
        }
        /// <summary>
        /// 执行点击保存按钮
        /// </summary>
        /// <param name="obj"></param>
        private void ExcuteSaveCommand(object obj)
        {
            // Saving needs a chosen warehouse; the blank placeholder returned by SelectTwWarehouse
            // has no code and stops here.
            if (string.IsNullOrEmpty(SelectTwWarehouse.WarehouseCode))
            {
                this.ErrorTip = "请选择仓库";
                return;
            }
            var list = new List<TWLossOverflowDetail>();
            // A new serial number is drawn on every save attempt, even when no row qualifies. This
            // call sits outside the try block, so a failure here goes to the caller.
            LossOverClient.VoucherCode = ServiceConnect.WareHouseConnect.GetSerialNo(Constants.WPD);
            foreach (var client in LossOverDetailList)
            {
                // Only rows with a goods name become detail records, so blank seed rows are
                // skipped. Every record takes the header's new voucher code.
                if (!string.IsNullOrEmpty(client.GoodsName))
                {
                    TWLossOverflowDetail detail = new TWLossOverflowDetail()
                    {
                        GoodsCode = client.GoodsCode,
                        Num = client.Num,
                        VoucherCode = LossOverClient.VoucherCode,
                        IsChanged = client.IsChanged
                    };
                    list.Add(detail);
                }
            }
            if (list.Count <= 0)
            {
                this.ErrorTip = "最少选择一个物品！";
                return;
            }
            var wGoodInDetails = new TWLossOverflowDetail[list.Count];
            list.CopyTo(wGoodInDetails, 0);

            // Header values come from LossOverClient, including the VoucherType set by InCommand
            // or OutCommand and the warehouse code set through SelectTwWarehouse.
            var inModel = new TWLossOverflow
            {
                HotelCode = LossOverClient.HotelCode,
                Id = LossOverClient.Id,
                VoucherCode = LossOverClient.VoucherCode,
                VoucherType = LossOverClient.VoucherType,
                Operator = LossOverClient.Operator,
                Remark = LossOverClient.Remark,
                WarehouseCode = LossOverClient.WarehouseCode
            };
            try
            {
                // A false result and a thrown exception both keep the window open and report
                // through ErrorTip.
                if (ServiceConnect.WareHouseConnect.SaveWLossOverflow(inModel, wGoodInDetails.ToList()))
                {
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.SUCCESS });
                    // MVVM Light delivers this string only to recipients registered as type
                    // LossOverDetail.
                    Messenger.Default.Send<string, LossOverDetail>("CloseLossOverDetail");    //关闭窗口
                }
                else
                {
                    this.ErrorTip = "保存失败,确定数量和品名不为空";
                }
            }
            catch (Exception ex)
            {
                this.ErrorTip = ex.Message;
            }
        }

        /// <summary>
        /// 入库单
        /// </summary>
        public ICommand InCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExcutePutOrInCommand);
            }
        }
        /// <summary>
        /// 入库单的执行方法
        /// </summary>
        /// <param name="bo"></param>
        private void ExcutePutOrInCommand(object bo)
        {
            // True gives type 1 and false gives type 2. Convert.ToBoolean turns a null argument
            // into false, so a null parameter picks type 2.
            if (Convert.ToBoolean(bo))
            {
                LossOverClient.VoucherType = 1;
            }
            else
            {
                LossOverClient.VoucherType = 2;
            }
        }


        /// <summary>
        /// 出库单
        /// </summary>
        public ICommand OutCommand
        {
            get
            {
                return new Microsoft.Practices.Prism.Commands.DelegateCommand<object>(ExcuteOutCommand);
            }
        }
        /// <summary>
        /// 出库单的执行方法
        /// </summary>
        /// <param name="bo"></param>
        private void ExcuteOutCommand(object bo)
        {
            // Mirrors ExcutePutOrInCommand: true gives type 2 and false gives type 1, so both
            // toggles write the same field.
            if (Convert.ToBoolean(bo))
            {
                LossOverClient.VoucherType = 2;
            }
            else
            {
                LossOverClient.VoucherType = 1;
            }
        }
        #endregion

        /// <summary>
        /// Looks up goods by Spell for the typed text in the selected or first warehouse. With no
        /// match, saving is disabled and the user is told the goods do not exist. With matches, a
        /// row that has no price yet is filled from the first match, and saving is enabled.
        /// </summary>
        public void GetGoodList(string wGoods)
        {
            var twGoods = new TWGoods();
            twGoods.Spell = wGoods;
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else
            {
                twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }
            var goodsList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGoods, "1");
                if (goodsList.Count <= 0)
                {
                    this.IsSave = false;
                    CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = Constants.ISEXISTGOOD });
                    ErrorTip = wGoods + Constants.ISEXISTGOOD;

                }
                else
                {
                    // A null price marks a row not yet filled by SelectWoods; a row already filled
                    // keeps its goods.
                    if (CuttentGoods._in_price == null)
                    {
                        SelectWoods(goodsList[0]);
                    }
                        IsSave = true;
                        ErrorTip = "";
                    
                }
        }
        /// <summary>
        /// 选择之后ComboBox是否可以输入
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
        /// Raised as a property so the view can follow it. It is set true after a pick or a
        /// matching lookup, and false when GetGoodList finds nothing.
        /// </summary>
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
