/*
 * Holds the state of an ordering screen and loads its data when it is built. The constructor
 * copies the order number, related code, link type and the view and snack flags, and takes a
 * business time before it runs InitVM. InitVM gives a new snack order its serial number and sets
 * up billing. It loads the order's dishes and member discount only when an order number is given,
 * then fills the dish categories and dishes. It loads accounts unless the open-table flag is zero,
 * and finally sets the feature tags and whether the close button shows. The private fields back
 * the screen's bound lists, current selections and relay commands.
 */
namespace ALMERO.FrontManage.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using ALMERO.Common;
    using ALMERO.FrontManage.Model;
    using ALMERO.Services.ServiceConnect;
    using ALMERO.SvcModel.Dining;
    using ALMERO.SvcModel.Food;
    using ALMERO.SvcModel.User;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.Utils;
    using ALMERO.Common.Module;
    using MELREVIO.MarketingManagement;
    using ALMERO.SvcModel.Marketing;
    using ALMERO.SvcModel.Member;

    ///<summary>
    ///点菜区
    ///</summary>
    public partial class AccountsOrderVM : BaseViewModel
    {
        /// <summary>
        ///现点菜标记
        ///</summary>
        private bool clearDiscount = false;
        /// <summary>
        ///当前用户浏览界面
        ///</summary>
        public int ViewFlag;
        /// <summary>
        ///预订点菜标记
        ///</summary>
        public int OpenTableFlag;
        /// <summary>
        ///零点点菜标记
        ///</summary>
        public int SnackFlag = 0;//正餐0/快餐1
        public int PressCount;//双击计数器

        #region 私有变量
        private bool _IsAllChecked = false;
        private bool _is_enabled;
        private bool _is_wxenabled = true;
        private string _YXTableNum;
        private string _TableCode;
        private string _SearchText;
        private string _OrderNoListPro;//已点单菜品编号
        private ALMERO.Common.DataPage<DishModel> _page;
        private bool _IsBusy;
        private ObservableCollection<DishModel> _dishList;
        private ObservableCollection<SelectDishInfoModel> _dishInfoList; 
        private ObservableCollection<DishModel> _dishItem;
        private ObservableCollection<DishTypeModel> _dishTypelList;
        private ObservableCollection<DishTypeModel> _dishTypeChildList;
        private DishTypeModel _dishTypeChildItem;
        private DishTypeModel _selectDishTypeItem;
        private DishTypeModel _dishTypeItem;
        private ObservableCollection<YUOrderDishes> _viewOrderDishesList;   //界面显示已点单菜品列表
        private ObservableCollection<YUOrderDishes> _orderDishesList;    //实际存储已点单菜品列表
        private ObservableCollection<YUOrderDishes> _MandatoryOrderDishesList;    //套餐内菜品列表
        private ObservableCollection<YUOrderDishes> _OrderDishesListPoint;
        private ObservableCollection<YUOrderDishes> _orderDishesListBackup;
        private ObservableCollection<OrderSurcharge> _orderSurchargeList;
        private ObservableCollection<object> _orderDishesItem;
        private YUOrder _orderItem;
        private YUOrder _orderItemLink;
        private ObservableCollection<YUOrder> _OrderList; // 拆台的订单列表
        private SurchargeModel _surchargeItem;
        private string _dinnerTime;
        private int _linkType;

        private bool _IsAccountBusy;
        private OrderAccountsSet _orderAccountCollect;
        private YUAccounts _selectAccountsItem;
        private ObservableCollection<YUAccounts> _accountsList;
        private ObservableCollection<YUOperation> _operationList;
        private ObservableCollection<YUSellout> _sellOutList;
        private DishModel _dishItemModel;

        private bool _isShowCloseButton;
        private ObservableCollection<YUOrderDishes> _noOrderDishList;  //未点单菜品列表

        private string minChargeDetail;

        private string groupBalanceDetail;
        private string group_dinner_name;

        private Visibility groupNameVisibility;
        private bool isShowToolTip;
        private ObservableCollection<string> dishFeatureTagList;
        private string _selectedFeatureTage;

        private Visibility snackControlVisibility;
        private Visibility orderControlVisisbility;

        private bool isFixTable;//是否固定
        private TableModel snackTable;
        private Visibility _DishTypeChildVisibility = Visibility.Collapsed;

        private RelayCommand _SelectDish;
        private RelayCommand _PlaceOrder;
        private RelayCommand _copyDishCom;
        private RelayCommand _repealCom;
        private RelayCommand _refundCashCom;
        private RelayCommand _refundCom;
        private RelayCommand _CheckOut;
        private RelayCommand _PrintCustomerBill;
        private RelayCommand _SomeSiscount;
        private RelayCommand _SingleSiscount;

        #endregion

        #region 公共变量
        private int? _TotalNum = 0;
        private int? _DinerNum = 0;
        #endregion

        #region 业务变量
        public event ControlOrderDishHandler ControlOrderDishEvent;
        public string orderNo = "";
        public string relaCode = "";
        private string orderNoList = "";
        private object locker = new object();
        /// <summary>
        /// Starts as the current moment but the constructor overwrites it with GetBusinessTime()
        /// before InitVM reads it.
        /// </summary>
        private DateTime time = DateTime.Now;
        #region  折扣
        public int discountState = 4;
        #endregion

        #endregion
        /// <summary>
        /// 加载点菜信息
        /// </summary>
        /// <param name="order_no">订单编号</param>
        /// <param name="rela_code">关联编号</param>
        /// <param name="link">关联类型{0：桌台}</param>
        /// <param name="flag">视图状态类型{0：预订，1：点菜}</param>
        public AccountsOrderVM(string order_no = null, string rela_code = null, int link = 0, int flag = 0, int snackFlag = 0)
        {
            this.orderNo = order_no;
            this.relaCode = rela_code;
            // ViewFlag and OpenTableFlag both come from the same flag argument, so they are equal
            // right after construction.
            this.ViewFlag = flag;
            this.OpenTableFlag = flag;
            this.SnackFlag = snackFlag;
            this.LinkType = link;
            // Must be set before InitVM, because the snack serial-number query uses this value as
            // the start of its time window.
            time = GetBusinessTime();
            this.InitVM();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitVM()
        {
            // Only snack orders (SnackFlag 1) get a creation time and serial number here; a normal
            // meal (SnackFlag 0) skips this block.
            if (this.SnackFlag == 1)
            {
                OrderItem.CreateTime = DateTime.Now;
                // The serial number is the service result for this hotel between the business time
                // and now, plus one. A null result counts as 0, so it gives 1, and a result of 5
                // gives 6.
                OrderItem.SerialNumber = (ServiceConnect.FrontConnect.SelectOrderSerialNumber(new YUOrder()
                {
                    HotelCode = User.GetUser().HotelCode,
                    BeginTime = time,
                    EndTime = DateTime.Now,
                }) ?? 0) + 1;
            }
            // Billing setup runs on every construction, before any order data is loaded.
            this.InitBillingMethod();
            // A null or empty order number skips the dish list and member discount, so a new order
            // starts with nothing ordered.
            if (!string.IsNullOrEmpty(this.orderNo))
            {
                this.InitList();
                this.MemberDiscount();
            }
            this.InitBaseDishInfo();
            // With the default flag of 0, which the constructor docs call booking, accounts are
            // not loaded. Any other value loads them.
            if (this.OpenTableFlag != 0)
            {
                this.LoadAccount();
            }
            LoadDishFeatureTag();
            // The close button shows only when the current sign-in mode is Cashier.
            this.IsShowCloseButton = User.CurrentModel == SignInModel.Cashier;
        }
        private void InitBaseDishInfo()
        {
            #region 菜品类型加载
            // The "全部" (all) entry is added first and has no ParentCode, so it passes the
            // top-level filter below and stays at the head of the list.
            ObservableCollection<DishTypeModel> typelist = new ObservableCollection<DishTypeModel> { new DishTypeModel { TypeName = "全部" } };
            ServiceConnect.SysConnect.SearchDishType(new DishTypeModel { IsDelete = 0, HotelCode = User.GetUser().HotelCode, SiteCode = User.GetSiteCode().SiteCode }).ToList().ForEach(x => typelist.Add(x));
            // Only categories whose ParentCode is null or "0" are kept, so child categories never
            // appear in this list.
            DishTypelList = typelist.Where(x => x.ParentCode == null || x.ParentCode == "0").ToObservableCollection();
            #endregion

            #region 菜品初识化加载
            // Loads the first dish list when the screen opens; the child-category panel is
            // collapsed straight after, so it stays hidden until it is set visible again.
            this.SearchBaseDish(null, 0, true);
            this.DishTypeChildVisibility = Visibility.Collapsed;

            #endregion
        }

        private void LoadDishFeatureTag()
        {
            // The tag list is fixed and has six entries.
            DishFeatureTagList = new ObservableCollection<string> { "全部", "本店招牌", "本月新菜", "限时特价", "临时菜", "套餐" };
            // Set after the list is built, so the selected value is always one of its entries.
            SelectedFeatureTage = "全部";
        }
    }
}
