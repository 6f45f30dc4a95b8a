/*
 * Builds a minibar consumption list. A background thread loads minibar stock and goods categories
 * from the warehouse service, the view filters goods by category or spelling, and each chosen
 * goods is added to or incremented in ThAccountsList after a stock lookup. TallyProcess then
 * copies those lines into AddAccountsList, which is the collection handed to the constructor, so
 * the caller receives the result through that shared instance. Every stock query sends MiniSale =
 * 1, IsMinibarWarehouse = 1 and the static _warehouseCode.
 */
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Model;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows;
using Common;
using System.Linq;
using MELREVIO.Client.Services;

namespace Reception.ViewModel
{

    public class FakeMinibarsVM : Common.ViewModelBase.BaseViewModel
    {
        /// <summary>
        /// Static, so one value is shared by all instances; the constructor sets it to null and
        /// every warehouse query in this class passes it as WarehouseCode.
        /// </summary>
        private static string _warehouseCode;

        /// <summary>
        /// 菜单栏
        /// </summary>
        AccountsOrder _accountsOrders;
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
            set { _accountsOrders = value; RaisePropertyChanged("AccountsOrders"); }
        }

        /// <summary>
        /// 商品
        /// </summary>
        ObservableCollection<GoodsStoreClient> _goodsStoreList;
        /// <summary>
        /// Replaced wholesale by each query rather than filled item by item, so bindings rely on
        /// the setter's change notification.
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
            set { _goodsStoreList = value; RaisePropertyChanged("GoodsStoreList"); }
        }

        /// <summary>
        /// 仓库集合
        /// </summary>
        ObservableCollection<GoodsStoreClient> _storeList;
        /// <summary>
        /// Holds the result of the last per-goods stock lookup; AddCommand treats a null or empty
        /// result as no stock.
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
            set { _storeList = value; RaisePropertyChanged("StoreList"); }
        }

        /// <summary>
        /// 选中商品
        /// </summary>
        GoodsStoreClient _selectGoods;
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
            set { _selectGoods = value; RaisePropertyChanged("SelectGoods"); }
        }

        /// <summary>
        /// 明细
        /// </summary>
        ObservableCollection<Accounts> _thAccounts;
        /// <summary>
        /// Working list of lines for this session, newest first because new goods are inserted at
        /// index 0.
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
            set { _thAccounts = value; RaisePropertyChanged("ThAccountsList"); }
        }

        /// <summary>
        /// 酒水记账
        /// </summary>
        Accounts _selectAccounts;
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
            set { _selectAccounts = value; RaisePropertyChanged("SelectAccounts"); }
        }

        /// <summary>
        /// 商品类别列表
        /// </summary>
        ObservableCollection<WGoodsCategory> _categorieList;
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
            set { _categorieList = value; RaisePropertyChanged("CategorieList"); }
        }

        /// <summary>
        /// 当前选中商品类
        /// </summary>
        WGoodsCategory _selectCategorie;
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
            set { _selectCategorie = value; RaisePropertyChanged("SelectCategorie"); }
        }

        /// <summary>
        /// 最终记账列表
        /// </summary>
        ObservableCollection<Accounts> _addAccounts;
        /// <summary>
        /// Same instance the caller passed in, so the inserts made by TallyProcess reach the caller
        /// without anything being returned.
        /// </summary>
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
            set { _addAccounts = value; RaisePropertyChanged("AddAccountsList"); }
        }

        #region Funtion

        /// <summary>
        /// Loading runs on a background thread so the constructor returns at once; the lists fill
        /// in later through property change notifications.
        /// </summary>
        public FakeMinibarsVM(ObservableCollection<Accounts> accounts)
        {
            AddAccountsList = accounts;
            _warehouseCode = null;

            Thread ThreadMonitoringWeb = new Thread(ThreadLoading);
            ThreadMonitoringWeb.IsBackground = true;
            ThreadMonitoringWeb.Start(); 
        }

        /// <summary>
        /// Runs on the worker thread started by the constructor. Service results are assigned
        /// through the properties, while the insertion into CategorieList is sent to the UI
        /// dispatcher because the collection may already be bound.
        /// </summary>
        void ThreadLoading()
        {
            try
            {
                //查询库存（迷你吧）
                GoodsStoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(new TWGoodsStore
                {
                    MiniSale = 1,
                    WarehouseCode = _warehouseCode,
                    IsMinibarWarehouse = 1
                });

                //查询商品类别
                CategorieList = ServiceConnect.WareHouseConnect.SearchWGoodsCategory(new TWGoodsCategory());

                // 添加全部类别
                Application.Current.Dispatcher.Invoke(new Action(() => {
                    // Adds a "全部类别" entry with CateCode "0" at the top; the query methods treat
                    // this title as meaning no category filter.
                    CategorieList.Insert(0, new WGoodsCategory { CateCode = "0", CateTitle = "全部类别" });
                }));

                // Selects the entry just inserted, so the view starts with all categories chosen.
                if (CategorieList != null && CategorieList.Count > 0)
                {
                    SelectCategorie = CategorieList.FirstOrDefault(x => x.CateTitle == "全部类别");
                }
            }
            catch (Exception ex)
            {
                
                // Reports the error on the UI thread; nothing above this background thread would catch it.
                Application app = Application.Current;
                if (app != null)
                {
                    app.Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(ex.Message, "提示")));
                }
            }
        }

        /// <summary>
        /// 商品类别查询商品
        /// </summary>
        /// <param name="item"></param>
        public void QueryBySelectCategorie(WGoodsCategory item)
        {
            // The shown list is emptied before the query; if the service call throws, the
            // exception reaches the caller and GoodsStoreList is left as a new empty collection.
            GoodsStoreList.Clear();

            try
            {
                GoodsStoreList = new ObservableCollection<GoodsStoreClient>();
                //查询商品
                TWGoodsStore tWGoodsStore = new TWGoodsStore
                {
                    MiniSale = 1,
                    WarehouseCode = _warehouseCode,
                    IsMinibarWarehouse = 1
                };

                // The "全部类别" sentinel sends no Categorie, so all minibar goods come back; any
                // other title, such as 饮料, filters by that title.
                if (item.CateTitle != "全部类别")
                {
                    tWGoodsStore.Categorie = item.CateTitle;
                }
                    
                GoodsStoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(tWGoodsStore);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 通过商品名称查询商品
        /// </summary>
        /// <param name="item"></param>
        public void QueryByGoodsTitleSpell(string item)
        {
            // Same flow as QueryBySelectCategorie, but the category comes from SelectCategorie and
            // the typed text is added as a spelling filter.
            GoodsStoreList.Clear();
            try
            {
                GoodsStoreList = new ObservableCollection<GoodsStoreClient>();
                //查询商品
                TWGoodsStore tWGoodsStore = new TWGoodsStore
                {
                    MiniSale = 1,
                    WarehouseCode = _warehouseCode,
                    IsMinibarWarehouse = 1
                };
                if (SelectCategorie.CateTitle != "全部类别")
                {
                    tWGoodsStore.Categorie = SelectCategorie.CateTitle;
                }
                // Blank or whitespace-only text adds no spelling filter, so the query falls back
                // to the category alone.
                if (!string.IsNullOrWhiteSpace(item))
                {
                    tWGoodsStore.WhereGoodsTitleSpell = item;
                }

                GoodsStoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(tWGoodsStore);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 查询库存数量
        /// </summary>
        /// <param name="obj"></param>
        public bool ExcuteQueryStoreNum(Accounts obj)
        {
            // Returns true whenever the stock query does not throw; the number of warehouses found
            // is not checked, and a failure propagates instead of returning false.
            bool isEnough = false;  // 库存不足
            SelectAccounts = obj;
            StoreList.Clear();  //清空仓库列表
            StoreList = new ObservableCollection<GoodsStoreClient>();
            //查询商品
            TWGoodsStore tWGoodsStore = new TWGoodsStore
            {
                GoodsCode = SelectAccounts.GoodCode,
                MiniSale = 1,
                WarehouseCode = _warehouseCode,
                IsMinibarWarehouse = 1
            };
            try
            {
                // After the lookup the line's Money is recomputed from Num and Price without
                // rounding, so an edited quantity updates the total, e.g. Num 3 at Price 4.5 gives
                // 13.5.
                StoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(tWGoodsStore);

                // 当前商品总价
                SelectAccounts.Money = SelectAccounts.Num * SelectAccounts.Price;
                isEnough = true;
            }
            catch (Exception)
            {

                throw;
            }

            return isEnough;
        }

        /// <summary>
        ///添加商品到记账明细
        /// </summary>
        public void AddCommand(GoodsStoreClient obj)
        {
            // Stock for the chosen goods is looked up first; nothing is added when that lookup
            // returns null or an empty list.
            SelectGoods = obj;
            StoreList.Clear();  //清空之前查询的仓库列表
            StoreList = new ObservableCollection<GoodsStoreClient>();   //清空仓库

            //查询商品
            TWGoodsStore tWGoodsStore = new TWGoodsStore
            {
                GoodsCode = SelectGoods.GoodsCode,
                MiniSale = 1,
                WarehouseCode = _warehouseCode,
                IsMinibarWarehouse = 1
            };

            try
            {
                StoreList = ServiceConnect.WareHouseConnect.QueryWGoodsStore(tWGoodsStore);
                // Matching is by goods code, so the same goods never gets a second line.
                Accounts accounts = ThAccountsList.FirstOrDefault(x => x.GoodCode == SelectGoods.GoodsCode);  // 检查明细中是否已存在当前商品

                //判断库存
                if (StoreList != null && StoreList.Count > 0)
                {
                    // 售价
                    decimal? price = SelectGoods.MiniPrice;
                    // 当前数量刷新
                    int? nums = 1;
                    // 备注
                    string remark = "";
                    // A nonzero MiniInPrice is treated as an employee price and the user is asked
                    // which price to use; with 0 the sale price MiniPrice is used without asking.
                    if (SelectGoods.MiniInPrice != 0 && MessageBox.Show("检查到商品【" + SelectGoods.GoodsName + "】设置了员工价，是否使用员工价？\n【是】单价为员工价；\n【否】单价为销售价。", "提示", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        price = SelectGoods.MiniInPrice;
                    }
                    try
                    {
                        // Built in both branches but only inserted when the goods is not yet
                        // listed. Money is rounded to two places, and a null price gives 0.
                        Accounts account = new Accounts
                        {
                            GoodCode = SelectGoods.GoodsCode,
                            GoodTitle = SelectGoods.GoodsName,
                            Price = price,
                            Num = nums,
                            Money = Math.Round((price * nums) ?? 0, 2),
                            Creater = User.GetUser().UserId,
                            BusinessType = SelectGoods.SaleSize,
                            BusinessDetail = SelectGoods.GoodsName,
                            PaymentMethod = SelectGoods.GoodsCode,
                            WarehouseCode = _warehouseCode,
                            Remark = remark
                        };
                        // An existing line keeps its earlier unit price, so the price choice above
                        // does not change it; e.g. Num 2 at 8.00 becomes Num 3 with Money 24.00,
                        // unrounded.
                        if (accounts != null)  // 存在，数量加1，并刷新 总价
                        {
                            accounts.Num = accounts.Num + 1;
                            accounts.Money =  accounts.Num * accounts.Price;
                        }
                        else
                        {
                            ThAccountsList.Insert(0, account);
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                }
                else
                {
                    // No stock found: the click is ignored without any message.
                    return;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 删除记账
        /// </summary>
        /// <param name="obj"></param>
        public void DeleteCommand(Accounts obj)
        {
            // ObservableCollection.Remove returns false when the item is absent, so deleting an
            // unknown line changes nothing.
            SelectAccounts = obj;
            try
            {
                ThAccountsList.Remove(SelectAccounts);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 直接统计订单
        /// </summary>
        public bool TallyProcess()
        {
            // Each line is inserted at index 0, so the lines land in reverse order at the front of
            // AddAccountsList: for ThAccountsList [A, B] the result starts B, A. The goods name
            // goes into PayName, the spec into BusinessType, and each entry is stamped with
            // DateTime.Now.
            foreach (var item in ThAccountsList)
            {
                AddAccountsList.Insert(0, new Accounts() {
                    BusinessName = "客房吧",
                    PayName = item.GoodTitle, // 商品名称 
                    BusinessDetail = item.BusinessDetail, //商品名称
                    Num = item.Num,
                    ConsumeTime = DateTime.Now,
                    Money = item.Money, //总金额
                    Remark = item.Remark,
                    Creater = User.GetUser().UserId,
                    BusinessType = item.BusinessType // 规格
                });
            }
            // Always returns true; ThAccountsList is not cleared, so a second call copies the same
            // lines again.
            return true;
        }

        #endregion
    }
}
