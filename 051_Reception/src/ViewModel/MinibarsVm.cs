/*
 * Drives a minibar charging screen for one room order. A background thread started by the
 * constructor loads minibar stock and goods categories; the category and spell-code queries then
 * refill GoodsStoreList. AddCommand checks stock, settles a unit price and puts lines into the
 * temporary ThAccountsList, which DeleteCommand and ExcuteQueryStoreNum also edit. ExcuteStoreOk
 * rechecks every line's stock and totals the lines into the order's deposit fields. TallyProcess
 * either copies the lines into the caller's list held as AddAccountsList or GoodAccountsList (flag
 * "1" or "2") or, for any other flag, saves them to the server and prints a bill, while StoreList
 * serves as scratch space for each stock query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using Common.ViewModelBase;
using Common.Event;
using Model;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using System.Windows;
using Reception.AccountsProcessView;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using Common;
using PrintDocument;
using PrintDocument.DocumentRenderer;

namespace Reception.ViewModel
{
    public class MinibarsVm : BaseViewModel
    {
        /// <summary>
        /// Warehouse code sent with every stock query and stored on each new line. The constructor
        /// resets it to null, and because it is static the value is shared by every instance of
        /// this view model.
        /// </summary>
        private static string _warehouseCode;
        /// <summary>
        /// Order type of the room order, read in the constructor from current orders or else from
        /// history orders; it stays null when neither lookup finds the order.
        /// </summary>
        public string orderType;

        #region 属性绑定
        /// <summary>
        /// The getter creates an empty order on first read, so bindings and the totals code never
        /// get null; every property in this region follows the same lazy pattern and raises a
        /// change notification when set.
        /// </summary>
        private AccountsOrder _accountsOrders;
        public AccountsOrder AccountsOrders
        {
            get
            {
                if (_accountsOrders == null)
                {
                    _accountsOrders = new AccountsOrder();
                }
                return _accountsOrders;
            }
            set
            {
                _accountsOrders = value;
                RaisePropertyChanged("AccountsOrders");
            }
        }

        private ObservableCollection<GoodsStoreClient> _goodsStoreList;
        /// <summary>
        /// 商品列表
        /// </summary>
        public ObservableCollection<GoodsStoreClient> GoodsStoreList
        {
            get
            {
                if (_goodsStoreList == null)
                {
                    _goodsStoreList = new ObservableCollection<GoodsStoreClient>();
                }
                return _goodsStoreList;
            }
            set
            {
                _goodsStoreList = value;
                RaisePropertyChanged("GoodsStoreList");
            }
        }

        private ObservableCollection<GoodsStoreClient> _storeList;
        /// <summary>
        /// 商品列表
        /// </summary>
        public ObservableCollection<GoodsStoreClient> StoreList
        {
            get
            {
                if (_storeList == null)
                {
                    _storeList = new ObservableCollection<GoodsStoreClient>();
                }
                return _storeList;
            }
            set
            {
                _storeList = value;
                RaisePropertyChanged("StoreList");
            }
        }

        private GoodsStoreClient _selectGoods;
        /// <summary>
        /// 选择商品
        /// </summary>
        public GoodsStoreClient SelectGoods
        {
            get
            {
                if (_selectGoods == null)
                {
                    _selectGoods = new GoodsStoreClient();
                }
                return _selectGoods;
            }
            set
            {
                _selectGoods = value;
                RaisePropertyChanged("SelectGoods");
            }
        }

        /// <summary>
        /// Cart of minibar lines being charged: AddCommand inserts at index 0 or bumps an existing
        /// line, DeleteCommand removes, ExcuteStoreOk totals and TallyProcess posts them.
        /// </summary>
        private ObservableCollection<Accounts> _thAccounts;
        /// <summary>
        /// 客户临时账务表
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsList
        {
            get
            {
                if (_thAccounts == null)
                {
                    _thAccounts = new ObservableCollection<Accounts>();
                }
                return _thAccounts;
            }
            set
            {
                _thAccounts = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }

        private Accounts _selectAccounts;
        /// <summary>
        /// 选择的账务
        /// </summary>
        public Accounts SelectAccounts
        {
            get
            {
                if (_selectAccounts == null)
                {
                    _selectAccounts = new Accounts();
                }
                return _selectAccounts;
            }
            set
            {
                _selectAccounts = value;
                RaisePropertyChanged("SelectAccounts");
            }
        }
        private ObservableCollection<WGoodsCategory> _categorieList;

        public ObservableCollection<WGoodsCategory> CategorieList
        {
            get
            {
                if (_categorieList == null)
                {
                    _categorieList = new ObservableCollection<WGoodsCategory>();
                }
                return _categorieList;
            }
            set
            {
                _categorieList = value;
                RaisePropertyChanged("CategorieList");
            }
        }

        private WGoodsCategory _selectCategorie;
        /// <summary>
        /// 选择商品类别
        /// </summary>
        public WGoodsCategory SelectCategorie
        {
            get
            {
                if (_selectCategorie == null)
                {
                    _selectCategorie = new WGoodsCategory();
                }
                return _selectCategorie;
            }
            set
            {
                _selectCategorie = value;
                RaisePropertyChanged("SelectCategorie");
            }
        }

        /// <summary>
        /// When the constructor flag is "1" this holds the caller's collection, so lines that
        /// TallyProcess inserts appear directly in the caller's list.
        /// </summary>
        private ObservableCollection<Accounts> _addAccounts;

        public ObservableCollection<Accounts> AddAccountsList
        {
            get
            {
                if (_addAccounts == null)
                {
                    _addAccounts = new ObservableCollection<Accounts>();
                }
                return _addAccounts;
            }
            set
            {
                _addAccounts = value;
                RaisePropertyChanged("AddAccountsList");
            }
        }

        /// <summary>
        /// Same role as AddAccountsList, used for constructor flag "2".
        /// </summary>
        private ObservableCollection<Accounts> _good_Accountses;

        public ObservableCollection<Accounts> GoodAccountsList
        {
            get
            {
                if (_good_Accountses == null)
                {
                    _good_Accountses = new ObservableCollection<Accounts>();
                }
                return _good_Accountses;
            }
            set
            {
                _good_Accountses = value;
                RaisePropertyChanged("GoodAccountsList");
            }
        }
        #endregion

        public MinibarsVm(AccountsOrder accountsorder, ObservableCollection<Accounts> accountslist,string flag)
        {
            AccountsOrders = accountsorder;
            _warehouseCode = null;
            // flag must not be null, since Equals is called on it; values other than "1" and "2"
            // leave both caller lists empty, and TallyProcess then saves to the server instead.
            if (flag.Equals("1"))
            {
                AddAccountsList = accountslist;
            }
            else if (flag.Equals("2"))
            { 
                GoodAccountsList = accountslist;
            }
            // Order type comes from the first current order with this order number; when none
            // exists, the history orders are searched with the same value as their check-in
            // number.
            ObservableCollection<TUOrder> orderlist = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = accountsorder.OrderNo });
            if (orderlist.Count > 0)
            {
                orderType = orderlist.FirstOrDefault().OrderType;
            }
            else
            {
                ObservableCollection<TUHistoryOrder> thorderlist = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = accountsorder.OrderNo });
                if (thorderlist.Count > 0)
                {
                    orderType = thorderlist.FirstOrDefault().OrderType;
                }
            }
            // Stock and categories load on a background thread, so the constructor returns without
            // waiting for the service; IsBackground lets the process exit while the thread still
            // runs.
            Thread loadThread = new Thread(ThreadLoading) { IsBackground = true };//初始化页面的线程
            loadThread.Start();
        }

        /// <summary>
        /// 加载商品类别及商品
        /// </summary>
        private void ThreadLoading()
        {
            try
            {
                // Only goods flagged for minibar sale in a minibar warehouse are listed.
                GoodsStoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(new TWGoodsStore { MiniSale = 1, WarehouseCode = _warehouseCode ,IsMinibarWarehouse = 1});
                CategorieList = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(new MELREVIO.Server.Models.Depot.TWGoodsCategory());     //查询商品类别
                // The pseudo category "全部类别" (all categories) with code "0" is put first through
                // the dispatcher because the collection is bound to the UI; Invoke blocks until
                // the insert is done, so the default selection below can find it.
                Application.Current.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            CategorieList.Insert(0, new WGoodsCategory { CateCode = "0", CateTitle = "全部类别" });
                        }
                    ));                              //全部商品类别
                if (CategorieList != null && CategorieList.Count > 0)
                {
                    SelectCategorie = CategorieList.FirstOrDefault(x => x.CateTitle == "全部类别");     //默认选择商品类别--全部
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading shows the generic exception message on the UI thread;
                // the lists keep whatever was assigned before the failure.
                Application.Current.Dispatcher.Invoke(new Action(
                        () =>
                        {
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
                        }
                    ));
            }
        }

        /// <summary>
        /// Replaces GoodsStoreList with a fresh query for the chosen category; choosing the "全部类别"
        /// entry sends no category filter, so all minibar goods come back. Service errors propagate
        /// to the caller.
        /// </summary>
        public void QueryBySelectCategorie(WGoodsCategory item)
        {
            GoodsStoreList.Clear();
            try
            {

                GoodsStoreList = new ObservableCollection<GoodsStoreClient>();
                TWGoodsStore store = new TWGoodsStore { MiniSale = 1, WarehouseCode = _warehouseCode, IsMinibarWarehouse = 1 };
                if (item.CateTitle != "全部类别")
                {
                    store.Categorie = item.CateTitle;
                }
                GoodsStoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(store);//根据商品类别查询商品
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        /// <summary>
        /// 按照助记码查询
        /// </summary>
        /// <param name="item"></param>
        public void QueryByGoodsTitleSpell(String item)
        {
            // Filters by the currently selected category plus a spell code; a null, empty or blank
            // code adds no spell filter, so the result then matches QueryBySelectCategorie for
            // that category.
            GoodsStoreList.Clear();
            try
            {
                GoodsStoreList = new ObservableCollection<GoodsStoreClient>();
                TWGoodsStore store = new TWGoodsStore { MiniSale = 1, WarehouseCode = _warehouseCode , IsMinibarWarehouse = 1};
                if (SelectCategorie.CateTitle != "全部类别")
                {
                    store.Categorie = this.SelectCategorie.CateTitle;
                }
                if (!string.IsNullOrWhiteSpace(item))
                {
                    store.WhereGoodsTitleSpell = item;
                }
                GoodsStoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(store);//根据商品类别查询商品
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        /// <summary>
        /// 点击新增
        /// </summary>
        public void AddCommand(GoodsStoreClient obj)
        {
            // Adds one unit of obj. Its current stock is queried, and the cart count for the same
            // goods code plus one must fit unless the goods allow selling at zero stock; only then
            // is a price settled and a line added or an existing one bumped. Example: stock 3 with
            // 3 already in the cart gives 4 > 3, so with SaleByZero 0 the stock warning shows and
            // nothing changes.
            SelectGoods = obj;
            StoreList.Clear();
            StoreList = new ObservableCollection<GoodsStoreClient>();
            TWGoodsStore store = new TWGoodsStore
            {
                GoodsCode = SelectGoods.GoodsCode,
                MiniSale = 1,
                WarehouseCode = _warehouseCode,
                IsMinibarWarehouse = 1
            };

            //判断库存是否足够  

            try
            {
                // Stock for this goods code only; the first returned row is taken as its stock.
                StoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(store);//根据商品类别查询商品
                // Existing cart line for this goods code, used both for the stock check and to
                // merge instead of duplicating.
                Accounts falg = ThAccountsList.FirstOrDefault(x => x.GoodCode == SelectGoods.GoodsCode);
                int num = falg != null ? falg.Num.Value : 0;
                // When the stock query returns no rows, nothing is added and no message shows.
                if (StoreList != null && StoreList.Count > 0)
                {
                    if (StoreList[0].GoodsStoreNum < (num + 1) && StoreList[0].SaleByZero == 0)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "库存不足!" });
                        return;
                    }
                    decimal? price = SelectGoods.MiniPrice;
                    int? count = 1;
                    string memo = "";
                    // The custom price dialog opens when both sale and staff price are 0, when
                    // price consultation is set to 1, or when there is no staff price and the sale
                    // price is 0; cancelling it adds nothing.
                    if ((SelectGoods.MiniPrice == 0 && SelectGoods.MiniInPrice == 0) || SelectGoods.MiniPriceConsult == 1 || (SelectGoods.MiniInPrice == null && price == 0))
                    {
                        try
                        {
                            CustomGoodsWindow win = new CustomGoodsWindow(SelectGoods);
                            win.ShowDialog();
                            if (win.isTrue)
                            {
                                // The entered price is rounded to 2 places, and decimal rounding
                                // sends midpoints to even, e.g. 12.345 becomes 12.34; a missing
                                // custom price becomes 0.
                                price = Math.Round((SelectGoods.CustomPrice ?? 0), 2);
                                count = SelectGoods.CustomNum;
                                memo = SelectGoods.CustomMemo;
                            }
                            else
                            {
                                return;
                            }

                        }
                        catch (Exception ex)
                        {
                            // After the message, the code goes on with the price, count and memo
                            // values set so far.
                            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Common.Constants.EXCEPTION });
                        }
                    }
                    else if (SelectGoods.MiniInPrice != null && System.Windows.MessageBox.Show("检查到商品【" + SelectGoods.GoodsName + "】设置了员工价，是否使用员工价？\n【是】单价为员工价；\n【否】单价为销售价。", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {

                        // Reached only when a staff price exists and the user answers Yes;
                        // answering No keeps the sale price.
                        price = SelectGoods.MiniInPrice;
                    }

                    try
                    {

                        // Money is rounded to 2 places after multiplying; e.g. price 2.50 and
                        // count 3 give 7.50, and a null price or count gives 0. The goods code is
                        // carried in PaymentMethod as well as GoodCode.
                        Accounts goods = new Accounts
                        {
                            No = AccountsOrders.OrderNo,
                            RoomCode = AccountsOrders.RoomCode,
                            RoomNo = AccountsOrders.RoomNo,
                            GoodCode = SelectGoods.GoodsCode,
                            GoodTitle = SelectGoods.GoodsName,
                            Price = price,
                            Num = count,
                            
                            Money = Math.Round((price * count) ?? 0, 2),
                            Creater = User.GetUser().UserId,
                            BusinessType = SelectGoods.SaleSize,
                            BusinessDetail = SelectGoods.GoodsName,
                            PaymentMethod = SelectGoods.GoodsCode,
                            WarehouseCode = _warehouseCode,
                            Remark = memo
                        };
                        // A line already in the cart for this goods code grows by one and its
                        // Money is recomputed as Num × Price without rounding; the new line built
                        // above is then dropped, including any count or memo from the dialog.
                        if (falg != null)
                        {
                            falg.Num = falg.Num + 1;
                            falg.Money = falg.Num * falg.Price;
                        }
                        else
                        {
                            // New lines go to the top of the cart.
                            ThAccountsList.Insert(0, goods);
                        }

                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                }
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 点击删除
        /// </summary>
        public void DeleteCommand(Accounts obj)
        {
            // Removes the given line from the cart; ObservableCollection.Remove returns false and
            // changes nothing when the line is not there.
            SelectAccounts = obj;
            try
            {
                ThAccountsList.Remove(SelectAccounts);
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 判断库存是否足够
        /// </summary>
        /// <returns></returns>
        public bool ExcuteQueryStoreNum(Accounts obj)
        {
            // Used after a line's count changes: the line passes only if the store row for its
            // goods code holds at least Num units or allows selling at zero stock. Money is
            // recomputed as Num × Price either way. Example: stock 2, Num 3 and SaleByZero 0 show
            // the stock warning and return false, but Money still becomes 3 × Price.
            bool flag = false;
            SelectAccounts = obj;
            // StoreList is cleared, replaced by a new collection and then by the query result,
            // with each assignment raising a change notification.
            StoreList.Clear();
            StoreList = new ObservableCollection<GoodsStoreClient>();
            TWGoodsStore store = new TWGoodsStore
            {
                GoodsCode = SelectAccounts.GoodCode,
                MiniSale = 1,
                WarehouseCode = _warehouseCode,
                IsMinibarWarehouse = 1
            };
            //判断库存是否足够
            try
            {

                StoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(store);//根据商品类别查询商品
                // When no store row comes back, flag stays false and the line fails without a
                // message.
                if (StoreList != null && StoreList.Count > 0)
                {
                    if (StoreList[0].GoodsStoreNum < SelectAccounts.Num && StoreList[0].SaleByZero == 0)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "库存不足!" });
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                SelectAccounts.Money = SelectAccounts.Num * SelectAccounts.Price;                                                       //重新计算金额
                return flag;
            }
            catch (System.Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 判断库存是否足够
        /// </summary>
        /// <returns></returns>
        public bool ExcuteStoreOk()
        {
            // Rechecks every cart line and gathers all shortages into one message instead of
            // stopping at the first. DepositMoney is reset first so the loop rebuilds the cart
            // total from zero, and PayDeposit mirrors it after each line.
            string mesg = "";
            AccountsOrders.DepositMoney = 0;
            foreach (Accounts item in ThAccountsList)
            {
                StoreList.Clear();
                StoreList = new ObservableCollection<GoodsStoreClient>();
                TWGoodsStore store = new TWGoodsStore
                {
                    GoodsCode = item.GoodCode,
                    MiniSale = 1,
                    WarehouseCode = _warehouseCode,
                    IsMinibarWarehouse = 1
                };

                //判断库存是否足够
                try
                {
                    StoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(store);//根据商品类别查询商品
                    if (StoreList != null && StoreList.Count > 0)
                    {
                        if (StoreList[0].GoodsStoreNum < item.Num && StoreList[0].SaleByZero == 0)
                        {
                            mesg = mesg + "\n 商品【" + item.GoodTitle + "】库存：" + Convert.ToString(StoreList[0].GoodsStoreNum);
                        }
                    }
                    // Running total rounded to 2 places, added whether or not the line is short;
                    // e.g. lines of 10.00 and 5.50 give 15.50, and a line with no Money adds 0.
                    AccountsOrders.DepositMoney = Math.Round((AccountsOrders.DepositMoney + (item.Money ?? 0)) ?? 0, 2);
                    AccountsOrders.PayDeposit = AccountsOrders.DepositMoney;
                }
                catch (System.Exception ex)
                {
                    throw;
                }
            }

            // True only when no line was short; lines with no store row count as fine.
            if (string.IsNullOrWhiteSpace(mesg))
            {
                return true;
            }

            CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.ERROR6 + mesg });
            return false;
        }

      

        /// <summary>
        /// 入账处理
        /// </summary>
        public bool TallyProcess(string flag)
        {
            // msg stays empty unless the server save runs, so the result is true only for a save
            // that returned Constants.SUCCESS, or early for flags "1" and "2".
            string msg = "";
            try
            {
                // One shift number is fetched and stamped on every posted line.
                string classno = ServiceConnect.HotelConnect.SearchHShiftNo();   //查询班次信息
                ObservableCollection<THAccounts> listaccounts = new ObservableCollection<THAccounts>();

                foreach (Accounts item in ThAccountsList)
                {
                    // Flags "1" and "2" copy the line into the matching caller list with order
                    // details filled in; any other flag builds a THAccounts record for the server
                    // save.
                    if (flag.Equals("1"))
                    {
                        AddAccountsList.Insert(0, new Accounts
                        {
                            Money = item.Money,
                            No = AccountsOrders.OrderNo,
                            Name = AccountsOrders.Name,
                            Num = item.Num,
                            RoomNo = AccountsOrders.RoomNo,
                            WarehouseCode = item.WarehouseCode,
                            BusinessType = item.BusinessType,
                            BusinessDetail = item.BusinessDetail,
                            ClassNo = classno,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            Remark = item.Remark,
                            PaymentMethod = item.PaymentMethod,
                            Creater = item.Creater,
                            BusinessName = "客房吧",
                            PayName=item.GoodTitle,
                            RoomCode=AccountsOrders.RoomCode
                        });
                    }
                    else if (flag.Equals("2"))
                    {
                        GoodAccountsList.Insert(0, new Accounts
                        {
                            Money = item.Money,
                            Num = item.Num,
                            No = AccountsOrders.OrderNo,
                            Name = AccountsOrders.Name,
                            RoomNo = AccountsOrders.RoomNo,
                            WarehouseCode = item.WarehouseCode,
                            BusinessType = item.BusinessType,
                            BusinessDetail = item.BusinessDetail,
                            Remark = item.Remark,
                            ClassNo = classno,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            PaymentMethod = item.PaymentMethod,
                            Creater = item.Creater,
                            BusinessName = "客房吧",
                            PayName = item.GoodTitle,
                            RoomCode = AccountsOrders.RoomCode
                        });

                    }
                    else 
                    {
                        // Unlike the copied lines, the server record takes No, Name and RoomNo
                        // from the cart line itself rather than from the order.
                        THAccounts goods = new THAccounts
                        {
                            No = item.No,
                            Name = item.Name,
                            RoomNo = item.RoomNo,
                            Num = item.Num,
                            Money = item.Money,
                            ClassNo = classno,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            Creater = item.Creater,
                            Remark = item.Remark,
                            BusinessType = item.BusinessType,
                            BusinessDetail = item.BusinessDetail,
                            WarehouseCode = item.WarehouseCode,
                            RoomCode = AccountsOrders.RoomCode,
                            PaymentMethod = item.PaymentMethod
                        };
                        listaccounts.Add(goods);
                    }

                    // Zsk and Zxf start at 0 when null, so the sums below begin from a value.
                    if (AccountsOrders.Zsk == null)
                    {
                        AccountsOrders.Zsk = 0;
                    }
                    if (AccountsOrders.Zxf == null)
                    {
                        AccountsOrders.Zxf = 0;
                    }
                    AccountsOrders.Zxf = AccountsOrders.Zxf + item.Money;
                    AccountsOrders.Sp = AccountsOrders.Sp + item.Money;
                    // Balance is received minus spent minus Totalys, rounded to 2 places; e.g. Zsk
                    // 500, Zxf 120 and Totalys 300 give 80. These totals change for every flag,
                    // including the ones that return early.
                    AccountsOrders.Ye = Math.Round((AccountsOrders.Zsk ?? 0) - (AccountsOrders.Zxf ?? 0) - (AccountsOrders.Totalys ?? 0), 2);
                }
                // Copying into a caller list ends here: nothing is saved, printed or shown, and
                // IsVerifyPassword is left unchanged.
                if (flag.Equals("1") || flag.Equals("2"))
                {
                    return true;
                }

                // The returned message decides the result and is shown after printing.
                msg = ServiceConnect.HotelConnect.SaveMinibarHAccounts(listaccounts);//保存
                decimal? incomeTotal = 0;
                decimal? consumptionTotal = 0;

                // Lines whose BusinessType contains "YW-JS-SK" count toward receipts and all
                // others toward consumption; lines from AddCommand carry the goods SaleSize as
                // BusinessType.
                foreach (var v in listaccounts)
                {
                    if (v.BusinessType.Contains("YW-JS-SK"))
                    {
                        incomeTotal += v.Money;
                    }
                    else
                    {
                        consumptionTotal += v.Money;
                    }
                }

                #region 打印客房吧客户账单
                DetailBillPrintModelS data = new DetailBillPrintModelS();
              
                // One bill row per saved line, each stamped with the current user's name and the
                // current time.
                List<BillInfoS> list = new List<BillInfoS>();
                foreach (var item in listaccounts)
                {
                    list.Add(new BillInfoS
                    {
                         BusinessDetails= item.BusinessDetail,
                         BusinessItem = item.BusinessType == "YW-JS-SK-XJ" ? "现金收款" : item.BusinessDetail,
                         Count = item.Num.ToString(),
                         Money = item.Money.ToString(),
                         Operator = User.GetUser().Name,
                         RoomNo = item.RoomNo,
                         Time = DateTime.Now.ToString()
                    });
                }
                // With no member account number an empty member is used, so the member values read
                // below are unset.
                var member = (string.IsNullOrWhiteSpace(AccountsOrders.MemberAccNo)) ? new TUMember() : ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = AccountsOrders.MemberAccNo }).FirstOrDefault();
                // Base print data comes from the server for this hotel, and the order fields below
                // then overwrite it.
                data = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, User.GetUser().HotelCode, "MXZD", null, 0, false, "");
                data.BillInfoList = list;
                data.BillNo = AccountsOrders.OrderNo;
                data.ClientName =  AccountsOrders.Name;
                data.RoomNo = AccountsOrders.RoomNo;  
                data.Price = AccountsOrders.Price.HasValue ? AccountsOrders.Price.Value.ToString() : "";
                data.Arrival = AccountsOrders.CheckInTime == null ? null : AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm");
                data.Departure = AccountsOrders.DueCheckOutTime == null ? null : AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm");
                // MarketType picks which customer field is filled: each of these lines fills its
                // field only for its own constant and leaves it null otherwise.
                data.Customer = AccountsOrders.MarketType == Constants.KYSK ? AccountsOrders.Name : null;
                data.Mediation = AccountsOrders.MarketType == Constants.KYZJ ? AccountsOrders.MediName : null;
                data.Company = AccountsOrders.MarketType == Constants.KYDW ? AccountsOrders.Uname : null;
                data.CardID = AccountsOrders.MarketType == Constants.KYHY ? AccountsOrders.CardNo : null;
                // For the member market type the card type name is looked up from the member's
                // type code; other types get an empty string.
                data.CardType = AccountsOrders.MarketType == Constants.KYHY ? "卡类型:" + ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName : "";
                data.VipCardBalance = AccountsOrders.MarketType == Constants.KYHY ? (member.ConsumeMoney.HasValue ? member.ConsumeMoney.Value.ToString() : "0") : null;
                data.AvailablePoints = AccountsOrders.MarketType == Constants.KYHY ? (member.RemainPoint.HasValue ? member.RemainPoint.Value.ToString() : "0") : null;
                data.TotalConsumption = consumptionTotal.ToString();
                data.TotalReceipts = incomeTotal.ToString();
                data.OtherTotal = "0";
                data.Cashier = User.GetUser().Name;
                data.BookTel = Common.User.GetHotel().ReserveTel;
                data.Address = Common.User.GetHotel().Address;
                data.OrderRemark = _accountsOrders.Remark;
                // When the hotel has the constant with code "P-KFB", its FirstValue parsed as an
                // int sets CanPrint; a non-numeric value throws, is reported by the catch below,
                // and the print is skipped.
                var SpecialStyle = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = "P-KFB", HotelCode = Common.User.GetHotel().HotelCode });
                if(SpecialStyle.Count > 0)
                {
                    var result = SpecialStyle.FirstOrDefault().FirstValue;
                    data.CanPrint = int.Parse(result);
                }
                // The bill prints before the save message is shown.
                CommonPrintNew.Print<DetailBillPrintModelS>(data, new DetailBillRendererNew());
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = msg });
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure shows its message; if it came after the save, msg still holds the
                // save result and decides the return value.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = ex.Message });
            }
            // IsVerifyPassword records whether the server save succeeded.
            AccountsOrders.IsVerifyPassword = msg.Equals(Constants.SUCCESS);
            return msg.Equals(Constants.SUCCESS);
        }
    }
}
