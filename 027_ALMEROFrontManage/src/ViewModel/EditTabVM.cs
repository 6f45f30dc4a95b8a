/*
 * Backs an order-edit tab. The constructor copies the order's remark and runs Init. Init fills the
 * bindable lists from service calls and preselects entries that match the order. It loads waiters,
 * resolves the order's customer by market type, loads group dinners and sets IsEnabled from the
 * order type and whether dishes exist. It then loads the billing methods valid for the order's
 * area and weekday. The waiter and billing method lists each get a "请选择" placeholder with a null
 * code at index 0, used as the fallback whenever the order names nothing or no match is found. The
 * select and clear commands replace the customer object and keep SelectText in step with its name.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Billing;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows;
using MELREVIO.CommonWindows.Model;
using MELREVIO.CommonWindows.ServerConnect;
using MELREVIO.CommonWindows.View;
using MELREVIO.Shared;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SV = ALMERO.Services.ServiceConnect;

namespace ALMERO.FrontManage.ViewModel
{
    public class EditTabVM:BaseViewModel
    {
        private int _flag = 0;
        /// <summary>
        /// Public, and replaced wholesale by ClearMethod and SelectMethod, so a reference taken
        /// earlier keeps pointing at the old instance. Init fills it only when the member or
        /// protocol unit lookup returns a row.
        /// </summary>
        public CheckInCustomer customer = new CheckInCustomer();

        private bool _IsGroupDinner = false;

        /// <summary>
        /// Starts true. Init turns it off for order type 1 always, and for types 0 and 2 once the
        /// order has any dishes. Nothing in this class turns it back on.
        /// </summary>
        private bool _IsEnabled = true;
        /// <summary>
        /// 启用标识
        /// </summary>
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set
            {
                _IsEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        private YUOrder _order = new YUOrder();
        /// <summary>
        /// 订单信息
        /// </summary>
        public YUOrder Order
        {
            get { return _order; }
            set
            {
                _order = value;
                RaisePropertyChanged("Order");
            }
        }

        /// <summary>
        /// 用户集合
        /// </summary>
        private ObservableCollection<UsersModel> _UserList = new ObservableCollection<UsersModel>();
        public ObservableCollection<UsersModel> UserList
        {
            get { return _UserList; }
            set { _UserList = value; RaisePropertyChanged("UserList"); }
        }
        /// <summary>
        /// 选择的用户
        /// </summary>
        private UsersModel _SelectedUser = new UsersModel();

        public UsersModel SelectedUser
        {
            get { return _SelectedUser; }
            set { _SelectedUser = value; RaisePropertyChanged("SelectedUser"); }
        }

        /// <summary>
        /// Init runs synchronously here, so constructing the view model makes every service call
        /// below. The order must carry a non-null CreateTime, which Init reads to build the billing
        /// method weekday mask.
        /// </summary>
        public EditTabVM(YUOrder ordre)
        {
            Remark = ordre.Remark;
            Order = ordre;
            Init();
        }

        public int Flag
        {
            get { return _flag; }
            set { _flag = value; RaisePropertyChanged("Flag"); }
        }


        ObservableCollection<YDGroupDinner> _GroupDinnerList = new ObservableCollection<YDGroupDinner>();
        /// <summary>
        /// 团餐集合
        /// </summary>
        public ObservableCollection<YDGroupDinner> GroupDinnerList
        {
            get
            {
                return _GroupDinnerList;
            }
            set
            {
                _GroupDinnerList = value;
                RaisePropertyChanged("GroupDinnerList");
            }
        }

        YDGroupDinner _SelectedGroup = new YDGroupDinner();
        /// <summary>
        /// 选择的团餐
        /// </summary>
        public YDGroupDinner SelectedGroup
        {
            get
            {
                return _SelectedGroup;
            }
            set
            {
                _SelectedGroup = value;
                RaisePropertyChanged("SelectedGroup");
            }
        }

        public bool IsGroupDinner
        {
            get { return _IsGroupDinner; }
            set
            {
                _IsGroupDinner = value;
                RaisePropertyChanged("IsGroupDinner");
            }
        }

        private YDBillingMethod _billingMethod;
        /// <summary>
        /// 单据编码
        /// </summary>
        public YDBillingMethod BillingMethod
        {
            get { return _billingMethod; }
            set
            {
                _billingMethod = value;
                RaisePropertyChanged("BillingMethod");
            }
        }
        private ObservableCollection<YDBillingMethod> _billingMethods;
        /// <summary>
        /// 单据编码集合
        /// </summary>
        public ObservableCollection<YDBillingMethod> BillingMethods
        {
            get { return _billingMethods; }
            set
            {
                _billingMethods = value;
                RaisePropertyChanged("BillingMethods");
            }
        }
        private string _SelectText;
        /// <summary>
        /// 客户选择文字
        /// </summary>
        public string SelectText
        {
            get { return _SelectText; }
            set
            {
                _SelectText = value;
                RaisePropertyChanged("SelectText");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string _Remark;
        public string Remark
        {
            get { return _Remark; }
            set
            {
                _Remark = value;
                RaisePropertyChanged("Remark");
            }
        }


        /// <summary>
        /// 初始化查询
        /// </summary>
        public void Init()
        {
            #region 查询加载服务员
            // Only users of the current hotel flagged IsWaiter = 1 and IsCy = 1 are offered as
            // waiters.
            UserList = SV.UserConnect.SearchUserForList(new UsersModel
            {
                HotelCode = User.GetSiteCode().HotelCode,
                IsWaiter = 1,
                IsCy = 1
            });
            // The placeholder's null UserId stands for no waiter. It is the default selection and
            // the fallback in the waiter lookup further down.
            UserList.Insert(0, new UsersModel { Name = "请选择", UserId = null });
            SelectedUser = UserList.First();
            #endregion

            #region 查询加载客户信息
            //散客
            if (Order.MarketType == 1 && !string.IsNullOrWhiteSpace(Order.MemberNo))
            {
                // Market type 1 with a member number looks up an active member (MemberState = 1)
                // by account number on page 1 and copies the first row with CustomerType "1". An
                // empty result leaves customer blank.
                var model = new MemberModel()
                {
                    MemberState = 1,
                    AccNo = Order.MemberNo,
                };
                var result = CommonConnect.SearchMemberManagerForList(model, new PageUtil(1));
                if (result.List.Count > 0)
                {
                    var guest = result.List.First();
                    customer.CustomerType = "1";
                    customer.MemberType = guest.MemberType;
                    customer.CustomerCode = guest.AccNo;
                    customer.CustormerName = guest.Name;
                    customer.ArchivesNo = guest.ArchivesNo;
                    customer.Mobile = guest.Tel;
                }
            }
            //协议单位
            else if (Order.MarketType == 2 && !string.IsNullOrWhiteSpace(Order.ProtocolunitNo))
            {
                // Market type 2 with a protocol unit number looks up the unit by archive number
                // and copies the first row with CustomerType "2". Any other market type, or a
                // blank number, skips both lookups.
                var model = new SelectProtocolUnitModel()
                {
                    ArchivesNo = Order.ProtocolunitNo,
                };
                var result = CommonConnect.SearchBaseProtocolUnit(model, null);
                if (result.List.Count > 0)
                {
                    var guest = result.List.First();
                    customer.CustomerType = "2";
                    customer.CustomerCode = guest.ArchivesNo;
                    customer.CustormerName = guest.Name;
                    customer.Mobile = guest.Tel;
                    customer.LinkMan = guest.Linkman;
                }
            }
            // Stays null when neither lookup matched, so the customer box starts empty.
            SelectText = customer.CustormerName;
            #endregion

            #region 查询加载服务员选择
            if (!string.IsNullOrEmpty(Order.Waiter))
            {
                // Falls back to the placeholder if the order's waiter is not in the waiter list, for
                // example a user no longer marked as waiter.
                SelectedUser = UserList.Where(x => x.UserId == Order.Waiter).FirstOrDefault() ?? UserList.First();
            }
            #endregion

            #region 查询加载团餐
            // Non-deleted group dinners of the current site and the logged-in user's hotel. They
            // are loaded for every order type, not only when IsGroupDinner ends up true.
            GroupDinnerList = SV.SysConnect.SearchGroupForList(new YDGroupDinner()
            {
                IsDelete = 0,
                SiteCode = User.GetSiteCode().SiteCode,
                HotelCode = User.GetUser().HotelCode
            });
            if (Order.OrderType == 2)
            {
                // First needs a match, so a type 2 order must reference a group code present in
                // the list just loaded.
                SelectedGroup = GroupDinnerList.Where(x => x.GroupCode == Order.GroupDinnerCode).First();
                IsGroupDinner = true;
                #region 判断是否有消费
                var dishLst = SV.FrontConnect.SearchOrderDishesForList(new YUOrderDishes() { OrderNo = "'" + Order.OrderNo + "'" });
                if (dishLst.Count > 0)
                {
                    IsEnabled = false;
                }
                #endregion
            }
            // Type 1 orders are locked whether or not they have dishes. Type 0 uses the same dish
            // check as type 2, and any other type leaves IsEnabled true.
            if (Order.OrderType == 1)
            {
                IsEnabled = false;
            }
            if (Order.OrderType == 0)
            {
                #region 判断是否有消费
                var dishLst = SV.FrontConnect.SearchOrderDishesForList(new YUOrderDishes() { OrderNo = "'" + Order.OrderNo + "'" });
                if (dishLst.Count > 0)
                {
                    IsEnabled = false;
                }
                #endregion
            }
            #endregion

            #region 查询加载结账方式
            // Filters by hotel, site, the order's area and a weekday bit mask built from
            // CreateTime. DayOfWeek runs from Sunday = 0 to Saturday = 6, so an order created on a
            // Wednesday sends 1 << 3 = 8 and a Sunday order sends 1.
            BillingMethods = SV.SysConnect.SearchBillingMethodForList(new YDBillingMethod() { IsDelete = 0, HotelCode = User.GetSiteCode().HotelCode, SiteCode = User.GetSiteCode().SiteCode, Areas = new List<YDBillingMethodArea> { new YDBillingMethodArea { AreaCode = Order.AreaCode } }, DaysOfWeek = (short)(1 << (int)Order.CreateTime.Value.DayOfWeek) }).ToObservableCollection();
            BillingMethods.Insert(0, new YDBillingMethod { BillingMethodName = "请选择", BillingMethodCode = null });

            // A null code selects the placeholder. Otherwise the matching method is chosen, or the
            // placeholder if that code is not offered for this area and weekday. SingleOrDefault
            // throws when two entries share a code, so codes must be unique in the list.
            BillingMethod =
                Order.BillingMethodCode == null ? BillingMethods.First() :
                (BillingMethods.SingleOrDefault(x => x.BillingMethodCode == Order.BillingMethodCode) ?? BillingMethods.First());

            #endregion

        }

        #region 选择客户

        private RelayCommand _ClearComm;

        public System.Windows.Input.ICommand ClearComm
        {
            get
            {
                // Built once on first access and cached, so every binding gets the same command
                // instance.
                return _ClearComm ?? (_ClearComm = new RelayCommand(param => this.ClearMethod()));
            }
        }

        /// <summary>
        /// Only the customer and its text are reset; the waiter, group dinner and billing
        /// selections are left as they are.
        /// </summary>
        public void ClearMethod()
        {
            customer = new CheckInCustomer();

            SelectText = null;
        }

        private RelayCommand _SelectComm;

        public System.Windows.Input.ICommand SelectCommand
        {
            get
            {
                return _SelectComm ?? (_SelectComm = new RelayCommand(param => this.SelectMethod()));
            }
        }
        private void SelectMethod()
        {
            var state = new GuestState() { State = 4, StateList = { 4, 2 }, UseType = 2 };

            var victory = new SelectCustomer(state);

            victory.ShowDialog();

            if (victory != null)
            {
                // When the dialog hands back no customer, the current one is kept. SelectText is
                // then refreshed from whichever customer is current.
                if (victory._Customer != null)
                {
                    this.customer = victory._Customer;
                }

                SelectText = customer.CustormerName;
            }
        }
        #endregion
    }
}
