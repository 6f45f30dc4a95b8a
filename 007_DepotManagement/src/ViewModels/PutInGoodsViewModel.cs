/*
 * Drives a goods-in form. Refresh loads warehouses, suppliers and bank accounts through
 * ServiceConnect.WareHouseConnect, and adds five blank rows, each subscribed to
 * twGoods_PropertyChanged. Choosing a warehouse or supplier writes its code into the GoodsIn
 * header. It also stores the code in twGoodsStore or twSupplier, so a later Refresh can select the
 * same entry again. Editing a row's name searches goods for a popup, and OkCommand copies the
 * chosen goods into CuttentGoods. Quantity and price edits recompute line totals, _SumMoney and
 * GoodsIn.InMoney, which in turn recomputes the rebate. The save command validates the form, posts
 * the header, details and payment, prints and asks the view to close. OnDispose resets the state,
 * and Refresh must run before the next order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Common.ViewModelBase;
using Model;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Depot;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using DepotManagement.ChildWindow;
using System.ComponentModel;
using GalaSoft.MvvmLight.Messaging;
using Common.Command;
using Common.Event;

namespace DepotManagement.ViewModels
{
    /// <summary>
    /// 进货ViewModel
    /// </summary>
    public class PutInGoodsViewModel : BaseViewModel
    {
        #region 成员变量
        /// <summary>
        /// 销毁
        /// </summary>
        public bool IsDispose = true;

        /// <summary>
        /// 编辑完成
        /// </summary>
        private bool isEditOver = false;

        /// <summary>
        /// 银行账号
        /// </summary>
        private ObservableCollection<THBankAccount> _twBank;

        /// <summary>
        /// 供应商
        /// </summary>
        private ObservableCollection<TWSupplier> _twSuppliers;

        /// <summary>
        /// 供应商
        /// </summary>
        private TWSupplier twSupplier = new TWSupplier();

        /// <summary>
        /// 选择银行账号
        /// </summary>
        private THBankAccount _selectTwBank;

        /// <summary>
        /// 选择供应商
        /// </summary>
        private TWSupplier _selectTwSuppliers;

        /// <summary>
        /// 进货单
        /// </summary>
        private Model.GoodsIn _goodsIn;

        /// <summary>
        /// 保存
        /// </summary>
        private bool isSave;

        /// <summary>
        /// 物品
        /// </summary>
        private ObservableCollection<WGoods> _obsTwGoodses;

        /// <summary>
        /// 仓库
        /// </summary>
        private ObservableCollection<TWWarehouse> _twWarehouses;

        /// <summary>
        /// Backing field for SelectTwWarehouse. The getter turns null into an empty warehouse, so
        /// code that reads SelectTwWarehouse.WarehouseCode never meets a null object.
        /// </summary>
        private TWWarehouse _selectTwWarehous;

        /// <summary>
        /// 开关弹窗
        /// </summary>
        private bool _isOpenPop;

        /// <summary>
        /// 给供应商付的钱
        /// </summary>
        private decimal _giveMoney ;


        /// <summary>
        /// 商品库存
        /// </summary>
        private TWGoodsStore twGoodsStore = new TWGoodsStore();

        /// <summary>
        /// 当前商品
        /// </summary>
        private PutInGoods _currentGoods;

        /// <summary>
        /// 进货商品
        /// </summary>
        private ObservableCollection<PutInGoods> _obsTwGoodsInDetail;

        /// <summary>
        ///总金额
        /// </summary>
        private decimal? _SumMoney;

        /// <summary>
        /// 回收操作 为true表示进货操作，为false表示回收操作
        /// </summary>
        private bool _isInOrPut = true;

        /// <summary>
        /// Cached, so OpenTipCommand always returns the same instance. The delete, copy, save,
        /// type, OK and add-row commands below build a new DelegateCommand on every get.
        /// </summary>
        private ICommand _openCommand;

        private ICommand _saveCommand;

        private ICommand _okCommand;

        private ICommand _addRowCommand;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public PutInGoodsViewModel()
        {
            // Loading runs in the constructor, so the lists, selections and the five starting rows
            // exist before the view binds.
            Refresh();
        }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public void Refresh()
        {
            // A cleared IsDispose marks the view model as live again, and OnDispose sets it back
            // to true.
            if (IsDispose)
            {
                IsDispose = false;
            }

            // Each selection setter copies its code into GoodsIn. After these calls the header
            // holds the remembered warehouse and supplier, or the first ones in the lists.
            GetWarehouse();
            GetWSupplier();
            ErrorTip = "";
            GetAccount();

            //进货单默认 只加载 5行
            for (int i = 0; i < 5; i++)
            {
                PutInGoods goods = new PutInGoods
                                       {
                                           GoodsName = "",
                                       };

                // Without this subscription a row's edits would neither update the totals nor open
                // the goods popup.
                goods.PropertyChanged += twGoods_PropertyChanged;
                // OnDispose replaces the row collection, so after a reopen Refresh starts from an
                // empty list, and the bound view is told of the new instance.
                ObservableCollection.Add(goods);
            }
        }

        public void GetAccount()
        {
            ObservableCollection<THBankAccount> bankAccounts = ServiceConnect.WareHouseConnect.SearchHBankAccount(new THBankAccount(), "1");
            // The placeholder at index 0 becomes the default selection. Save decides whether an
            // account was chosen by testing SelectTwBank.AccountNo for null, and checks that
            // against GiveMoney.
            bankAccounts.Insert(0, new THBankAccount{AccountName = "请选择"});
            SelectTwBank = bankAccounts[0];
            TwBank = bankAccounts;
        }

        /// <summary>
        /// 销毁数据
        /// </summary>
        public override void OnDispose()
        {
            // Clears the payment, the remembered codes and the rows, and starts a new order
            // header, so the next use starts as a fresh order.
            IsSave = false;
            IsDispose = true;
            GiveMoney = 0;
            // New twSupplier and twGoodsStore objects forget the remembered codes, so the next
            // GetWSupplier and GetWarehouse select the first supplier and the first warehouse.
            twSupplier = new TWSupplier();
            twGoodsStore = new TWGoodsStore();

            // The new header has no supplier or warehouse code until Refresh runs the selection
            // setters again, and until then the save refuses it.
            GoodsIn = new GoodsIn
                      {
                          InTime = DateTime.Now,
                          InType = "1"
                      };

            // The GoodsIn getter subscribes only the orders it creates itself. An order set
            // through the setter needs this line, or rebate recomputation stops.
            GoodsIn.PropertyChanged += _goodsIn_PropertyChanged;
            ObservableCollection = new ObservableCollection<PutInGoods>();
        }

        #endregion

        #region 相关查询

        /// <summary>
        /// 查询供应商
        /// </summary>
        private void GetWSupplier()
        {
            TWSupplier ssname = new TWSupplier();

            try
            {
                TwSuppliers = ServiceConnect.WareHouseConnect.SearchWSupplier(ssname, "1");

                // With no suppliers a message is shown and nothing is selected.
                // GoodsIn.SupplierCode then stays empty and the save is refused.
                if (TwSuppliers.Count <= 0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = "还没有供应商，请添加供应商。"

                    });
                    return;
                }

                // twSupplier holds the code written by the SelectTwSuppliers setter, so a Refresh
                // keeps the user's supplier. After OnDispose the code is empty and the first
                // supplier is taken.
                if (!string.IsNullOrEmpty(twSupplier.SupplierCode))
                {
                    SelectTwSuppliers = TwSuppliers.First(a => a.SupplierCode == twSupplier.SupplierCode);
                }
                else
                {
                    SelectTwSuppliers = TwSuppliers[0];
                }
                
            }
            catch (Exception)
            {
                #region 异常处理
                // throw; rethrows the same exception with its stack, so a failed query reaches
                // Refresh and the constructor.
                throw;
                #endregion
            }
        }

        /// <summary>
        /// 查询仓库
        /// </summary>
        private void GetWarehouse()
        {
            TWWarehouse twWarehouse = new TWWarehouse();

            try
            {
                TwWarehouses = ServiceConnect.WareHouseConnect.SearchWWarehouse(twWarehouse, "1");

                // Restores the warehouse remembered in twGoodsStore. The Any test makes a
                // remembered code that is no longer listed fall through to the first warehouse.
                if (!string.IsNullOrEmpty(twGoodsStore.WarehouseCode) && TwWarehouses.Any(a => a.WarehouseCode == twGoodsStore.WarehouseCode))
                {
                    SelectTwWarehouse = TwWarehouses.First(a => a.WarehouseCode == twGoodsStore.WarehouseCode);
                }
                else if (TwWarehouses.Count > 0)
                {
                    // With no warehouses nothing is selected, so GoodsIn.WarehouseCode stays empty
                    // and the save is refused.
                    SelectTwWarehouse = TwWarehouses[0];
                }
                
            }
            catch (Exception)
            {
                #region 异常处理
                throw;
                #endregion
            }
        }

        #endregion

        /// <summary>
        /// Reacts only to InMoney. Other header changes, including the Rebate set here, fall
        /// through the switch, so setting Rebate does not loop.
        /// </summary>
        void _goodsIn_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string proName = e.PropertyName;

            switch (proName)
            {
                case "InMoney":  //进货金额

                    decimal Rebate = 0;

                    #region 折扣

                    // Rebate is InMoney as a percentage of _SumMoney, the row total. Math.Round to
                    // 2 places uses banker's rounding by default. Example: rows summing to 200
                    // with InMoney set to 180 give 90.00. When the row handler writes the same sum
                    // into both, the result is 100. A null or zero total gives 0 and avoids a
                    // division by zero.
                    if (_SumMoney.HasValue
                        && _SumMoney != 0
                        ) //总金额
                        Rebate = GoodsIn.InMoney.GetValueOrDefault() / _SumMoney.Value * 100;

                    //进货折扣 保留两位小数

                    #endregion

                    GoodsIn.Rebate = Math.Round(Rebate, 2);
                    break;
            }
        }

        /// <summary>
        /// 获取单据号
        /// </summary>
        public void GetSerialNo( )
        {
            // The save fetches a fresh number with the same prefix constant, so the number set
            // here is replaced when saving.
            GoodsIn.InCode = ServiceConnect.WareHouseConnect.GetSerialNo(Common.Constants.WRKD);
        }

        #region Combox联动查询

        /// <summary>
        /// 查询全部商品 不输入拼音搜索
        /// </summary>
        private void GetAllGoods()
        {
            // Lists goods held by the selected warehouse. SaleByZero is 1 here, while the popup
            // queries pass 0.
            TWGoods twGood = new TWGoods();
            twGood.SaleByZero = 1;

            //判断当前仓库是否为NULL
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGood.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
            {
                // The first warehouse is the fallback when none is selected. With no warehouses
                // the code stays empty and the check below asks for one.
                twGood.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }

            if (string.IsNullOrWhiteSpace(twGood.Warehouse_Code))
            {
                // When no warehouse is found, the current goods list is cleared before the user is
                // asked to pick one.
                _obsTwGoodses.Clear();

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = Common.Constants.SElECTWWAREHOUSE
                });

                return;
            }

            #region 根据仓库应该点击直接弹出 查询是否有重复商品

            IsOpenPop = true;
            // Assigns the backing field directly, so no ObsTwGoodses change notification is raised
            // for this result.
            _obsTwGoodses = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGood, "1");

            #endregion
        }

        /// <summary>
        /// Searches goods by spell text within the warehouse. If nothing matches, it disables
        /// saving and sets ErrorTip. If something matches, it fills the current row from the first
        /// match, but only when that row has no price yet.
        /// </summary>
        public void GetGoodList(string wGoods)
        {
            TWGoods twGood = new TWGoods();

            //根据商品拼音进行模糊查询
            twGood.Spell = wGoods;

            //判断当前仓库是否为NULL
            if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
            {
                twGood.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
            }
            else if (TwWarehouses.Count > 0)
            {
                twGood.Warehouse_Code = TwWarehouses[0].WarehouseCode;
            }

            // With no warehouse code it returns quietly and leaves IsSave and ErrorTip as they
            // were.
            if (string.IsNullOrWhiteSpace(twGood.Warehouse_Code))
            {

                return;
            }

            ObservableCollection<WGoods> tList = ServiceConnect.WareHouseConnect.SelectTWGoodsStore(twGood, "1");

            if (tList.Count <= 0)
            {
                IsSave = false;

                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = Common.Constants.ISEXISTGOOD
                });
                // The tip names the input. Typing "abc" with no match gives "abc" followed by the
                // constant's text.
                ErrorTip = wGoods + Common.Constants.ISEXISTGOOD;
                return;
            }

            //价格为空
            if (!CuttentGoods.InPrice.HasValue)
            {
                // Only a row without a price takes the first match. A row that already has a price
                // keeps its goods and price, yet IsSave still becomes true below.
                SelectWoods(tList[0]);
            }

            IsSave = true;
            ErrorTip = "";

        }

        /// <summary>
        /// 物品属性改变处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void twGoods_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only PutInGoods rows are handled, and any other sender is ignored.
            var goods = sender as PutInGoods;

            if (goods == null)
                return;

            // Any change on a row whose name is empty closes the popup, including quantity and
            // price edits and clearing the name itself.
            if (string.IsNullOrEmpty(goods.GoodsName))
            {
                IsOpenPop = false;
            }

            switch (e.PropertyName)
            {
                case "GoodsName":

                    // isEditOver is a one-shot flag. When it is set, the next name change only
                    // clears it and enables saving, with no search.
                    if (isEditOver)
                    {
                        isEditOver = false;
                        IsSave = true;
                        return;
                    }

                    TWGoods twGoods = new TWGoods();

                    //根据商品拼音进行模糊查询
                    twGoods.Spell = goods.GoodsName;


                    //判断当前仓库是否为NULL
                    if (!string.IsNullOrWhiteSpace(SelectTwWarehouse.WarehouseCode))
                    {
                        twGoods.Warehouse_Code = SelectTwWarehouse.WarehouseCode;
                    }
                    else if (TwWarehouses != null && TwWarehouses.Count > 0)
                    {
                        twGoods.Warehouse_Code = TwWarehouses[0].WarehouseCode;
                    }

                    // The warehouse code here only decides whether the search goes ahead. The
                    // query below sends just the spell and SaleByZero 0.
                    if (string.IsNullOrWhiteSpace(twGoods.Warehouse_Code))
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                        {
                            Message = Common.Constants.SElECTWWAREHOUSE
                        });
                        return;
                    }

                    // The result replaces ObsTwGoodses with a change notification and the popup
                    // opens. OkCommand then passes the chosen item to SelectWoods.
                    ObsTwGoodses = ServiceConnect.WareHouseConnect.SearchWGoods(new TWGoods
                                                                                    {
                                                                                        Spell = goods.GoodsName,
                                                                                        SaleByZero = 0
                                                                                    }, "1");

                    IsOpenPop = true;

                    break;
                // These cases must match exactly the property names that PutInGoods raises for its
                // quantity and price.
                case "_goods_num":

                    // Line total is quantity times price, using 1 when no quantity is entered.
                    // Example: 3 × 12.5 = 37.5, and no quantity × 12.5 = 12.5. A null price gives
                    // a null total. Setting TotalMoney re-enters this handler under "TotalMoney",
                    // which does nothing.
                    goods.TotalMoney = (decimal)(goods.GoodsNum.HasValue ? goods.GoodsNum : 1) * goods.InPrice;

                    // _SumMoney must be set before InMoney. Setting InMoney fires
                    // _goodsIn_PropertyChanged, which divides by _SumMoney, so the reverse order
                    // would compute the rebate from the old total. The nullable Sum skips null
                    // totals and returns 0 when every total is null.
                    _SumMoney = ObservableCollection.Sum(a => a.TotalMoney); //计算总金额

                    GoodsIn.InMoney = ObservableCollection.Sum(a => a.TotalMoney);

                    break;
                case "_in_price":
                    // Same rule as the quantity case: this row's total is recomputed first, then
                    // the order totals.
                    goods.TotalMoney = (decimal)(!goods.GoodsNum.HasValue ? 1 : goods.GoodsNum) * goods.InPrice;

                    //保存总金额
                    _SumMoney = ObservableCollection.Sum(a => a.TotalMoney); //计算总金额
                    GoodsIn.InMoney = ObservableCollection.Sum(a => a.TotalMoney);
                    break;
                // This case recalculates nothing, so the TotalMoney change raised above ends the
                // re-entry here.
                case "TotalMoney":

                    break;
            }
        }

        /// <summary>
        /// 银行账户列表
        /// </summary>
        public ObservableCollection<THBankAccount> TwBank
        {
            get
            {
                // The list getters create empty collections on first read, so bindings and the
                // Count checks never see null.
                if (_twBank == null)
                {
                    _twBank = new ObservableCollection<THBankAccount>();
                }
                return _twBank;
            }
            set
            {
                _twBank = value;
                RaisePropertyChanged("TwBank");
            }
        }

        /// <summary>
        /// 供应商列表
        /// </summary>
        public ObservableCollection<TWSupplier> TwSuppliers
        {
            get
            {
                if (_twSuppliers == null)
                {
                    _twSuppliers = new ObservableCollection<TWSupplier>();
                }
                return _twSuppliers;
            }
            set
            {
                _twSuppliers = value;
                RaisePropertyChanged("TwSuppliers");
            }
        }

        /// <summary>
        /// 选择的银行账户
        /// </summary>
        public THBankAccount SelectTwBank
        {
            get
            {
                if (_selectTwBank == null)
                {
                    _selectTwBank = new THBankAccount();
                }

                return _selectTwBank;
            }
            set
            {
                _selectTwBank = value;
                RaisePropertyChanged("SelectTwBank");
            }
        }

        /// <summary>
        /// 选择的供应商
        /// </summary>
        public TWSupplier SelectTwSuppliers
        {
            get
            {
                if (_selectTwSuppliers == null)
                {
                    _selectTwSuppliers = new TWSupplier();
                }

                return _selectTwSuppliers;
            }
            set
            {
                _selectTwSuppliers = value;
                RaisePropertyChanged("SelectTwSuppliers");

                // The code is stored in twSupplier so Refresh can restore the supplier, and in the
                // header that the save sends.
                twSupplier.SupplierCode = _selectTwSuppliers.SupplierCode;

                // The GoodsIn getter never returns null, so this test always passes. The first
                // access creates the order.
                if (GoodsIn != null)
                    GoodsIn.SupplierCode = _selectTwSuppliers.SupplierCode;
            }
        }

        /// <summary>
        /// 进货单
        /// </summary>
        public GoodsIn GoodsIn
        {
            get
            {
                if (_goodsIn == null)
                {

                    // An order created on first read starts with the current time, InMoney 0 and
                    // InType "1", and is subscribed for rebate recomputation. The setter does not
                    // subscribe, so a caller that assigns an order subscribes it, as OnDispose
                    // does.
                    _goodsIn = new GoodsIn
                               {
                                   InTime = DateTime.Now,
                                   InMoney = 0,
                                   InType = "1"
                               };

                    _goodsIn.PropertyChanged += _goodsIn_PropertyChanged;
                }


                return _goodsIn;
            }
            set
            {
                _goodsIn = value;
                RaisePropertyChanged("GoodsIn");
            }
        }

        /// <summary>
        /// 保存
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

        /// <summary>
        /// 物品列表
        /// </summary>
        public ObservableCollection<Model.WGoods> ObsTwGoodses
        {
            get
            {
                if (_obsTwGoodses == null)
                {
                    _obsTwGoodses = new ObservableCollection<Model.WGoods>();
                }
                return _obsTwGoodses;
            }
            set
            {
                _obsTwGoodses = value;
                RaisePropertyChanged("ObsTwGoodses");
            }
        }

        /// <summary>
        /// 仓库列表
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
        /// 选择仓库
        /// </summary>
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

                // twGoodsStore keeps the code so GetWarehouse can restore this warehouse on the
                // next Refresh.
                twGoodsStore.WarehouseCode = _selectTwWarehous.WarehouseCode;

                if (GoodsIn != null)
                    GoodsIn.WarehouseCode = _selectTwWarehous.WarehouseCode;
            }
        }

        /// <summary>
        /// 是否弹出Tip事件
        /// </summary>
        public bool IsOpenPop
        {
            get { return _isOpenPop; }
            // The search paths open the popup. SelectWoods closes it, and so does any change on a
            // row with an empty name.
            set { _isOpenPop = value; RaisePropertyChanged("IsOpenPop"); }
        }

        /// <summary>
        /// 给供应商付的钱
        /// </summary>
        public decimal GiveMoney
        {
            get { return _giveMoney; }
            set { _giveMoney = value; RaisePropertyChanged("GiveMoney"); }
        }

        /// <summary>
        /// 当前商品
        /// </summary>
        public PutInGoods CuttentGoods
        {
            // The row that a popup choice is written into. The getter does not create one, so
            // GetGoodList and SelectWoods rely on it being set first.
            get { return _currentGoods; }
            set { _currentGoods = value; RaisePropertyChanged("CuttentGoods"); }
        }

        /// <summary>
        /// 商品
        /// </summary>
        public ObservableCollection<Model.PutInGoods> ObservableCollection
        {
            get
            {
                if (_obsTwGoodsInDetail == null)
                {
                    _obsTwGoodsInDetail = new ObservableCollection<PutInGoods>();
                }

                // The grid's rows. Every row added in this class is subscribed to
                // twGoods_PropertyChanged, and the order totals are sums over this collection.
                return _obsTwGoodsInDetail;
            }
            set
            {
                _obsTwGoodsInDetail = value;
                RaisePropertyChanged("ObservableCollection");
            }
        }

        #endregion

        /// <summary>
        /// 弹窗确定时 选中的商品
        /// </summary>
        public void SelectWoods(object wtList)
        {
            // Only its GoodsNum of 1 is used, as the fallback quantity below.
            var goodsinDetail = new PutInGoods
                                     {
                                         GoodsNum = 1,
                                         InPrice = 0
                                     };

            // No chosen item only closes the popup and leaves the row untouched.
            if (wtList == null)
            {
                IsOpenPop = false;
                return;
            }

            // Expects the WGoods item picked in the popup.
            WGoods twGoods = wtList as WGoods;
            // If the row raises its name change, twGoods_PropertyChanged searches and reopens the
            // popup. Closing the popup at the end of this method, after these assignments, leaves
            // it shut.
            CuttentGoods.GoodsName = twGoods.GoodsTitle;
            CuttentGoods.GoodsCode = twGoods.GoodsCode;

            // The goods' MiniPrice becomes the row's purchase price.
            CuttentGoods.InPrice = twGoods.MiniPrice;
            // Copies the current order number, which is empty until a serial number is fetched.
            // Saved details take their InCode from GoodsIn anyway.
            CuttentGoods.InCode = GoodsIn.InCode;

            // The total is the row's quantity, or the default quantity 1 when none is entered,
            // times the price just copied from the chosen goods.
            CuttentGoods.TotalMoney = (decimal)(CuttentGoods.GoodsNum ?? goodsinDetail.GoodsNum).Value * CuttentGoods.InPrice;

            IsOpenPop = false;
            IsSave = true;
        }

        #region  保存 增加 删除

        /// <summary>
        /// 打开弹窗
        /// </summary>
        public ICommand OpenTipCommand
        {
            get
            {
                if (_openCommand == null)
                {
                    // CanExecute comes from IsOpenCommand, which is always true, so the command is
                    // never disabled.
                    _openCommand = new RelayCommand(param => this.ExcuteOpenCommand(), param => this.IsOpenCommand);
                }
                return _openCommand;
            }
        }

        public bool IsOpenCommand { get { return true; } }

        private void ExcuteOpenCommand()
        {
            // Lists goods with SaleByZero 0 and no spell or warehouse filter, then opens the
            // popup.
            ObsTwGoodses = ServiceConnect.WareHouseConnect.SearchWGoods(new TWGoods{SaleByZero = 0}, "1");
            IsOpenPop = true;
        }



        public ICommand DelCommand
        {
            get { return new DelegateCommand<PutInGoods>(this.ExcuteDelCommand); }
        }
        public ICommand CopyCommand
        {
            get { return new DelegateCommand<PutInGoods>(this.ExcuteCopyCommand); }
        }

        /// <summary>
        /// Adds a blank subscribed row. The passed row's name, quantity and price are not carried
        /// over.
        /// </summary>
        private void ExcuteCopyCommand(PutInGoods obj)
        {
            PutInGoods goods = new PutInGoods
            {
                GoodsName = "",
            };

            goods.PropertyChanged += twGoods_PropertyChanged;
            _obsTwGoodsInDetail.Add(goods);
        }

        private void ExcuteDelCommand(PutInGoods obj)
        {
            // At least one row always stays, so the grid keeps an editable line. With one row
            // left, only ErrorTip is set.
            if (ObservableCollection.Count > 1)     //只剩最后一个就不能删除了
            {
                ObservableCollection.Remove(obj);
            }
            else
            {
                ErrorTip = "!已是最后一行";
            }
            // Totals are recomputed in both branches, and setting InMoney also updates the rebate.
            // Example: row totals 10, 20 and null drop to a sum of 10 once the 20 row is removed.
            _SumMoney = ObservableCollection.Sum(a => a.TotalMoney); //计算总金额
            GoodsIn.InMoney = ObservableCollection.Sum(a => a.TotalMoney);
        }

        /// <summary>
        /// 保存指令
        /// </summary>
        public ICommand SaveCommand
        {
            get { return new DelegateCommand<object>(this.ExcuteSaveCommand); }
        }

        private void ExcuteSaveCommand(object obj)
        {
            if (SelectTwSuppliers==null)
            {
                ErrorTip = "请选择供应商！";
                return;
            }

            if (SelectTwWarehouse == null)
            {
                ErrorTip = "请选仓库！";
                return;
            }

            // The payment and the account must agree. 50 with the placeholder account is refused,
            // 0 with a real account is refused, and 0 with the placeholder passes.
            if (GiveMoney < 0)
            {
                ErrorTip = "本次付款不能为负数！";
                return;
            }

            if (GiveMoney > 0 && SelectTwBank.AccountNo == null)
            {
                ErrorTip = "请选择付款账户！";
                return;
            }

            if (GiveMoney == 0 && SelectTwBank.AccountNo != null)
            {
                ErrorTip = "选择了付款账户，本次付款不能为零";
                return;
            }

            // Empty codes stop the save here. They come from empty supplier or warehouse lists, or
            // from a fresh order after OnDispose that had no Refresh.
            if (string.IsNullOrWhiteSpace(GoodsIn.SupplierCode))
            {
                ErrorTip = "供应商不能为空";
                return;
            }

            if (string.IsNullOrWhiteSpace(GoodsIn.WarehouseCode))
            {
                ErrorTip = "进货到（仓库不能为空）";
                return;
            }

            // A new serial number is fetched on every attempt, replacing any number from
            // GetSerialNo. It is stamped on the header and on every detail.
            GoodsIn.InCode = ServiceConnect.WareHouseConnect.GetSerialNo(Common.Constants.WRKD);
            List<TWGoodsInDetail> tList = new List<TWGoodsInDetail>();

            // Rows with empty names are skipped, so unused blank rows never block a save.
            foreach (var item in from item in ObservableCollection
                                 where !string.IsNullOrEmpty(item.GoodsName)
                                 select item)
            {

                // A null or negative quantity stops the whole save and names the row. Zero passes.
                if (item.GoodsNum < 0 || item.GoodsNum == null)
                {
                    ErrorTip = item.GoodsName + "数量不能为空";
                    return;
                }

                // Each detail takes the warehouse from the current selection and the price from
                // its row. The row's TotalMoney is not sent.
                TWGoodsInDetail twGoodsInDetail = new TWGoodsInDetail
                                                   {
                                                       WarehouseCode = SelectTwWarehouse.WarehouseCode,
                                                       GoodsCode = item.GoodsCode,
                                                       GoodsNum = item.GoodsNum,
                                                       InCode = GoodsIn.InCode,
                                                       InPrice = item.InPrice
                                                   };
                tList.Add(twGoodsInDetail);

            }

            // At least one named row is required.
            if (tList.Count <= 0)
            {
                ErrorTip = "最少选择一个物品！";
                return;
            }

            ErrorTip = null;

            // The array copy and ToList give SaveWGoodsIn a new list holding the same detail
            // objects.
            TWGoodsInDetail[] tWGoodsIns = new TWGoodsInDetail[tList.Count];
            tList.CopyTo(tWGoodsIns, 0);

            // The header copies GoodsIn. InMoney is the row sum, or whatever was assigned later,
            // and Rebate is the value the InMoney handler computed.
            var goodsIn = new TWGoodsIn
                            {
                                InCode = GoodsIn.InCode,
                                InMoney = GoodsIn.InMoney,
                                InType = GoodsIn.InType,
                                Operator = GoodsIn.Operator,
                                Rebate = GoodsIn.Rebate,
                                Remark = GoodsIn.Remark,
                                SupplierCode = GoodsIn.SupplierCode,
                                WarehouseCode = GoodsIn.WarehouseCode
                            };
            // The payment is GiveMoney from the selected account's Bankcode. It is sent even when
            // GiveMoney is 0.
            var twUnitAccount = new TWUnitAccount
            {
                Price = GiveMoney,
                BankCode = SelectTwBank.Bankcode
            };

            // On success it loads print data for this InCode, scoped to the current user's
            // HotelCode, prints it, reports success and asks the view to close.
            if (ServiceConnect.WareHouseConnect.SaveWGoodsIn(goodsIn, tWGoodsIns.ToList(),twUnitAccount))
            {
                //打印
                //获取数据源
                var de = ServiceConnect.HotelConnect.GetGoodInDataSource(goodsIn.InCode, ((THUser)Common.User.GetUser()).HotelCode);

                //打印
                PrintDocument.CommonPrintNew.Print(de, new PrintDocument.DocumentRenderer.GoodsInRenderer());
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                                                        {
                                                            Message = Common.Constants.SUCCESS
                                                        });
                // The Send overload with a target type delivers only to recipients of type
                // PutInGoodsView.
                Messenger.Default.Send<string, PutInGoodsView>("ClosePutInGoodsView");
            }
            else
            {
                // On failure the form stays open with its data and this tip.
                ErrorTip = "保存失败,确定数量和品名不为空";
            }
        }
        #endregion

        #region 定义Command

        /// <summary>
        /// 定义进货命令
        /// </summary>
        public ICommand InCommand
        {
            get { return new DelegateCommand<object>(this.ExcutePutOrInCommand); }
        }

        private void ExcutePutOrInCommand(object bo)
        {
            // Convert.ToBoolean accepts a bool or a "True"/"False" string, and null gives false.
            // True sets InType "1" and _isInOrPut true. False sets "2" and leaves the flag
            // unchanged. The save sends InType in the header.
            if (Convert.ToBoolean(bo))
            {
                GoodsIn.InType = "1";

                _isInOrPut = true;
            }
            else
            {
                GoodsIn.InType = "2";
            }
        }

        /// <summary>
        /// 定义回收命令
        /// </summary>
        public ICommand OutCommand
        {
            get { return new DelegateCommand<object>(this.ExcuteOutCommand); }
        }

        private void ExcuteOutCommand(object bo)
        {
            // Mirror of the in command: true sets InType "2" and clears _isInOrPut, and false sets
            // "1" and leaves the flag unchanged.
            if (Convert.ToBoolean(bo))
            {
                GoodsIn.InType = "2";

                _isInOrPut = false;
            }
            else
            {
                GoodsIn.InType = "1";
            }
        }

        /// <summary>
        /// 执行Tip点击命令
        /// </summary>
        public ICommand OkCommand
        {
            // Passes the command parameter, the popup's chosen item, straight to SelectWoods.
            get { return new DelegateCommand<object>(this.SelectWoods); }
        }

        public ICommand AddRowCommand
        {
            get { return new DelegateCommand<object>(this.ExcuteAddRowCommand); }
        }

        private void ExcuteAddRowCommand(object obj)
        {
            // The new row takes the current order number, which may still be empty, and is
            // subscribed so its edits update the totals.
            PutInGoods goods = new PutInGoods
            {
                InCode = GoodsIn.InCode,
            };

            goods.PropertyChanged += twGoods_PropertyChanged;
            ObservableCollection.Add(goods);
        }
        #endregion
    }
}
