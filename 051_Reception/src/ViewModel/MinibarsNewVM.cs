/*
 * Runs a goods-sale screen that builds sale lines for one guest order and then either hands them
 * back to the caller or saves and prints them. The constructor stores the order, binds the
 * caller's collection for flags "1", "2" or "3", looks up the order type, and starts a background
 * thread. That thread picks the sale-point codes and query type, loads categories and sale points,
 * and calls QueryCommodity to fill the product list. AddCommand and DeleteCommand edit
 * ThAccountsList and recompute TotalMoney. TallyProcess then copies the lines into the caller's
 * list for flags "1" to "3", or for other flags saves them to the server and prints a detail bill.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using Common;
using Common.Utils;
using Common.ViewModelBase;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Hotel.PrintModel;
using MELREVIO.Shared.Utils;
using log4net;
using Model.DepotModels;
using Model.HotelModels;
using Model.UserModels;
using Telerik.Windows.Controls;
using MELREVIO.Client.Services;
using Reception.AccountsProcessView;
using Common.Event;

namespace Reception.ViewModel
{
    /// <summary>
    /// 客房小商品模块
    /// </summary>
    public class MinibarsNewVM : BaseViewModel
    {
        /// <summary>
        /// Static, so one value is shared by every instance; each constructor resets it to null,
        /// and AddCommand copies it onto every new line.
        /// </summary>
        static string _warehouseCode = null;
        /// <summary>
        /// Filled by the constructor from the current order or, failing that, the history order; it
        /// stays null when neither lookup finds a row.
        /// </summary>
        public string orderType;
        /// <summary>
        /// When false, ThreadLoading leaves pointcode and nopointcode empty and type at 1 before
        /// querying goods.
        /// </summary>
        public bool _isSinglesale = false;
        /// <summary>
        /// An empty value selects the room-bar behaviour, and any non-empty value selects the
        /// front-desk label and header layout.
        /// </summary>
        public string _flag = "";
        public string _businesstyename = "";
        /// <summary>
        /// Read only by ThreadLoading: when flag is "1" or "3", the 前厅 value moves the fixed code
        /// into pointcode and sets type 3.
        /// </summary>
        public string _sale = string.Empty;

        /// <summary>
        /// Name written onto every sale line: the group name when the order has no room number,
        /// otherwise the account name.
        /// </summary>
        private string AccName = string.Empty;

        /// <summary>
        ///     前厅销售点code
        /// </summary>
        private string pointcode = string.Empty;

        /// <summary>
        ///     客房吧销售点
        /// </summary>
        private string nopointcode = string.Empty;

        /// <summary>
        /// Query mode passed to CommodityCache.SearchWCommodityClinet; it stays 1 unless
        /// ThreadLoading switches it to 3 for single sales.
        /// </summary>
        private int type = 1;
        private AccountsOrder _accountsOrders;
        private ObservableCollection<TWCommodityClinet> _twcommoditylist;
        private TWCommodityClinet _selecttwcommodity;
        private ObservableCollection<Accounts> _thAccounts;
        private Accounts _selectAccounts;
        private ObservableCollection<TWCommodityCategory> _categorieList;
        private TWCommodityCategory _selectCategorie;
        private ObservableCollection<THSettlement> _salePointList;
        private THSettlement _selectsalePoint;
        private ObservableCollection<Accounts> _addAccounts;
        private ObservableCollection<Accounts> _good_Accountses;



        /// <summary>
        /// Starts at 0 rather than null, so the screen shows zero before any line is added.
        /// </summary>
        private decimal? _totalMoney = 0;

        /// <summary>
        /// Like the other collection and selection properties below, the getter creates an empty
        /// object on first read, so bindings and QueryCommodity can read members without null
        /// checks; the setter swaps the instance and raises change notification.
        /// </summary>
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
                this.RaisePropertyChanged("AccountsOrders");
            }
        }

        public ObservableCollection<TWCommodityClinet> Twcommoditylist
        {
            get
            {
                if (_twcommoditylist == null)
                {
                    _twcommoditylist = new ObservableCollection<TWCommodityClinet>();
                }
                return _twcommoditylist;
            }
            set
            {
                _twcommoditylist = value;
                this.RaisePropertyChanged("Twcommoditylist");
            }
        }

        public TWCommodityClinet Selecttwcommodity
        {
            get
            {
                if (_selecttwcommodity == null)
                {
                    _selecttwcommodity = new TWCommodityClinet();
                }
                return _selecttwcommodity;
            }
            set
            {
                _selecttwcommodity = value;
                this.RaisePropertyChanged("Selecttwcommodity");
            }
        }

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
                this.RaisePropertyChanged("ThAccountsList");
            }
        }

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
                this.RaisePropertyChanged("SelectAccounts");
            }
        }

        public ObservableCollection<TWCommodityCategory> CategorieList
        {
            get
            {
                if (_categorieList == null)
                {
                    _categorieList = new ObservableCollection<TWCommodityCategory>();
                }
                return _categorieList;
            }
            set
            {
                _categorieList = value;
                this.RaisePropertyChanged("CategorieList");
            }
        }

        public TWCommodityCategory SelectCategorie
        {
            get
            {
                if (_selectCategorie == null)
                {
                    _selectCategorie = new TWCommodityCategory();
                }
                return _selectCategorie;
            }
            set
            {
                _selectCategorie = value;
                this.RaisePropertyChanged("SelectCategorie");
            }
        }

        public ObservableCollection<THSettlement> SalePointList
        {
            get
            {
                if (_salePointList == null)
                {
                    _salePointList = new ObservableCollection<THSettlement>();
                }
                return _salePointList;
            }
            set
            {
                _salePointList = value;
                this.RaisePropertyChanged("SalePointList");
            }
        }

        public THSettlement SelectsalePoint
        {
            get
            {
                if (_selectsalePoint == null)
                {
                    _selectsalePoint = new THSettlement();
                }
                return _selectsalePoint;
            }
            set
            {
                _selectsalePoint = value;
                this.RaisePropertyChanged("SelectsalePoint");
            }
        }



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
                this.RaisePropertyChanged("AddAccountsList");
            }
        }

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
                this.RaisePropertyChanged("GoodAccountsList");
            }
        }

        /// <summary>
        /// 查询框条件
        /// </summary>
        public string Spel { get; set; }

        /// <summary>
        ///     合计金额
        /// </summary>
        public decimal? TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                this.RaisePropertyChanged("TotalMoney");
            }
        }

        /// <summary>
        /// Computed on each read and never raised by a setter, so it reflects AccountsOrders as it
        /// stood when the view first asked for it.
        /// </summary>
        public string HeaderTitle
        {
            get
            {
                string start = "商品销售";

                try
                {
                    // An empty flag shows room number, name and room type, for example
                    // "商品销售(808|name|type)"; other flags show only the name.
                    if (string.IsNullOrEmpty(_flag))
                    {
                        return start + "(" + AccountsOrders.RoomNo + "|" + AccountsOrders.Name + "|" + AccountsOrders.RoomTypeTitle + ")";
                    }
                    return start + "(" + AccountsOrders.Name + ")";
                }
                catch (Exception)
                {
                    return start;
                }
            }
        }

        /// <summary>
        /// True by default, so the first query sorts by sales count rather than by name.
        /// </summary>
        private bool _isSaleSorting = true;

        public bool IsSaleSorting
        {
            get { return _isSaleSorting; }
            set
            {
                _isSaleSorting = value;
                this.RaisePropertyChanged("IsSaleSorting");
            }
        }


        #region 构造函数
        /// <summary>
        /// The flag must not be null, since Equals is called on it directly; sale is only read when
        /// isSingle is true.
        /// </summary>
        public MinibarsNewVM(AccountsOrder accountsorder, ObservableCollection<Accounts> accountslist, string flag, bool isSingle, string sale = "")
        {
            AccountsOrders = accountsorder;

            //如果房号为空，取团队名称，否则取客账名称
            if (string.IsNullOrEmpty(accountsorder.RoomNo))
            {
                AccName = accountsorder.GroupName;
            }
            else
            {
                AccName = accountsorder.Name;
            }

            //单项商品销售设置为true，这个属性只会在单项商品销售时设为true
            _isSinglesale = isSingle;
            // Reset here because the field is static and would otherwise keep a value left by an
            // earlier screen.
            _warehouseCode = null;//先初始化仓库ID

            _sale = sale;
            _flag = flag;
            // Any non-empty flag, not just "1" to "3", takes the front-desk label.
            if (!_flag.Equals(""))
            {
                _businesstyename = "前厅";
            }
            else
            {
                _businesstyename = "客房吧";
            }
            // These assignments keep the caller's collection instance, so lines TallyProcess
            // inserts later are visible to the caller; other flags leave both lists as lazily
            // created empty ones.
            if (flag.Equals("1") || flag.Equals("3"))
            {
                AddAccountsList = accountslist;
            }
            else if (flag.Equals("2"))
            {
                GoodAccountsList = accountslist;
            }

            //拿到客账类型
            ObservableCollection<TUOrder> tuOrders = ServiceConnect.UserConnect.SearchUOrder(new TUOrder { OrderNo = accountsorder.OrderNo });

            // The current-order table is searched by OrderNo first; only when it returns no rows
            // is the history table searched, matching the same order number against CheckInno.
            if (tuOrders.Count > 0)
            {
                orderType = tuOrders.FirstOrDefault().OrderType;
            }
            else
            {
                ObservableCollection<TUHistoryOrder> tuHistoryOrders = ServiceConnect.UserConnect.SearchUHistoryOrder(new TUHistoryOrder { CheckInno = accountsorder.OrderNo });
                if (tuHistoryOrders.Count > 0)
                {
                    orderType = tuHistoryOrders.FirstOrDefault().OrderType;
                }
            }

            //在线程中加载数据
            Thread thread = new Thread(ThreadLoading)
            {
                IsBackground = true
            };
            // The thread is a background thread, so it does not keep the process alive if the
            // window closes while goods are still loading.
            thread.Start();//加载所有商品，设置为一开房间自动录入中间，或者一次性商品录入时才需要这个判断，则不需要查询所有商品
        }
        #endregion

        /// <summary>
        ///     加载商品
        /// </summary>
        private void ThreadLoading()
        {
            try
            {
                // Choice of codes for a single sale: flag "1" or "3" with sale 前厅 fills pointcode
                // and sets type 3; flag "1" or "3" otherwise fills nopointcode with type 1; any
                // other non-empty flag fills nopointcode with a different code and type 3; an
                // empty flag fills nopointcode with type 1.
                if (_isSinglesale)//设置为一开房间自动录入中间，或者一次性商品录入时才需要这个判断，则不需要查询所有商品
                {
                    //设置不同位置不同的销售点
                    if (!_flag.Equals(""))
                    {
                        if (_flag == "1" || _flag == "3")
                        {
                            if (_sale == "前厅")
                            {
                                pointcode = "YYD171220000000010003";
                                type = 3;
                            }
                            else
                            {
                                nopointcode = "YYD171220000000010003";
                            }
                        }
                        else
                        {
                            nopointcode = "YYD171220000000010002";
                            type = 3;
                        }
                    }
                    else
                    {
                        nopointcode = "YYD171220000000010003";
                    }
                }

                //type的取值，看TWCommodityClinetDao的searchWCommodityClinet方法
                CategorieList = CommodityCache.SearchWCommodityCategory();
                // Categories and sale points must be loaded before the selections below, because
                // QueryCommodity reads the codes of the selected entries.
                SalePointList = CommodityCache.SearchSalePoint();
                // If no entry carries this name, the setter receives null and the lazy getter then
                // returns a fresh empty category for QueryCommodity to read.
                SelectCategorie = CategorieList.FirstOrDefault(x => x.CategoryName == "全部类别");
                SelectsalePoint = SalePointList.FirstOrDefault(x => x.Name == "全部销售点");

                QueryCommodity();
            }
            catch (Exception ex)
            {
                // Shown on the UI thread; nothing above this background thread would catch it.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    CustomShowMessage.ShowMessage?.Invoke(null, new EventHandlerArgs() { Message = ex.Message });
                }));
            }
        }

        /// <summary>
        ///     查询商品
        /// </summary>
        public void QueryCommodity()
        {
           
            try
            {
                // Codes are read once up front, so the filter lambdas below compare against fixed
                // values.
                string SelectCate = SelectCategorie.CategoryCode;
                string SelectSale = SelectsalePoint.Code;
                // Bit flags: 2 means filter by category, 1 means filter by sale point, 3 means
                // both.
                byte foundOption = 0;

                Twcommoditylist.Clear();

                //仓库上架商品
                Twcommoditylist = CommodityCache.SearchWCommodityClinet(type, pointcode, nopointcode, true).Copy();


                //类别
                if (SelectCate != "0")
                {
                    // For example, category "C01" with a sale point whose ParentCode is not "0"
                    // gives 2 + 1 = 3, which applies both filters.
                    foundOption += 2;
                }
                //销售点不筛筛选
                if (SelectsalePoint.ParentCode != "0")
                {
                    foundOption++;
                }

                //不同筛选出来集合
                switch (foundOption)
                {
                    // Each case replaces Twcommoditylist with a new collection, raising change
                    // notification each time.
                    case 1:
                        Twcommoditylist = Twcommoditylist.Where(x => x.SalePointCode == SelectSale).ToObservableCollection();
                        break;
                    case 2:
                        Twcommoditylist = Twcommoditylist.Where(x => x.CategoryCode == SelectCate).ToObservableCollection();
                        break;
                    case 3:
                        Twcommoditylist = Twcommoditylist.Where(x => x.CategoryCode == SelectCate && x.SalePointCode == SelectSale).ToObservableCollection();
                        break;

                    default:
                        break;
                }

                //关键字筛选
                if (!string.IsNullOrWhiteSpace(Spel))
                {
                    // A keyword matches when the spell code contains it ignoring case, when the
                    // name contains it with case, or when the barcode equals it exactly; blank
                    // barcodes never match.
                    Twcommoditylist = Twcommoditylist.Where(x => x.Spell.ToLower().Contains(Spel.ToLower()) || x.CommodityName.Contains(Spel) || (!string.IsNullOrWhiteSpace(x.Barcode) && x.Barcode == Spel)).ToObservableCollection();
                }

              
                //排序
                isBySaleSorting(IsSaleSorting);
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Re-sorts the current list in place of running a new query; the view can call it alone
        /// when the sort option changes.
        /// </summary>
        public void isBySaleSorting(bool isSaleSorting)
        {
            if (isSaleSorting)
            {
                // Highest SalesCounts first; with sorting off, names run in ascending order
                // instead.
                Twcommoditylist = Twcommoditylist.OrderByDescending(x => x.SalesCounts).ToObservableCollection();
            }
            else
            {
                Twcommoditylist = Twcommoditylist.OrderBy(x => x.CommodityName).ToObservableCollection();
            }
        }

        /// <summary>
        ///     添加商品命令
        /// </summary>
        public void AddCommand(TWCommodityClinet obj)
        {
            // A null item is ignored so the list and total stay as they were.
            if (obj == null) { return; }
            Selecttwcommodity = obj;
            // Lines are matched by goods code, so adding the same product again changes the
            // existing line instead of adding a second one.
            Accounts accountsItem = ThAccountsList.FirstOrDefault(x => x.GoodCode == Selecttwcommodity.CommodityCode);
            if (accountsItem != null && accountsItem.Num.Value == 0);

            // Default line is one unit at the list sale price, with no memo.
            decimal? salePrice = Selecttwcommodity.SalePrice;
            int? num = 1;
            string customMemo = "";
            // Either a bargaining flag of 1 or a set employee price opens the custom dialog;
            // cancelling it stops the whole add, so nothing is inserted and the total is left
            // alone.
            if ((Selecttwcommodity.IsBargainingPrice == 1) || (Selecttwcommodity.EmployeePrice != null))
            {
                CustomGoodsWindowNew window = new CustomGoodsWindowNew(Selecttwcommodity);
                window.ShowDialog();
                if (window.isTrue)
                {
                    // A null custom price becomes 0, and the price is rounded to 2 places before
                    // it is used.
                    salePrice = Math.Round(Selecttwcommodity.CustomPrice ?? 0, 2);
                    num = Selecttwcommodity.CustomNum;
                    customMemo = Selecttwcommodity.CustomMemo;
                }
                else
                {
                    return;
                }
            }

            Accounts account = new Accounts
            {
                No = AccountsOrders.OrderNo,
                Name = AccName,
                RoomCode = AccountsOrders.RoomCode,
                RoomNo = AccountsOrders.RoomNo,
                GoodCode = Selecttwcommodity.CommodityCode,
                GoodTitle = Selecttwcommodity.CommodityName,
                Price = salePrice,
                Num = num,
                Money = Math.Round((salePrice * num) ?? 0, 2),
                Creater = Common.User.GetUser().UserId,
                BusinessType = Selecttwcommodity.SalePointCode,
                BusinessDetail = Selecttwcommodity.CommodityName,
                PaymentMethod = Selecttwcommodity.CommodityCode,
                WarehouseCode = _warehouseCode,
                Remark = customMemo,
                BusinessName = obj.SalePointName,
            };

            // For an existing line only the count goes up by one and money is recomputed from that
            // line's own price; a new price or count from the dialog is not applied. For example,
            // Num 2 at Price 10 becomes Num 3 and Money 30.
            if (accountsItem != null)
            {
                accountsItem.Num = accountsItem.Num + 1;
                //				查詢列表數量已經存在的情况下修改金額为原价
                accountsItem.Money = accountsItem.Num * accountsItem.Price;
            }
            else
            {
                // New lines go to the top of the list.
                ThAccountsList.Insert(0, account);
            }

            //计算总金额
            TotalMoney = 0;
            // The total is rebuilt from every line, with null money counted as 0, so it cannot
            // drift from the list.
            ThAccountsList.ToList().ForEach(x => TotalMoney += x.Money ?? 0);
        }

        /// <summary>
        ///     删除账单命令
        /// </summary>
        public void DeleteCommand(Accounts obj)
        {
            // Removal is by reference; an object that is not in the list removes nothing, and the
            // total is still rebuilt.
            SelectAccounts = obj;
            try
            {
                ThAccountsList.Remove(SelectAccounts);

                //计算总金额
                TotalMoney = 0;
                ThAccountsList.ToList().ForEach(x => TotalMoney += x.Money ?? 0);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 保存通过业务中心暂存的账单信息到预付款中,返回true则业务中心需要更新
        /// </summary>
        public bool ExcuteStoreOk()
        {
            // Reset first so repeated calls never add the same lines twice; an empty list leaves
            // the deposit at 0.
            AccountsOrders.DepositMoney = 0;
            foreach (Accounts t in ThAccountsList)
            {
                try
                {
                    // The sum is rounded to 2 places after each line, and PayDeposit tracks the
                    // running total; for example, lines of 12.50 and 7.25 leave both fields at
                    // 19.75.
                    AccountsOrders.DepositMoney = Math.Round((AccountsOrders.DepositMoney + (t.Money ?? 0)) ?? 0, 2);
                    AccountsOrders.PayDeposit = AccountsOrders.DepositMoney;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // Always true; any exception from the loop goes straight to the caller.
            return true;//返回ture则业务中心设置的需要更新
        }

        /// <summary>
        ///     确认保存账单命令
        /// </summary>
        public bool TallyProcess(string flag)
        {

            // Stays empty unless the server save runs, so every path other than a successful save
            // ends with a false result.
            string msg = "";
            string classNo;
            try
            {
                // The shift number is fetched once, before the loop, and stamped on every line
                // built below.
                classNo = ServiceConnect.HotelConnect.SearchHShiftNo();
                var accountses = new ObservableCollection<THAccounts>();
                foreach (Accounts accounts in ThAccountsList)
                {
                    // Flags "1" to "3" copy each line into the caller's collection (the one bound
                    // in the constructor when the flags match) instead of saving; "3" also stamps
                    // the consume time and sets manual.
                    if (flag.Equals("1"))
                    {
                        AddAccountsList.Insert(0, new Accounts()
                        {
                            Money = accounts.Money,
                            No = AccountsOrders.OrderNo,
                            Name = AccName,
                            Num = accounts.Num,
                            RoomNo = AccountsOrders.RoomNo,
                            WarehouseCode = accounts.WarehouseCode,
                            BusinessType = accounts.BusinessType,
                            BusinessDetail = accounts.BusinessDetail,
                            ClassNo = classNo,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            Remark = accounts.Remark,
                            PaymentMethod = accounts.PaymentMethod,
                            Creater = accounts.Creater,
                            BusinessName = accounts.BusinessName,
                            PayName = accounts.GoodTitle,
                            RoomCode = AccountsOrders.RoomCode,
                            IsMeeting = AccountsOrders.IsMeeting
                        });

                    }
                    else if (flag.Equals("2"))
                    {
                        GoodAccountsList.Insert(0, new Accounts()
                        {
                            Money = accounts.Money,
                            Num = accounts.Num,
                            No = AccountsOrders.OrderNo,
                            Name = AccName,
                            RoomNo = AccountsOrders.RoomNo,
                            WarehouseCode = accounts.WarehouseCode,
                            BusinessType = accounts.BusinessType,
                            BusinessDetail = accounts.BusinessDetail,
                            Remark = accounts.Remark,
                            ClassNo = classNo,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            PaymentMethod = accounts.PaymentMethod,
                            Creater = accounts.Creater,
                            BusinessName = accounts.BusinessName,
                            PayName = accounts.GoodTitle,
                            RoomCode = AccountsOrders.RoomCode,
                            IsMeeting = AccountsOrders.IsMeeting
                        });
                    }
                    //前厅商品销售
                    else if (flag.Equals("3"))
                    {
                        AddAccountsList.Insert(0, new Accounts()
                        {
                            Money = accounts.Money,
                            No = AccountsOrders.OrderNo,
                            Name = AccName,
                            Num = accounts.Num,
                            RoomNo = AccountsOrders.RoomNo,
                            WarehouseCode = accounts.WarehouseCode,
                            BusinessType = accounts.BusinessType,
                            BusinessDetail = accounts.BusinessDetail,
                            ClassNo = classNo,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            Remark = accounts.Remark,
                            PaymentMethod = accounts.PaymentMethod,
                            Creater = accounts.Creater,
                            BusinessName = accounts.BusinessName,
                            PayName = accounts.GoodTitle,
                            RoomCode = AccountsOrders.RoomCode,
                            ConsumeTime = DateTime.Now,
                            IsMeeting = AccountsOrders.IsMeeting,
                            manual = true,
                        });

                    }
                    else
                    {
                        //新增
                        var accountsItem = new THAccounts()
                        {
                            No = accounts.No,
                            Name = accounts.Name,
                            RoomNo = accounts.RoomNo,
                            Num = accounts.Num,
                            Money = accounts.Money,
                            ClassNo = classNo,
                            ArchivesNo = AccountsOrders.ArchivesNo,
                            Creater = accounts.Creater,
                            Remark = accounts.Remark,
                            BusinessType = accounts.BusinessType,
                            BusinessDetail = accounts.BusinessDetail,
                            WarehouseCode = accounts.WarehouseCode,
                            RoomCode = AccountsOrders.RoomCode,
                            PaymentMethod = accounts.PaymentMethod,
                            IsMeeting = AccountsOrders.IsMeeting
                        };
                        // Any other flag collects server records here, to be saved in a single
                        // call after the loop.
                        accountses.Add(accountsItem);
                    }

                    // Nulls become 0 first, so the running totals below do not turn null.
                    AccountsOrders.Zsk = AccountsOrders.Zsk ?? 0;
                    AccountsOrders.Zxf = AccountsOrders.Zxf ?? 0;
                    //计算结算方式金额
                    AccountsOrders.Zxf = AccountsOrders.Zxf + accounts.Money;
                    AccountsOrders.Sp = AccountsOrders.Sp + accounts.Money;
                    // For example Zsk 500, Zxf 120 after adding this line, and Totalys 200 give Ye
                    // 180.00.
                    AccountsOrders.Ye = Math.Round((AccountsOrders.Zsk ?? 0) - (AccountsOrders.Zxf ?? 0) - (AccountsOrders.Totalys ?? 0), 2);

                }

                // These flags return here without saving or printing, leaving msg empty and
                // IsVerifyPassword untouched.
                if (flag.Equals("1") || flag.Equals("2") || flag.Equals("3"))
                {
                    return true;
                }
                else
                {
                    //保存
                    msg = ServiceConnect.HotelConnect.SaveMinibarHAccounts(accountses);
                    decimal consumeMoney = 0;
                    decimal addMoney = 0;
                    foreach (var account in accountses)
                    {
                        // Lines whose business type contains this code add to addMoney, printed as
                        // TotalReceipts; all others add to consumeMoney, printed as
                        // TotalConsumption.
                        if (account.BusinessType.Contains("YW-JS-SK"))
                        {
                            addMoney = addMoney + (account.Money ?? 0);
                        }
                        else
                        {
                            consumeMoney += account.Money ?? 0;
                        }
                    }
                    DetailBillPrintModelS printModel = new DetailBillPrintModelS();
                    var billinfoS = new List<BillInfoS>();
                    foreach (var account in accountses)
                    {
                        billinfoS.Add(new BillInfoS()
                        {
                            BusinessDetails = account.BusinessDetail,
                            BusinessItem = account.BusinessType == "YW-JS-SK-XJ" ? "现金收款" : account.BusinessDetail,
                            Count = account.Num.ToString(),
                            Money = account.Money.ToString(),
                            Operator = Common.User.GetUser().Name,
                            RoomNo = account.RoomNo,
                            Time = DateTime.Now.ToString(),
                            BusinessType = account.BusinessType,
                        });
                    }

                    // The print model starts from the server's "MXZD" data source; the lines below
                    // then overwrite its bill lines and header fields.
                    printModel = ServiceConnect.HotelConnect.GetBillDetailsDataSourceByFJ(null, Common.User.GetUser().HotelCode, "MXZD", null, 0, false, "");
                    printModel.BillInfoList = billinfoS;
                    printModel.BillNo = AccountsOrders.OrderNo;
                    printModel.ClientName = AccountsOrders.Name;
                    printModel.RoomNo = AccountsOrders.RoomNo;
                    printModel.Price = AccountsOrders.Price != null ? AccountsOrders.Price.ToString() : "";
                    printModel.Arrival = AccountsOrders.CheckInTime == null ? null : AccountsOrders.CheckInTime.Value.ToString("yyyy-MM-dd HH:mm");
                    printModel.Departure = AccountsOrders.DueCheckOutTime == null ? null : AccountsOrders.DueCheckOutTime.Value.ToString("yyyy-MM-dd HH:mm");
                    // Only the field that matches the order's market type is filled; the other
                    // three stay null.
                    printModel.Customer = AccountsOrders.MarketType == Common.Constants.KYSK ? AccountsOrders.Name : null;
                    printModel.Mediation = AccountsOrders.MarketType == Common.Constants.KYZJ ? AccountsOrders.MediName : null;
                    printModel.Company = AccountsOrders.MarketType == Common.Constants.KYDW ? AccountsOrders.Uname : null;
                    printModel.CardID = AccountsOrders.MarketType == Common.Constants.KYHY ? AccountsOrders.CardNo : null;
                    TUMember member = new TUMember();
                    // With no member account a blank member is used; the card fields below are
                    // still read from it only when the market type is the member type.
                    if (string.IsNullOrWhiteSpace(AccountsOrders.MemberAccNo))
                    {
                        member = new TUMember();
                    }
                    else
                    {
                        member = ServiceConnect.UserConnect.SearchUMember(new TUMember { AccNo = AccountsOrders.MemberAccNo }).FirstOrDefault();
                    }
                    // This extra lookup runs only for member orders and uses the first member type
                    // with a matching code.
                    printModel.CardType = AccountsOrders.MarketType == Common.Constants.KYHY ? "卡类型:" + ServiceConnect.UserConnect.SearchUMemberType(new TUMemberType { TypeCode = member.MemberType }).FirstOrDefault().TypeName : "";
                    printModel.VipCardBalance = AccountsOrders.MarketType == Common.Constants.KYHY ? (member.ConsumeMoney.HasValue ? member.ConsumeMoney.Value.ToString() : "0") : null;
                    printModel.AvailablePoints = AccountsOrders.MarketType == Common.Constants.KYHY ? (!member.RemainPoint.HasValue ? "0" : member.RemainPoint.Value.ToString()) : null;
                    printModel.TotalConsumption = consumeMoney.ToString("0.00");
                    printModel.TotalReceipts = addMoney.ToString("0.00");
                    printModel.OtherTotal = "0";
                    printModel.Cashier = Common.User.GetUser().Name;
                    printModel.BookTel = Common.User.GetHotel().ReserveTel;
                    printModel.Address = Common.User.GetHotel().Address;
                    printModel.OrderRemark = AccountsOrders.Remark;
                    // A main-mark order prints "*" as the total price; otherwise a total already
                    // supplied by the data source is kept, and only a blank one is fetched, by
                    // RelaCode for group orders or by order number for others.
                    if (AccountsOrders.MainMark == "1")
                    {
                        printModel.TotalPrice = "*";
                    }
                    else
                    {
                        if (string.IsNullOrWhiteSpace(printModel.TotalPrice))
                        {
                            if (AccountsOrders.GroupMark == "1")
                            {
                                printModel.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice("", AccountsOrders.RelaCode).ToString();
                            }
                            else
                            {
                                printModel.TotalPrice = ServiceConnect.HotelConnect.GetTotalPrice(AccountsOrders.OrderNo, "").ToString();
                            }
                        }
                    }

                    // The "P-KFB" constant, when present, sets CanPrint from its first value; a
                    // value that is not a whole number throws and ends in the catch before
                    // printing.
                    ObservableCollection<THSysConstant> sysConstantList = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "P-KFB", HotelCode = Common.User.GetHotel().HotelCode });
                    if (sysConstantList.Count > 0)
                    {
                        var lastValue = sysConstantList.FirstOrDefault().FirstValue;
                        printModel.CanPrint = int.Parse(lastValue);
                    }
                    // The save message is shown only after printing, so a print error skips it and
                    // shows the error instead.
                    PrintDocument.CommonPrintNew.Print(printModel, new PrintDocument.DocumentRenderer.DetailBillRendererNew());

                    CustomShowMessage.ShowMessage?.Invoke(null, new EventHandlerArgs() { Message = msg });
                }
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown; msg keeps whatever it held, so the method
                // returns false unless the save had already succeeded.
                CustomShowMessage.ShowMessage?.Invoke(null, new EventHandlerArgs() { Message = ex.Message });
            }
            // True only when the server returned the success constant.
            AccountsOrders.IsVerifyPassword = msg.Equals(Constants.SUCCESS);
            return msg.Equals(Constants.SUCCESS);
        }
    }
}
