/*
 * Loads an order's payment records on a background worker and totals them by payment type for the
 * checkout screen. It also exposes the bindable properties used by the checkout and dish-ordering
 * views. LoadAccount queries FrontConnect inside AsyncLoadData, then switches to the UI dispatcher
 * to replace AccountsList and call GetAccoutsBalance. GetAccoutsBalance writes each subtotal, the
 * grand total SumSK and the remaining balance Ye into the shared OrderAccountCollect. Nearly every
 * property setter stores its backing field and raises a change notification by name. Many getters
 * create an empty instance on first read, so bindings and the balance code never get null.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using MELREVIO.CommonBusiness.ViewModel;
using ALMERO.SvcModel.Food;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Member;
using ALMERO.Common;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.Services;
using ALMERO.SvcModel;
using ALMERO.FrontManage.Model;
using MELREVIO.Shared.Utils;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
namespace ALMERO.FrontManage.ViewModel
{
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        /// Refreshes AccountsList and the totals for the current order. LinkType picks the query: 1
        /// searches by the StrOrderNo filter, and any other value searches by the single OrderNo.
        /// IsAccountBusy is raised before the load starts.
        /// </summary>
        public void LoadAccount()
        {
            // Returns at once for a null or empty order number, before IsAccountBusy is set, so
            // the busy flag is left unchanged.
            if (string.IsNullOrEmpty(OrderAccountCollect.UOrder.OrderNo))
                return;
            IsAccountBusy = true;
            var accounts = new ObservableCollection<YUAccounts>();
            var loaddata = new AsyncLoadData();
            // The first delegate does the load and the UI update. The second is passed to
            // AsyncLoadData to clear IsAccountBusy.
            loaddata.LoadData(() =>
            {
                //获取合单支付col
                if (LinkType == 1)
                {
                    // RelaCode only decides whether the query runs. The filter itself uses
                    // orderNoList and OrderCheckoutState 0, not RelaCode.
                    if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.RelaCode))
                    {
                        accounts = FrontConnect.SearchAccountsForList(new YUAccounts { StrOrderNo = orderNoList, OrderCheckoutState = 0 });
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(OrderAccountCollect.UOrder.OrderNo))
                        accounts = FrontConnect.SearchAccountsForList(new YUAccounts { OrderNo = OrderAccountCollect.UOrder.OrderNo });
                }
                // The results are bound to the view, so the collection is replaced and the totals
                // are recomputed on the UI thread in one step. This keeps the list and the sums in
                // agreement.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // Rows with Red equal to 1 are dropped here. They never reach AccountsList, so
                    // GetAccoutsBalance leaves them out of every total.
                    AccountsList = accounts.Where(X => X.Red != 1).ToObservableCollection();
                    GetAccoutsBalance();//取各种会计科目余额.
                });
            },
            () => { IsAccountBusy = false; });
        }
        /// <summary>
        /// 统计
        /// </summary>
        public void GetAccoutsBalance()
        {
            // SumSK is reset first, so with no records the balance Ye becomes SumConsume minus
            // zero. Example: SumConsume 500, with a cash row of 300 and an Alipay row of 150,
            // gives SumSK 450 and Ye 50.
            OrderAccountCollect.SumSK = 0;
            if (AccountsList.Any())
            {
                // Each subtotal keeps only rows whose BusinessType equals one code exactly and
                // sums their Money. A code that matches no row gives 0.
                OrderAccountCollect.XJ = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-SK-XJ").Sum(y => y.Money);
                OrderAccountCollect.YHK = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-SK-YHK").Sum(y => y.Money);
                OrderAccountCollect.HYK = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-SK-HYK").Sum(y => y.Money);
                // Rows under both the SK and the TK Alipay codes are added into one figure, so any
                // sign the TK rows carry is netted in. For example, SK rows totalling 100 and TK
                // rows totalling -20 give 80.
                OrderAccountCollect.AliPay = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-SK-AliPay").Sum(y => y.Money) +
                    AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-TK-AliPay").Sum(y => y.Money);
                // Matching is exact, and the WeChat SK and TK codes are spelled differently
                // ("WXinPay" and "WeChatPay"). Each code must match the stored value exactly as
                // written.
                OrderAccountCollect.WechatPay = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-SK-WXinPay").Sum(y => y.Money) +
                    AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-TK-WeChatPay").Sum(y => y.Money);
                // Built from the two subtotals just computed, so it must stay after them.
                OrderAccountCollect.WeChatAndAliPay = OrderAccountCollect.AliPay + OrderAccountCollect.WechatPay;
                OrderAccountCollect.UnitGZ = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-GZ-DW").Sum(y => y.Money);
                OrderAccountCollect.FfGZ = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-GZ-FF").Sum(y => y.Money);
                OrderAccountCollect.DJQ = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-DJQ").Sum(y => y.Money);
                OrderAccountCollect.ML = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-SK-ML").Sum(y => y.Money);
                OrderAccountCollect.MD = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-MD").Sum(y => y.Money);

                
                OrderAccountCollect.ZP = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-ZP").Sum(y => y.Money);
                OrderAccountCollect.ZDY = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-ZDY").Sum(y => y.Money);
                // ZP is matched exactly, but any code that starts with YW-JS-ZDY counts here.
                // OtherSK can therefore include rows that the exact ZDY subtotal above leaves out.
                OrderAccountCollect.OtherSK = AccountsList.ToList().Where(x => x.BusinessType == "YW-JS-ZP" 
                                                                                        || x.BusinessType.StartsWith("YW-JS-ZDY")).Sum(y => y.Money);

                // Sums Money over every row, whatever its BusinessType. Codes not listed above
                // still count, so SumSK can exceed the sum of the named subtotals.
                OrderAccountCollect.SumSK = AccountsList.Sum(y => y.Money);
            }
            //ye
            OrderAccountCollect.Ye = OrderAccountCollect.SumConsume - OrderAccountCollect.SumSK;
        }
        #region Property

        /// <summary>
        /// 微信支付的可用性
        /// </summary>
        public bool IsWxEnabled
        {
            get { return _is_wxenabled; }
            set
            {
                _is_wxenabled = value;
                RaisePropertyChanged("IsWxEnabled");
            }
        }

        /// <summary>
        /// 全部选中情况
        /// </summary>
        public bool IsAllChecked
        {
            get { return _IsAllChecked; }
            set
            {
                _IsAllChecked = value;
                RaisePropertyChanged("IsAllChecked");
            }
        }

        /// <summary>
        /// 操作是否可用
        /// </summary>
        public bool IsEnabled
        {
            get { return _is_enabled; }
            set
            {
                _is_enabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }
        /// <summary>
        /// 翼码桌台号
        /// </summary>
        public string YXTableNum
        {
            get { return _YXTableNum; }
            set
            {
                _YXTableNum = value;
                RaisePropertyChanged("YXTableNum");
            }
        }
        /// <summary>
        /// 桌位编码
        /// </summary>
        public string TableCode
        {
            get { return _TableCode; }
            set
            {
                _TableCode = value;
                RaisePropertyChanged("TableCode");
            }
        }
        //菜名搜索条件
        public string SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value;
                RaisePropertyChanged("SearchText");
            }
        }
        /// <summary>
        /// 搜索框
        /// </summary>
        public string OrderNoListPro
        {
            get { return _OrderNoListPro; }
            set { _OrderNoListPro = value; RaisePropertyChanged("OrderNoListPro"); }
        }

        /// <summary>
        /// 菜品分页
        /// </summary>
        public DataPage<DishModel> Page
        {
            // Creates an empty page on first read. Assigning null makes the next read create a
            // fresh one instead of returning null.
            get { return _page ?? (_page = new DataPage<DishModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 菜品页面装载状态
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises a notification only when the value actually changes, unlike most setters
                // here.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        ///菜品显示列表
        /// </summary>
        public ObservableCollection<DishModel> DishList
        {
            // Has no lazy creation, so this stays null until something assigns it.
            get { return _dishList; }
            set
            {
                _dishList = value;
                RaisePropertyChanged("DishList");
            }
        }

        /// <summary>
        ///特色菜列表
        /// </summary>
        public ObservableCollection<SelectDishInfoModel> DishInfoList
        {
            get { return _dishInfoList; }
            set
            {
                _dishInfoList = value;
                RaisePropertyChanged("DishInfoList");
            }
        }

        /// <summary>
        ///菜品子类列表可见性
        /// </summary>
        public Visibility DishTypeChildVisibility
        {
            get { return _DishTypeChildVisibility; }
            set
            {
                _DishTypeChildVisibility = value;
                RaisePropertyChanged("DishTypeChildVisibility");
            }
        }

        /// <summary>
        ///菜品可选属性集组
        /// </summary>
        public ObservableCollection<DishModel> DishItem
        {
            get { return _dishItem; }
            set
            {
                _dishItem = value;
                RaisePropertyChanged("DishItem");
            }
        }
        public ObservableCollection<DishTypeModel> DishTypelList
        {
            // Reading this creates an empty list if none exists, so callers can add or enumerate
            // without a null check.
            get { return _dishTypelList ?? (_dishTypelList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypelList = value;
                RaisePropertyChanged("DishTypelList");
            }
        }
        public ObservableCollection<DishTypeModel> DishTypeChildList
        {
            get { return _dishTypeChildList ?? (_dishTypeChildList = new ObservableCollection<DishTypeModel>()); }
            set
            {
                _dishTypeChildList = value;
                RaisePropertyChanged("DishTypeChildList");
            }
        }
        public DishTypeModel DishTypeChildItem
        {
            // A read before any selection returns a blank DishTypeModel rather than null. Callers
            // cannot use null to mean "nothing selected".
            get { return _dishTypeChildItem ?? (_dishTypeChildItem = new DishTypeModel()); }
            set
            {
                _dishTypeChildItem = value;
                RaisePropertyChanged("DishTypeChildItem");
            }
        }
        public DishTypeModel SelectDishTypeItem
        {
            get { return _selectDishTypeItem ?? (_selectDishTypeItem = new DishTypeModel()); }
            set
            {
                _selectDishTypeItem = value;
                RaisePropertyChanged("SelectDishTypeItem");
            }
        }
        public DishTypeModel DishTypelItem
        {
            get { return _dishTypeItem ?? (_dishTypeItem = new DishTypeModel()); }
            set
            {
                _dishTypeItem = value;
                RaisePropertyChanged("DishTypelItem");
            }
        }
        
        /// <summary>
        /// 主单
        /// </summary>
        public ObservableCollection<YUOrderDishes> ViewOrderDishesList
        {
            // Lazily created like the other dish lists, so each list keeps its own instance until
            // a setter replaces it.
            get { return _viewOrderDishesList ?? (_viewOrderDishesList = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _viewOrderDishesList = value;
                RaisePropertyChanged("ViewOrderDishesList");
            }
        }

        /// <summary>
        /// 分次菜
        /// </summary>
        public ObservableCollection<YUOrderDishes> OrderDishesList
        {
            get { return _orderDishesList ?? (_orderDishesList = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _orderDishesList = value;
                RaisePropertyChanged("OrderDishesList");
            }
        }

        //强制附加菜
        public ObservableCollection<YUOrderDishes> MandatoryOrderDishesList
        {
            get { return _MandatoryOrderDishesList ?? (_MandatoryOrderDishesList = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _MandatoryOrderDishesList = value;
                RaisePropertyChanged("MandatoryOrderDishesList");
            }
        }

        public ObservableCollection<YUOrderDishes> OrderDishesListPoint
        {
            get { return _OrderDishesListPoint ?? (_OrderDishesListPoint = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _OrderDishesListPoint = value;
                RaisePropertyChanged("OrderDishesListPoint");
            }
        }

        /// <summary>
        /// 点菜界面已点菜单备份
        /// </summary>
        public ObservableCollection<YUOrderDishes> OrderDishesListBackup
        {
            // Holds a separate collection from OrderDishesList, assigned by its own setter.
            get { return _orderDishesListBackup ?? (_orderDishesListBackup = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _orderDishesListBackup = value;
                RaisePropertyChanged("OrderDishesListBackup");
            }
        }

        public ObservableCollection<OrderSurcharge> OrderSurchargeList
        {
            get { return _orderSurchargeList ?? (_orderSurchargeList = new ObservableCollection<OrderSurcharge>()); }
            set
            {
                _orderSurchargeList = value;
                RaisePropertyChanged("OrderSurchargeList");
            }
        }

        /// <summary>
        /// 点菜模板可编辑界面已点菜单
        /// </summary>
        public ObservableCollection<object> OrderDishesItem
        {
            // Declared as object, so it can hold items of different types, and consumers must
            // check each item's type.
            get { return _orderDishesItem ?? (_orderDishesItem = new ObservableCollection<object>()); }
            set
            {
                _orderDishesItem = value;
                RaisePropertyChanged("OrderDishesItem");
            }
        }

        public int? TotalNum
        {
            get { return _TotalNum; }
            set
            {
                _TotalNum = value;
                RaisePropertyChanged("TotalNum");
            }
        }
        public int? DinerNum
        {
            get
            { return _DinerNum; }
            set
            {
                _DinerNum = value;
                RaisePropertyChanged("DinerNum");
            }
        }
        /// <summary>
        /// 当前订单
        /// </summary>
        public YUOrder OrderItem
        {
            // Reading before an order is assigned creates and keeps an empty YUOrder, which later
            // reads then return.
            get { return _orderItem ?? (_orderItem = new YUOrder()); }
            set
            {
                _orderItem = value;
                RaisePropertyChanged("OrderItem");
            }
        }
        public YUOrder OrderItemLink
        {
            get { return _orderItemLink ?? (_orderItemLink = new YUOrder()); }
            set
            {
                _orderItemLink = value;
                RaisePropertyChanged("OrderItemLink");
            }
        }
        /// <summary>
        /// 当前订单列表
        /// </summary>
        public ObservableCollection<YUOrder> OrderList
        {
            get { return _OrderList ?? (_OrderList = new ObservableCollection<YUOrder>()); }
            set
            {
                _OrderList = value;
                RaisePropertyChanged("OrderList");
            }
        }

        public SurchargeModel SurchargeItem
        {
            get { return _surchargeItem ?? (_surchargeItem = new SurchargeModel()); }
            set
            {
                _surchargeItem = value;
                RaisePropertyChanged("SurchargeItem");
            }
        }
        /// <summary>
        /// 就餐时间
        /// </summary>
        public string DinnerTime
        {
            get { return _dinnerTime; }
            set
            {
                _dinnerTime = value;
                RaisePropertyChanged("DinnerTime");
            }
        }
        /// <summary>
        /// 连台类型0.开台，1.增加,2.合并, 3.撤格 4.同台桌位合并
        /// </summary>
        public int LinkType
        {
            // LoadAccount reads this from inside the background load to choose its query. A value
            // of 1 selects the StrOrderNo search.
            get { return _linkType; }
            set
            {
                _linkType = value;
                RaisePropertyChanged("LinkType");
            }
        }

        //繁忙标志
        public bool IsAccountBusy
        {
            get
            {
                return _IsAccountBusy;
            }
            set
            {
                // The check stops repeated true or false writes from re-raising the notification
                // the busy indicator binds to.
                if (_IsAccountBusy != value)
                {
                    _IsAccountBusy = value;
                    RaisePropertyChanged("IsAccountBusy");
                }
            }
        }

        /// <summary>
        /// 已下产生的财务会计科目和值，用于结帐界面的列表显示。
        /// </summary>
        public OrderAccountsSet OrderAccountCollect
        {
            // LoadAccount and GetAccoutsBalance both read this getter, so the first call creates
            // the instance that all totals are written into. Replacing it raises a notification
            // for the whole set.
            get { return _orderAccountCollect ?? (_orderAccountCollect = new OrderAccountsSet()); }
            set
            {
                _orderAccountCollect = value;
                RaisePropertyChanged("OrderAccountCollect");
            }
        }

        public YUAccounts SelectAccountsItem
        {
            get { return _selectAccountsItem; }
            set
            {
                _selectAccountsItem = value;
                RaisePropertyChanged("SelectAccountsItem");
            }
        }
        /// <summary>
        /// 支付记录
        /// </summary>
        public ObservableCollection<YUAccounts> AccountsList
        {
            // Lazily created, so GetAccoutsBalance can call Any() even before LoadAccount has
            // assigned a list.
            get { return _accountsList ?? (_accountsList = new ObservableCollection<YUAccounts>()); }
            set
            {
                _accountsList = value;
                RaisePropertyChanged("AccountsList");
            }
        }
        public ObservableCollection<YUOperation> OperationList
        {
            get { return _operationList ?? (_operationList = new ObservableCollection<YUOperation>()); }
            set
            {
                _operationList = value;
                RaisePropertyChanged("OperationList");
            }
        }
        /// <summary>
        /// 沽清菜品选项
        /// </summary>
        public ObservableCollection<YUSellout> SellOutList
        {
            get
            {
                // Unlike most collections here, this getter does not create an instance, so it
                // stays null until the setter runs.
                return _sellOutList; ;
            }
            set
            {
                _sellOutList = value;
                RaisePropertyChanged("SellOutList");
            }
        }

        /// <summary>
        /// 菜品图片名
        /// </summary>
        public DishModel DishItemModel
        {
            get { return _dishItemModel ?? (_dishItemModel = new DishModel()); }
            set
            {
                _dishItemModel = value;
                RaisePropertyChanged("DishItemModel");
            }
        }
        /// <summary>
        /// 关闭按钮是否显示
        /// </summary>
        public bool IsShowCloseButton
        {
            get { return _isShowCloseButton; }
            set
            {
                _isShowCloseButton = value;
                RaisePropertyChanged("IsShowCloseButton");
            }
        }

        /// <summary>
        /// 支持点菜的菜品集合
        /// </summary>
        public ObservableCollection<YUOrderDishes> NoOrderDishList
        {
            get { return _noOrderDishList ?? (_noOrderDishList = new ObservableCollection<YUOrderDishes>()); }
            set
            {
                _noOrderDishList = value;
                RaisePropertyChanged("NoOrderDishList");
            }
        }

        public string MinChargeDetail
        {
            get { return minChargeDetail; }
            set
            {
                minChargeDetail = value;
                RaisePropertyChanged("MinChargeDetail");
            }
        }
        public string GroupBalanceDetail
        {
            get { return groupBalanceDetail; }
            set
            {
                groupBalanceDetail = value;
                RaisePropertyChanged("GroupBalanceDetail");
            }
        }

        public string GroupDinnerName
        {
            get { return group_dinner_name; }
            set
            {
                group_dinner_name = value;
                RaisePropertyChanged("GroupDinnerName");
                // Names longer than 13 characters show the long-name element and its tooltip. For
                // example, a 14-character name sets Visible and true, while 13 characters gives
                // Collapsed and false.
                if (value.Length > 13)
                {
                    // Writes the backing fields directly, so no notification is raised for
                    // GroupNameVisibility or IsShowToolTip here. Bound controls pick up the new
                    // values only when something else notifies them.
                    groupNameVisibility = System.Windows.Visibility.Visible;
                    isShowToolTip = true;
                    
                }
                else
                {
                    groupNameVisibility = System.Windows.Visibility.Collapsed;
                    isShowToolTip = false;
                }
            }
        }

        public Visibility GroupNameVisibility
        {
            get { return groupNameVisibility; }
            set
            {
                // Unlike the direct field writes in GroupDinnerName, setting the value through
                // this property raises its notification.
                groupNameVisibility = value;
                RaisePropertyChanged("GroupNameVisibility");
            }
        }

        public bool IsShowToolTip
        {
            get { return isShowToolTip; }
            set
            {
                isShowToolTip = value;
                RaisePropertyChanged("IsShowToolTip");
            }
        }

        public ObservableCollection<string> DishFeatureTagList
        {
            // Lazily created, so tags can be added without a null check.
            get { return dishFeatureTagList ?? (dishFeatureTagList = new ObservableCollection<string>()); }
            set
            {
                dishFeatureTagList = value;
                RaisePropertyChanged("DishFeatureTagList");
            }
        }

        public string SelectedFeatureTage
        {
            get { return _selectedFeatureTage; }
            set
            {
                // The notification string must match the property name exactly, including the
                // spelling "Tage", or bound controls will not refresh.
                _selectedFeatureTage = value;
                RaisePropertyChanged("SelectedFeatureTage");
            }
        }

        public Visibility SnackControlVisibility
        {
            get { return snackControlVisibility; }
            set
            {
                snackControlVisibility = value;
                RaisePropertyChanged("SnackControlVisibility");
            }
        }

        public Visibility OrderControlVisisbility
        {
            get { return orderControlVisisbility; }
            set
            {
                orderControlVisisbility = value;
                // The raised name repeats the property's spelling "Visisbility". A binding or a
                // notification that uses any other spelling will not be matched.
                RaisePropertyChanged("OrderControlVisisbility");
            }
        }

        public bool IsFixTable
        {
            get { return isFixTable; }
            set
            {
                // A plain flag with change notification. Nothing in this file reads it.
                isFixTable = value;
                RaisePropertyChanged("IsFixTable");
            }
        }
        #endregion
    }
}
