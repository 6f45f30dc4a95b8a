/*
 * Backs the window that creates or edits a dining reservation. It loads the choice lists and, for
 * an existing reservation, its tables, dishes and customer. The user picks tables, a customer and
 * dishes through modal dialogs. On confirm it validates the form, fills the YUReserve and saves it
 * with its dish and table lists through ServiceConnect.FrontConnect.SaveReserve. The constructor
 * loads UserList and then calls Init, whose type argument (0 new, 1 new with copied dishes, 2
 * edit) decides the defaults and what is loaded. Reserve, SelectList, TableList and the private
 * custom field are the state the commands change and AddReserve reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using ALMERO.Common;
using ALMERO.FrontManage.ChildView;
using ALMERO.Services;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Print.RealPrint;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.CommonWindows;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using SocketBase;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// Implements IValidationExceptionHandler. The IsValid property it carries is the flag
    /// AddReserve checks before doing any work.
    /// </summary>
    public class AddReserveVM : BaseViewModel, IValidationExceptionHandler
    {
        #region MyRegion

        private string _SelectText;
        /// <summary>
        /// Total ordered quantity over SelectList. It is recomputed only after single or batch
        /// deletion, not when the dish dialog replaces the list.
        /// </summary>
        private int _dishCount;
        /// <summary>
        /// Rows the user marked for batch removal. batchDelete casts each one to
        /// SelectDishInfoModel and removes it from SelectList by reference.
        /// </summary>
        private ObservableCollection<object> _SelectDeleteItem;
        private DateTime _MinDate;
        private bool _isSendMsg;
        private string _selectPayWay;
        private ObservableCollection<string> _payWayList;
        private DiningMode _selectDiningMode;
        private ObservableCollection<DiningMode> _diningModeList;

        /// <summary>
        /// 验证
        /// </summary>
        private bool _isValid = true;
        /// <summary>
        /// Holds the chosen member or protocol unit. Its CustomerType, "1" or "2", decides whether
        /// AddReserve writes CustomerCode into Reserve.MemberNo or Reserve.ProtocolunitNo. It is
        /// filled by Init from a saved reservation, replaced by the customer dialog and reset by
        /// ClearCustomMethod.
        /// </summary>
        CheckInCustomer custom = new CheckInCustomer();//选择正式客户
        /// <summary>
        /// 预订人员 默认登陆人 
        /// </summary>
        private ObservableCollection<UsersModel> _UserList = new ObservableCollection<UsersModel>();
        /// <summary>
        /// 预订人员
        /// </summary>
        private UsersModel _SelectedUser = new UsersModel();
        /// <summary>
        /// 选择的桌台
        /// </summary>
        private ObservableCollection<YUReserveTable> _tableList = new ObservableCollection<YUReserveTable>();
        /// <summary>
        /// 菜品列表
        /// </summary>
        private ObservableCollection<SelectDishInfoModel> _SelectList = new ObservableCollection<SelectDishInfoModel>();
        /// <summary>
        /// 预订实体
        /// </summary>
        private YUReserve _Reserve = new YUReserve();
        /// <summary>
        /// 选择的桌台集合
        /// </summary>
        private ObservableCollection<TableModel> _selectTableList = new ObservableCollection<TableModel>();

        /// <summary>
        /// Each command field stays null until its ICommand property is first read; the property
        /// then creates the RelayCommand and reuses it.
        /// </summary>
        private RelayCommand _SelectTableComm;

        private RelayCommand _SelectComm;

        private RelayCommand _ClearComm;

        private RelayCommand _SelectDishComm;

        private RelayCommand _ClearCustomComm;

        private RelayCommand _BatchDeleteDishComm;

        private RelayCommand _ConfirmComm;

        /// <summary>
        /// Precondition: type 1 and type 2 read _Reserve.OrderNo, and every type other than 0 reads
        /// _Reserve.SalesMan, so _Reserve may be null only when type is 0.
        /// </summary>
        public AddReserveVM(YUReserve _Reserve, int type)
        {
            this.MinDate = DateTime.Now;
            // UserList must be loaded before Init, because Init looks up SelectedUser in it. It
            // runs the same salesman query as SalesManList but gets no placeholder entry.
            this.UserList = ServiceConnect.UserConnect.SearchUserForList(new UsersModel() { HotelCode = User.GetSiteCode().HotelCode, Salesman = 1, IsCy = 1 });
            this.Init(_Reserve, type);
        }

        void Init(YUReserve _Reserve, int type)
        {
            // These defaults are written to the blank Reserve created with the field. When
            // _Reserve is supplied it replaces that instance right after, so they apply only to a
            // new blank reservation. For example, opening the window at 14:00 gives arrival 14:00
            // today and keep time 14:00 tomorrow.
            this.Reserve.InTime = DateTime.Now;//抵达时间
            Reserve.KeepTime = DateTime.Now.AddDays(1);//保留时间
            if (_Reserve != null)
            {
                this.Reserve = _Reserve;
                // A stored salesman who is not in the salesman query of this hotel leaves
                // SelectedUser null.
                this.SelectedUser = Reserve.SalesMan == null ? null : UserList.Where(c => c.UserId == Reserve.SalesMan).FirstOrDefault();
            }
            //默认预定完成发短信
            this.IsSendMsg = true;
            this.SalesManList = ServiceConnect.UserConnect.SearchUserForList(new UsersModel() { HotelCode = User.GetSiteCode().HotelCode, Salesman = 1, IsCy = 1 });
            // Placeholder entry at index 0 with a null UserId. New reservations start on it and
            // edits fall back to it when the stored salesman is missing. AddReserve then writes
            // that null UserId to Reserve.SalesMan.
            SalesManList.Insert(0, new UsersModel { Name = "请选择", UserId = null });
            // Loads the group-dinner activities of this site and hotel that are not deleted. When
            // none come back, SelectedGroup stays the empty YDGroupDinner created with the field,
            // and its blank GroupCode blocks group-meal submission in AddReserve.
            this.GroupDinnerList = ServiceConnect.SysConnect.SearchGroupForList(new YDGroupDinner() {IsDelete = 0, SiteCode = User.GetSiteCode().SiteCode, HotelCode = User.GetUser().HotelCode });

            // A new reservation takes the first entry of each list: the payment placeholder, the
            // salesman placeholder, the mode with Value 0 and the first group activity if one
            // exists.
            if (type == 0)//新增
            {
                SelectPayWay = PayWayList.First();
                SelectSalesMan = SalesManList.First();
                SelectDiningMode = DiningModeList.First();
                if (GroupDinnerList.Count > 0)
                {
                    SelectedGroup = GroupDinnerList.First();
                }
            }
            else//修改
            {
                // This branch runs for type 1 as well as type 2, so a reservation copied with its
                // dishes also keeps its salesman, dining mode, payment way and group. When the
                // stored dining mode matches no entry, FirstOrDefault gives null and the
                // SelectDiningMode getter then hands out a fresh DiningMode.
                SelectSalesMan = SalesManList.Where(x=>x.UserId == _Reserve.SalesMan)
                    .FirstOrDefault() ?? SalesManList.First();
                SelectDiningMode = DiningModeList.Where(x => x.Value == (int?) _Reserve.DiningMode)
                    .FirstOrDefault();
                if (!string.IsNullOrWhiteSpace(_Reserve.PaymentWay))
                {
                    SelectPayWay = PayWayList.Where(x => x == _Reserve.PaymentWay)
                        .FirstOrDefault();
                }
                else
                {
                    SelectPayWay = PayWayList.First();
                }
                if (GroupDinnerList.Count > 0 && !string.IsNullOrWhiteSpace(_Reserve.GroupDinnerCode))
                {
                    SelectedGroup = GroupDinnerList.Where(x => x.GroupCode == _Reserve.GroupDinnerCode)
                        .FirstOrDefault();
                }
            }

            // Type 1 copies only the dishes of the given reservation. Its tables are not loaded,
            // so the new reservation starts with no tables but with the old dish list.
            if (type == 1)//新增带入菜
            {
                List<YUReserveDish> dishList = ServiceConnect.FrontConnect.SearchYUReserveDishForList(new YUReserveDish() { ReserveOrderNo = _Reserve.OrderNo });
                LoadSeectListData(dishList);
            }
            // Type 2 loads both the tables and the dishes. Each table row is copied into a new
            // YUReserveTable carrying only order number, code, number and name, and SMS sending
            // defaults to off.
            if (type == 2)//修改
            {
                IsSendMsg = false;
                YUReserveTable Table = new YUReserveTable();
                Table.ReserveOrderNo = _Reserve.OrderNo;
                foreach (YUReserveTable item in ServiceConnect.FrontConnect.SearchYUReserveTableForList(Table))
                {
                    TableList.Add(new YUReserveTable() { ReserveOrderNo = item.ReserveOrderNo, TableCode = item.TableCode, TableNumber = item.TableNumber, TableName = item.TableName });
                }
                List<YUReserveDish> dishList = ServiceConnect.FrontConnect.SearchYUReserveDishForList(new YUReserveDish() { ReserveOrderNo = _Reserve.OrderNo });
                LoadSeectListData(dishList);
            }

            // Rebuilds custom from the saved customer so that an unchanged edit keeps it.
            // MarketType 1 looks up an active member (MemberState 1) by AccNo on the first page;
            // MarketType 2 looks up a protocol unit by ArchivesNo. In both cases the first hit is
            // used. When nothing is found, custom stays empty.
            if (Reserve.MarketType == 1 && !string.IsNullOrWhiteSpace(Reserve.MemberNo))
            {
                var memberlist = MELREVIO.CommonWindows.ServerConnect.CommonConnect.SearchMemberManagerForList(new MemberModel { MemberState = 1, AccNo = Reserve.MemberNo }, new PageUtil(1));
                if (memberlist.List.Count > 0)
                {
                    var member = memberlist.List.First();
                    this.custom.CustomerType = "1";
                    this.custom.MemberType = member.MemberType;
                    this.custom.CustomerCode = member.AccNo;
                    this.custom.CustormerName = member.Name;
                    this.custom.ArchivesNo = member.ArchivesNo;
                    this.custom.Mobile = member.Tel;
                }
            }
            else if (Reserve.MarketType == 2 && !string.IsNullOrWhiteSpace(Reserve.ProtocolunitNo))
            {
                var unitList = MELREVIO.CommonWindows.ServerConnect.CommonConnect.SearchBaseProtocolUnit(new SelectProtocolUnitModel() { ArchivesNo = Reserve.ProtocolunitNo }, null);
                if (unitList.List.Count > 0)
                {
                    var unit = unitList.List.First();
                    this.custom.CustomerType = "2";
                    this.custom.CustomerCode = unit.ArchivesNo;
                    this.custom.CustormerName = unit.Name;
                    this.custom.Mobile = unit.Tel;
                    this.custom.LinkMan = unit.Linkman;
                }
            }
            // Shows the restored customer's name, or null when no customer was restored.
            SelectText = custom.CustormerName;
        }

        /// <summary>
        /// Rebuilds the dish grid from the flat saved rows. A row becomes a top-level entry only
        /// when its MenuCode or MenuAndDetailGuid is empty and its DishFlag is not 10. Set-menu
        /// parts, which have both fields set, and flag-10 rows are never added on their own; they
        /// are nested under their parent row instead.
        /// </summary>
        void LoadSeectListData(List<YUReserveDish> dishList)
        {
            foreach (ALMERO.SvcModel.User.YUReserveDish item in dishList)
            {
                if (string.IsNullOrEmpty(item.MenuCode) || string.IsNullOrEmpty(item.MenuAndDetailGuid))
                {
                    SelectDishInfoModel dish;
                    // Rows with DishFlag 10 are attached to the CookList of the DishFlag 0 dish
                    // that shares their CookAndDishGuid. They are not added on their own.
                    if (item.DishFlag != 10)
                    {
                        // SumMoney starts as Amount times UnitPrice, for example 2 × 3800 = 7600.
                        // The cost of attached flag-10 rows is added to it further down.
                        dish = new SelectDishInfoModel()
                        {
                            DishName = item.DishName,
                            DishCode = item.DishCode,
                            UnitTitle = item.UnitName,
                            Price = item.UnitPrice,
                            Remark = item.Remark,
                            OrderNum = item.Amount,
                            SumMoney = item.Amount * item.UnitPrice,
                            DishFlag = item.DishFlag,
                            CookAndDishGuid = item.CookAndDishGuid,
                            MenuCode = item.MenuCode,
                            MenuAndDetailGuid = item.MenuAndDetailGuid,
                            OrderNumber = item.OrderNumber,
                            IsHitShelve = item.IsHitShelve,
                            IsDelete = item.IsDelete
                        };
                        // A set-menu head has an empty MenuCode but a MenuAndDetailGuid. Its parts
                        // are the rows with the same guid whose MenuCode equals the head's
                        // DishCode, and they go into MenuDishDetail.
                        if (string.IsNullOrEmpty(item.MenuCode) && !string.IsNullOrEmpty(item.MenuAndDetailGuid))
                        {
                            foreach (YUReserveDish subDish in dishList.Where(x => x.MenuAndDetailGuid == item.MenuAndDetailGuid && x.MenuCode == item.DishCode)
                                .ToObservableCollection())
                            {
                                SelectDishInfoModel subDishModel = new SelectDishInfoModel() { DishName = subDish.DishName, DishCode = subDish.DishCode, UnitTitle = subDish.UnitName, Price = subDish.UnitPrice, Remark = subDish.Remark,OrderNum=subDish.Amount,MenuCode=subDish.MenuCode,OrderNumber=subDish.OrderNumber,MenuAndDetailGuid=subDish.MenuAndDetailGuid };
                                dish.MenuDishDetail.Add(subDishModel);
                            }
                            dish.IsShowDetail = true;
                        }
                        if (!string.IsNullOrEmpty(item.CookAndDishGuid))
                        {
                            // Only dishes with DishFlag 0 collect flag-10 rows. A row with another
                            // flag keeps an empty CookList even when it has a CookAndDishGuid.
                            if (item.DishFlag == 0)
                            {
                                List<YUReserveDish> subDishModel = (from x in dishList where x.DishFlag == 10 && x.CookAndDishGuid == item.CookAndDishGuid select x).ToList();
                                StringBuilder sb = new StringBuilder();
                                if (!string.IsNullOrEmpty(item.Remark))
                                {
                                    sb.Append(item.Remark);
                                }
                                // Accumulates Price times Amount for every attached row, with a
                                // missing Price counting as 0. For example, Price 200 and Amount 2
                                // add 400 to the dish's SumMoney.
                                int suMoney = 0;
                                foreach (YUReserveDish subDishItem in subDishModel)
                                {
                                    dish.CookList.Add(new SelectDishInfoModel()
                                    {
                                        DishName = subDishItem.DishName,
                                        DishCode = subDishItem.DishCode,
                                        UnitTitle = subDishItem.UnitName,
                                        Price = subDishItem.Price,
                                        Remark = subDishItem.Remark,
                                        CookAndDishGuid = subDishItem.CookAndDishGuid,
                                        DishFlag = subDishItem.DishFlag
                                    });
                                    suMoney += (subDishItem.Price ?? 0) * subDishItem.Amount;
                                    // Builds CookAndRemark as the dish's own remark followed by
                                    // each attached row as name(UnitPrice/100), joined with "、".
                                    // For example, remark "A" with rows X at 200 and Y at 150
                                    // gives "A、X(2)、Y(1.5)". With no remark and no rows the result
                                    // is null.
                                    if (sb.Length > 0)
                                    {
                                        sb.Append("、");
                                    }
                                    sb.Append(subDishItem.DishName);
                                    sb.Append("(");
                                    sb.Append(subDishItem.UnitPrice / 100.00);
                                    sb.Append(")");
                                }
                                dish.SumMoney += suMoney;
                                dish.CookAndRemark = sb.Length == 0 ? null : sb.ToString();
                            }
                        }
                        SelectList.Add(dish);
                    }
                }
            }
        }

        /// <summary>
        /// 设置保留时间
        /// </summary>
        public void SetKeepTime()
        {
            // Reads the YD_BLSJ parameter for this hotel and site. When it is absent, KeepTime is
            // left as it is.
            List<SysParaModel> SysPara = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "YD_BLSJ", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode });
            if(SysPara.Count == 0)
            {
                return;
            }
            var firstPara = SysPara.First();

            string offset = firstPara.FirstValue;
            // Adds the first parameter's FirstValue, which must parse as a whole number of
            // minutes, to InTime. InTime must have a value. For example, InTime 18:00 with "120"
            // gives 20:00.
            Reserve.KeepTime = Reserve.InTime.Value.AddMinutes(Convert.ToInt32(offset));
        }




        /// <summary>
        /// 验证
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // Raises PropertyChanged only when the value actually changes.
                if (value == _isValid)
                    return;
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }

        public ObservableCollection<UsersModel> UserList
        {
            get { return _UserList; }
            set { _UserList = value; RaisePropertyChanged("UserList"); }
        }
        public UsersModel SelectedUser
        {
            // SelectedUser is set only in Init. AddReserve takes the salesman from SelectSalesMan,
            // not from this property.
            get { return _SelectedUser; }
            set { _SelectedUser = value; RaisePropertyChanged("SelectedUser"); }
        }
        public ObservableCollection<YUReserveTable> TableList
        {
            get { return _tableList; }
            set { _tableList = value; RaisePropertyChanged("TableList"); }
        }
        public string SelectText //选择正式客户的名称
        {
            get { return _SelectText; }
            // Mirrors custom.CustormerName. It is set by Init, SelectMethod and ClearCustomMethod.
            set { _SelectText = value; RaisePropertyChanged("SelectText"); }
        }
        public ObservableCollection<SelectDishInfoModel> SelectList
        {
            get { return _SelectList; }
            set { _SelectList = value; RaisePropertyChanged("SelectList"); }
        }

        public int DishCount
        {
            get { return _dishCount; }
            set { _dishCount = value; RaisePropertyChanged("DishCount"); }
        }

        public ObservableCollection<object> SelectDeleteItem
        {
            get { return _SelectDeleteItem; }
            set { _SelectDeleteItem = value; RaisePropertyChanged("SelectDeleteItem"); }
        }

        public YUReserve Reserve
        {
            get { return _Reserve; }
            set { _Reserve = value; RaisePropertyChanged("Reserve"); }
        }

        public DateTime MinDate
        {
            get { return _MinDate; }
            set { _MinDate = value;RaisePropertyChanged("MinDate");}
        }

        public ObservableCollection<TableModel> SelectTableList
        {
            get { return _selectTableList; }
            set { _selectTableList = value; RaisePropertyChanged("SelectTableList"); }
        }

        public bool IsSendMsg
        {
            get { return _isSendMsg; }
            set { _isSendMsg = value;RaisePropertyChanged("IsSendMsg");}
        }

        public string SelectPayWay
        {
            get { return _selectPayWay; }
            set
            {
                _selectPayWay = value;
                RaisePropertyChanged("SelectPayWay");
            }
        }

        public ObservableCollection<string> PayWayList
        {
            get
            {
                // Built on first read with the "请选择" placeholder at index 0. New reservations, and
                // edits without a stored payment way, select it, and AddReserve saves a null
                // PaymentWay for it.
                if (_payWayList == null)
                {
                    _payWayList = new ObservableCollection<string>();
                    _payWayList.Add("请选择");
                    _payWayList.Add("现金");
                    _payWayList.Add("银行卡");
                    _payWayList.Add("会员卡");
                    _payWayList.Add("单位挂账");
                    _payWayList.Add("微信");
                    _payWayList.Add("支付宝");
                }
                return _payWayList;
            }
            set
            {
                _payWayList = value;
                RaisePropertyChanged("PayWayList");
            }
        }

        private ObservableCollection<UsersModel> _salesManList = new ObservableCollection<UsersModel>();

        public ObservableCollection<UsersModel> SalesManList
        {
            get { return _salesManList; }
            set
            {
                _salesManList = value;
                RaisePropertyChanged("SalesManList");
            }
        }

        private UsersModel _selectSalesMan = new UsersModel();

        public UsersModel SelectSalesMan
        {
            get { return _selectSalesMan; }
            set { _selectSalesMan = value;RaisePropertyChanged("SelectSalesMan");}
        }

        public DiningMode SelectDiningMode
        {
            // Never returns null: a null stored value is replaced by a new DiningMode on the first
            // read.
            get { return _selectDiningMode ?? (_selectDiningMode = new DiningMode()); }
            set
            {
                _selectDiningMode = value;RaisePropertyChanged("SelectDiningMode");
            }
        }

        public ObservableCollection<DiningMode> DiningModeList
        {
            get
            {
                // Value 1 is treated as banquet by AddReserve (table-count check) and by
                // SelectDishCom (dialog default). Value 2 is the group meal that requires a group
                // code. On edit, each value decides which of BanquetTable and GroupDinnerCode
                // AddReserve clears.
                if (_diningModeList == null)
                {
                    _diningModeList = new ObservableCollection<DiningMode>()
                    {
                        new DiningMode()
                        {
                            Value = 0,
                            Name = "散席"
                        },
                        new DiningMode()
                        {
                            Value = 1,
                            Name = "宴席"
                        },
                        new DiningMode()
                        {
                            Value = 2,
                            Name = "团餐"
                        }
                    };
                }
                return _diningModeList;
            }
            set
            {
                _diningModeList = value;
                RaisePropertyChanged("DiningModeList");
            }
        }

        private Visibility _BanquetTableVis = Visibility.Collapsed;

        public Visibility BanquetTableVis
        {
            get { return _BanquetTableVis; }
            set
            {
                _BanquetTableVis = value;
                RaisePropertyChanged("BanquetTableVis");
            }
        }

        private Visibility _GroupMealVis = Visibility.Collapsed;

        public Visibility GroupMealVis
        {
            get { return _GroupMealVis; }
            set { _GroupMealVis = value; RaisePropertyChanged("GroupMealVis");}
        }

        private ObservableCollection<YDGroupDinner> _GroupDinnerList = new ObservableCollection<YDGroupDinner>();

        public ObservableCollection<YDGroupDinner> GroupDinnerList
        {
            get { return _GroupDinnerList; }
            set { _GroupDinnerList = value; RaisePropertyChanged("GroupDinnerList"); }
        }

        private YDGroupDinner _SelectedGroup = new YDGroupDinner();

        public YDGroupDinner SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; RaisePropertyChanged("SelectedGroup");}
        }
        #endregion


        #region 选择桌台
        /// <summary>
        /// 选择桌台
        /// </summary>
        public ICommand SelectTableComm
        {
            get { return _SelectTableComm ?? (_SelectTableComm = new RelayCommand((param) => { SelectCom(); })); }
        }
        /// <summary>
        /// 选择桌台
        /// </summary>
        public void SelectCom()
        {
            // Opens the table dialog and acts only when it returns Flag 1 with at least one table.
            // Each new TableCode is added to TableList, and each new TableNumber is appended to
            // the comma-separated Reserve.ReserveTable through the buffer str.
            string str = string.Empty;
            SelectTable frmSelect = new SelectTable(0);
            frmSelect.ShowDialog();
            if (frmSelect._VM.Flag == 1 && frmSelect._VM.RetItemList.Count > 0)
            {
                SelectTableList = frmSelect._VM.RetItemList;
                foreach (TableModel item in SelectTableList)
                {
                    // TableList is de-duplicated by TableCode. The ReserveTable text is
                    // de-duplicated by TableNumber against both the numbers gathered so far and
                    // the existing string.
                    if (TableList.Where(x => x.TableCode == item.TableCode).Count() <= 0)
                    {
                        TableList.Add(new YUReserveTable() { ReserveOrderNo = Reserve.OrderNo, TableCode = item.TableCode, TableName = item.TableName, TableNumber = item.TableNumber });

                    }
                    if (!string.IsNullOrEmpty(Reserve.ReserveTable))
                    {
                        if (!str.Split(',').Contains(item.TableNumber) && !Reserve.ReserveTable.Split(',').Contains(item.TableNumber))
                            str = str + "," + item.TableNumber;
                    }
                    else if (!str.Split(',').Contains(item.TableNumber))
                        str = str + "," + item.TableNumber;
                }

                //先去掉首部的","
                if (string.IsNullOrEmpty(Reserve.ReserveTable))
                {
                    Reserve.ReserveTable = str.Remove(0, 1);
                }
                else
                {
                    Reserve.ReserveTable += str;
                }
            }
        }
        #endregion

        #region 选择客户

        public ICommand SelectCommand
        {
            get { return _SelectComm ?? (_SelectComm = new RelayCommand((param) => { SelectMethod(); })); }
        }
        /// <summary>
        /// 选择客户
        /// </summary>
        void SelectMethod()
        {
            // Opens the customer picker with state 4 and the state list {4, 2}. If the picker
            // returns no customer, the previous custom is kept; SelectText is refreshed either
            // way.
            var selectWindow = new SelectCustomer(new GuestState() { State = 4, StateList = { 4, 2 }, UseType = 0 });
            selectWindow.ShowDialog();
            if (selectWindow != null)
            {
                if (selectWindow._Customer != null)
                {
                    this.custom = selectWindow._Customer;
                }
                SelectText = custom.CustormerName;
            }
        }
        #endregion

        #region 清除桌台
        public ICommand ClearComm
        {
            get { return _ClearComm ?? (_ClearComm = new RelayCommand((param) => { ClearMethod(); })); }
        }

        public void ClearMethod()
        {
            // Clears the comma list, the dialog result and TableList together. TableList is what
            // SaveReserve receives and what gets its table state refreshed, so clearing it drops
            // all tables from the save.
            Reserve.ReserveTable = null;
            SelectTableList.Clear();
            TableList.Clear();
        }
        #endregion

        #region 选择菜点
        public ICommand SelectDishComm
        {
            get { return _SelectDishComm ?? (_SelectDishComm = new RelayCommand((param) => { SelectDishCom(); })); }
        }

        public void SelectDishCom()
        {
            // In banquet mode the dialog is opened with dish item 1; otherwise with null. The
            // banquet table count is passed along as well.
            short? dishItem = null;
            if (SelectDiningMode?.Value == 1) //如果是宴席 则默认选全席菜
            {
                dishItem = 1;
            }
            SelectDish frmList = new SelectDish(dishItem, Reserve.BanquetTable, 1);
            // The dialog receives the current dish list, and its list is taken back only when it
            // reports flag 1. DishCount is not recomputed here.
            frmList._VM.SelectList = SelectList;
            frmList.Owner = Application.Current.MainWindow;
            frmList.ShowDialog();
            if (frmList._VM.flag == 1)
            {
                SelectList = frmList._VM.SelectList;
            }
        }
        #endregion

        #region 菜品列表里的按钮

        /// <summary>
        /// A new RelayCommand is created on every read, unlike the ICommand properties, which cache
        /// theirs in fields.
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> addRemarkCom
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(execAdd);
            }
        }

        /// <summary>
        /// Opens the remark editor with the clicked dish's remark. On Flag 1 the new remark goes to
        /// every top-level row with the same DishCode, so repeated rows of one dish end up with the
        /// same remark.
        /// </summary>
        void execAdd(object o)
        {
            SelectDishInfoModel dish = o as SelectDishInfoModel;
            AddRemark addremarkwindow = new AddRemark(dish.Remark);
            addremarkwindow.ShowDialog();
            if (addremarkwindow._vm.Flag == 1)
            {
                foreach (SelectDishInfoModel item in SelectList)
                {
                    if (item.DishCode == dish.DishCode)
                    {
                        item.Remark = addremarkwindow._vm.Remark;
                    }
                }
            }
        }


        public GalaSoft.MvvmLight.Command.RelayCommand<object> deleteCom
        {
            get
            {
                return new GalaSoft.MvvmLight.Command.RelayCommand<object>(execDelete);
            }
        }

        /// <summary>
        /// Removes the clicked row and recomputes DishCount. Sum over nullable quantities skips
        /// nulls, so 2, null and 3 give 5.
        /// </summary>
        void execDelete(object o)
        {
            SelectDishInfoModel dish = o as SelectDishInfoModel;
            SelectList.Remove(dish);
            DishCount = _SelectList.Sum(s => s.OrderNum) ?? 0;
        }
        #endregion
        #region 清空客户
        public ICommand ClearCustomComm
        {
            get { return _ClearCustomComm ?? (_ClearCustomComm = new RelayCommand((param) => { ClearCustomMethod(); })); }
        }

        public void ClearCustomMethod()
        {

            // A fresh CheckInCustomer replaces the chosen one. On an edit, AddReserve then takes
            // its no-customer branch when CustomerType is neither "1" nor "2" and clears the
            // market fields. On a new reservation those fields are left untouched.
            this.custom = new CheckInCustomer();
            SelectText = null;
        }
        #endregion

        #region 菜品批量删除
        public ICommand BatchDeleteDishComm
        {
            get { return _BatchDeleteDishComm ?? (_BatchDeleteDishComm = new RelayCommand((param) => { batchDelete(); })); }
        }

        public void batchDelete()
        {
            // Does nothing when no rows are marked. Otherwise it removes each marked row and
            // recomputes DishCount the same way single deletion does.
            if (SelectDeleteItem != null)
            {
                foreach (object item in SelectDeleteItem)
                {
                    SelectList.Remove((SelectDishInfoModel)item);
                }
                DishCount = _SelectList.Sum(s => s.OrderNum) ?? 0;
            }
        }
        #endregion

        #region 确认提交
        /// <summary>
        /// 确认
        /// </summary>
        public ICommand ConfirmComm
        {
            get { return _ConfirmComm ?? (_ConfirmComm = new RelayCommand((param) => { AddReserve(); })); }
        }

        /// <summary>
        /// 预订
        /// </summary>
        public void AddReserve()
        {
            // Runs the checks in order: IsValid, banquet table count, dish quantities, group
            // activity. Each failing check shows a warning and returns before anything is written.
            // Then the form values are copied into Reserve, and the reservation is saved as new
            // when OrderNo is empty and as an update otherwise.
            bool result = false;
            ValidModel valid = new ValidModel();
            if (IsValid)//表单非空验证
            {
                if (SelectDiningMode?.Value == 1)
                {
                    // Accepts an optional plus sign, then a digit from 1 to 9, then any further
                    // digits. "3" and "+12" pass; "0", "03", "-1" and "1.5" fail.
                    if (!Regex.IsMatch(Reserve.BanquetTable.ToString(), @"^\+?[1-9][0-9]*$"))
                    {
                        NotificationShow.ShowWarningBox("宴席桌数必须为大于等于1的正数！");
                        return;
                    }
                }

                // Every dish row must carry a quantity, including rows whose quantity was cleared
                // in the grid.
                if (SelectList.ToList().Where(x => !x.OrderNum.HasValue).ToList().Any())
                {
                    NotificationShow.ShowWarningBox("菜品数量不允许为空！");
                    return;
                }

                // Group-meal mode needs a selected activity with a non-blank GroupCode.
                if (SelectDiningMode?.Value == 2 && string.IsNullOrWhiteSpace(SelectedGroup.GroupCode))
                {
                    NotificationShow.ShowWarningBox("没有设置团餐活动,不能选择团餐预订！");
                    return;
                }

                // Operation record sent with the save: host name, creating user, IP, site and the
                // comma list of table numbers.
                var optCls = new YUOperation();
                optCls.Computer = User.GetHostName();
                optCls.Creater = User.GetUser().UserId;
                optCls.Ip = User.GetHostIp();
                optCls.SideCode = User.GetSiteCode().SiteCode;
                optCls.TableNumber = Reserve.ReserveTable;
                // Written for both new and edited reservations: OrderType 1, the dining mode
                // value, the group code, the payment way (null for the placeholder) and the
                // salesman (null for the placeholder).
                Reserve.OrderType = 1;

                Reserve.DiningMode = SelectDiningMode?.Value;
                Reserve.GroupDinnerCode = SelectedGroup.GroupCode;
                Reserve.PaymentWay = SelectPayWay== "请选择" ? null : SelectPayWay;
                Reserve.SalesMan = SelectSalesMan.UserId;

                if (string.IsNullOrEmpty(Reserve.OrderNo))//新增预订
                {
                    // A new reservation gets a serial number from GetSerialCode("YD"), the
                    // creator, hotel and site, Source 0 and State 0. IsChooseDishes is 1 only when
                    // at least one dish is listed.
                    Reserve.OrderNo = ServiceConnect.SysConnect.GetSerialCode("YD");
                    Reserve.Creater = User.GetUser().UserId;

                    Reserve.HotelCode = User.GetSiteCode().HotelCode;
                    Reserve.SiteCode = User.GetSiteCode().SiteCode;

                    Reserve.Source = 0;

                    Reserve.State = 0;
                    Reserve.IsChooseDishes = 0;
                    // On a new reservation, the market type and customer number are set only for
                    // customer types "1" and "2". Otherwise they keep whatever Reserve already
                    // held.
                    if (this.custom.CustomerType == "1")
                    {
                        Reserve.MarketType = 1;
                        Reserve.MemberNo = this.custom.CustomerCode;

                    }
                    else if (this.custom.CustomerType == "2")
                    {
                        Reserve.MarketType = 2;
                        Reserve.ProtocolunitNo = this.custom.CustomerCode;
                    }
                    if (SelectList.Count > 0)
                    {
                        Reserve.IsChooseDishes = 1;
                    }
                    result = ServiceConnect.FrontConnect.SaveReserve(Reserve, SelectList.ToList(), TableList.ToList(), optCls, IsSendMsg);
                }
                else//修改预订
                {
                    Reserve.Modifier = User.GetUser().UserId;
                    Reserve.IsChooseDishes = 0;
                    if (SelectList.Count > 0)
                    {
                        Reserve.IsChooseDishes = 1;
                    }

                    // On an edit, every customer field cleared to null is paired with its Where
                    // flag set to "Yes". The member, unit and no-customer branches each clear the
                    // fields that do not apply.
                    if (this.custom.CustomerType == "1")
                    {
                        Reserve.MarketType = 1;
                        Reserve.MemberNo = this.custom.CustomerCode;
                        Reserve.ProtocolunitNo = null;
                        Reserve.WhereUnit = "Yes";
                        Reserve.WhereMember = null;
                        Reserve.WhereType = null;
                    }
                    else if (this.custom.CustomerType == "2")
                    {
                        Reserve.MarketType = 2;
                        Reserve.ProtocolunitNo = this.custom.CustomerCode;
                        Reserve.MemberNo = null;
                        Reserve.WhereUnit = null;
                        Reserve.WhereMember = "Yes";
                        Reserve.WhereType = null;
                    }
                    else
                    {
                        Reserve.MarketType = null;
                        Reserve.ProtocolunitNo = null;
                        Reserve.MemberNo = null;
                        Reserve.WhereType = "Yes";
                        Reserve.WhereMember = "Yes";
                        Reserve.WhereUnit = "Yes";
                    }

                    // Dining mode decides what is cleared on an edit, each clear again paired with
                    // its Where flag. Mode 0 clears the banquet table count and group code, mode 1
                    // the group code and mode 2 the banquet table count. For modes 0 and 1 this
                    // overrides the group code copied from SelectedGroup above.
                    if (SelectDiningMode?.Value == 0)
                    {
                        Reserve.WhereBanquetTable = "Yes";
                        Reserve.WhereGroupCode = "Yes";
                        Reserve.BanquetTable = null;
                        Reserve.GroupDinnerCode = null;
                    }
                    else if (SelectDiningMode?.Value == 1)
                    {
                        Reserve.WhereGroupCode = "Yes";
                        Reserve.GroupDinnerCode = null;
                    }
                    else if (SelectDiningMode?.Value == 2)
                    {
                        Reserve.WhereBanquetTable = "Yes";
                        Reserve.BanquetTable = null;
                    }


                    result = ServiceConnect.FrontConnect.SaveReserve(Reserve, SelectList.ToList(), TableList.ToList(), optCls, IsSendMsg);
                }
                // After a successful save: refresh the state of every table in TableList,
                // broadcast "CloseAddReserve", then print the slip. A failed save only shows
                // "失败！".
                if (result)
                {
                    NotificationShow.ShowSuccessBox("成功！");
                    List<RefreshTableState> list = new List<RefreshTableState>();
                    foreach (YUReserveTable item in TableList)
                    {
                        list.Add(new RefreshTableState() { TableCode = item.TableCode });
                    }
                    MessageEx.RefreshTableState(list);
                    Messenger.Default.Send("CloseAddReserve");//发送关闭预订窗体通知预订记录关闭listview下的弹出框并刷新预订数据 
                    //遍历菜品集合拼凑打印集合

                    Application.Current.Dispatcher.Invoke(delegate
                    {
                            ReservePrintModel vm = new ReservePrintModel();
                            vm.OrderNo = Reserve.OrderNo;
                            vm.Name = Reserve.Name;
                            // A reservation without an Id prints the current time as its
                            // reservation time; otherwise it prints CreateTime.
                            vm.ReserveTime = Reserve.Id==null? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"):Reserve.CreateTime.ToString();
                            vm.ArrivalTime = Reserve.InTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                            vm.Mobile = Reserve.Mobile;
                            vm.Creater = User.GetUser().Name;
                            vm.DocName = "ReserveDoc";
                            vm.SiteName = User.GetSiteCode().SiteName;
                            vm.NumberCopies = PrintSetConfig.GetReserveCopies();
                            vm.DocType = "YDDJ";
                            // The dining label comes from IsBanquet, not from the selected mode. 1
                            // gives "宴席(n桌)" with the table count; any other value gives "散席".
                            vm.DiningType = Reserve.IsBanquet == 1 ? "宴席(" + Reserve.BanquetTable + "桌)" : "散席";

                            // The configured format string is tested in order for "76" (1), "58"
                            // (0) and "A4" (2), and the first match wins. When none matches,
                            // PrintFormat keeps its default.
                            if (PrintSetConfig.GetReservePrintFormat().Contains("76"))
                            {
                                vm.PrintFormat = 1;
                            }
                            else if (PrintSetConfig.GetReservePrintFormat().Contains("58"))
                            {
                                vm.PrintFormat = 0;
                            }
                            else if (PrintSetConfig.GetReservePrintFormat().Contains("A4"))
                            {
                                vm.PrintFormat = 2;
                            }
                            // The first P-YDD-BILL parameter value becomes the bill remark, or
                            // null when the parameter is absent.
                            var billPara = ServiceConnect.FrontConnect.SearchSysParameterForList(new SysParaModel() { Code = "P-YDD-BILL", HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).FirstOrDefault();
                            vm.BillRemark = billPara == null ? null : billPara.FirstValue;

                            vm.PrintDetailsList = AddPrintDish(SelectList.ToList());
                            vm.Remark = Reserve.Remark;
                            vm.DataID = new List<string>(1) { vm.OrderNo };
                            vm.PrintTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            vm.SiteCode = Reserve.SiteCode;
                            // Keeps only the uppercase ASCII letters of the order number, so
                            // "AB0012" becomes "AB".
                            vm.PrintBillType = Regex.Replace(vm.OrderNo, @"[^A-Z]+", "");
                            try
                            {
                                if (string.IsNullOrWhiteSpace(PrintSetConfig.GetReservePrinter()))
                                {
                                    NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                                    return;
                                }
                                FrontPrint.FrontRealPrint.FrontPrint<ReservePrintModel>(vm, "ReserveRenderer");
                            }
                            catch (Exception e)
                            {
                                NotificationShow.ShowWarningBox(e.Message);
                            }
                    });
                }
                else
                    NotificationShow.ShowSuccessBox("失败！");
            }
        }
        #endregion

        /// <summary>
        /// Flattens the dish rows into print lines. Each row gives its own line, then one line per
        /// set-menu part, then a remark-only line when it has CookAndRemark. For example, a
        /// set-menu head with two parts and a CookAndRemark yields four lines.
        /// </summary>
        List<PrintDetailsModel> AddPrintDish(List<SelectDishInfoModel> parmOrderDisheList)
        {
            List<PrintDetailsModel> PrintDetailsModelList = new List<PrintDetailsModel>();
            foreach (SelectDishInfoModel Row in parmOrderDisheList)
            {
                PrintDetailsModel PrintDetailsModel = new PrintDetailsModel();
                // Rows with set-menu parts print the unit "套" instead of their own unit.
                if (Row.MenuDishDetail.Count > 0)//如果存在子集则把单位写成“套”
                {
                    PrintDetailsModel.UnitName = "套";
                }
                else
                {
                    PrintDetailsModel.UnitName = Row.UnitTitle;
                }
                PrintDetailsModel.DishName = Row.DishName;
                // A row without a quantity prints "0".
                PrintDetailsModel.Number = Row.OrderNum == null ? "0" : Row.OrderNum.Value.ToString();
                PrintDetailsModel.Remark = Row.Remark;
                PrintDetailsModelList.Add(PrintDetailsModel);

                if (Row.MenuDishDetail.Count > 0)//存在子集的菜组
                {
                    foreach (SelectDishInfoModel itemSub in Row.MenuDishDetail)
                    {
                        // Part lines are indented by four spaces and show their price divided by
                        // 100 as a decimal, for example 2500 prints as "25". Each part needs a
                        // quantity and a price value.
                        PrintDetailsModel PrintDetailsSubModel = new PrintDetailsModel() { UnitName = itemSub.UnitTitle, DishName = "    " + itemSub.DishName, Number = itemSub.OrderNum.Value.ToString(), Price = (((decimal)itemSub.Price.Value) / 100).ToString(), Remark = itemSub.CookAndRemark };
                        PrintDetailsModelList.Add(PrintDetailsSubModel);
                    }
                }

                // The extra line carries only the remark, so the CookAndRemark text prints on its
                // own line after the dish and its parts.
                if (!string.IsNullOrWhiteSpace(Row.CookAndRemark))
                {
                    PrintDetailsModel PrintDetailsSubModel = new PrintDetailsModel();
                    PrintDetailsSubModel.Remark = Row.CookAndRemark;
                    PrintDetailsModelList.Add(PrintDetailsSubModel);
                }

            }
            return PrintDetailsModelList;
        }
    }
}
