/*
 * Builds the hotel back-office top menu. Each menu group is a bindable collection of items whose
 * Visibility depends on the current user's role permissions, on feature flags for the first
 * hotel's version type, and on a few server settings. The constructor fills the collections,
 * clears the group flags the version does not allow, and sets legacy string properties to
 * "Collapsed" for each missing permission. It then registers for messages and reads two module
 * visibilities. Clicks reach AddTabItemHandle through AddTabItemCommand or an "AddTabItemHandleHT"
 * notification, which opens or activates a tab in the HTViews group.
 */
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Model;
using System.Windows;
using System.Linq;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem; // 菜单项取 010 CustomedMenu.MenuItems 的项类型（028 也用它）

namespace MELREVIO.Client.Main.ViewModel
{
    public class TopNavHTViewModel : BaseViewModel
    {
        #region fields

        /// <summary>
        /// The region manager and container are kept only to be handed to ViewKey.AddTabItem when a
        /// tab is opened.
        /// </summary>
        readonly IRegionManager _regionManager;
        readonly IUnityContainer _container;

        /// <summary>
        /// There is one backing collection per menu group. Each starts empty, and InitMenu replaces
        /// it through its property setter, which raises the change notification.
        /// </summary>
        private ObservableCollection<CustomedMenuItem> _DHMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _JdMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _FjMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _QyMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _HyMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _XtMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _JgMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _XydwMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _ZjMenuItems = new ObservableCollection<CustomedMenuItem>();
        private ObservableCollection<CustomedMenuItem> _SPMenuItems = new ObservableCollection<CustomedMenuItem>();

        /// <summary>
        /// Both module visibilities start as Collapsed and are overwritten at the end of the
        /// constructor.
        /// </summary>
        private Visibility _WulianVisibility = Visibility.Collapsed;
        private Visibility _WisdomHotelVisibility = Visibility.Collapsed;

        /// <summary>
        /// Group flags start true. htInint clears Jd, Fj, Sf, Dw, Zj and Xt when the version type
        /// lacks the matching group, and clears Jg when price-code management is off. Nothing in
        /// this class changes Hy, SP or DH.
        /// </summary>
        private bool _Jd = true;
        private bool _Fj = true;
        private bool _Sf = true;
        private bool _Jg = true;
        private bool _Hy = true;
        private bool _Dw = true;
        private bool _Zj = true;
        private bool _Xt = true;
        private bool _SP = true;
        private bool _DH = true;

        #endregion

        #region constructor

        public TopNavHTViewModel(
            IUnityContainer container,
            IRegionManager regionManager
            )
        {

            _container = container;
            _regionManager = regionManager;
            // InitMenu and htInint each query the version-type flags on their own. htpermision
            // sets auto-properties that raise no change notification, so they only take effect as
            // set here during construction.
            InitMenu();
            htInint();
            htpermision();


            // A NotificationMessage<string> whose text is "AddTabItemHandleHT" opens a tab. Its
            // Content, read through the GenericMessage<string> base, is passed on unchanged as the
            // tab name.
            Messenger.Default.Register<NotificationMessage<string>>(this, nm =>
            {
                if (nm.Notification.Equals("AddTabItemHandleHT"))
                    AddTabItemHandle(((GenericMessage<string>)nm).Content);
            });

            // Replaces the Collapsed default with the value WulianSettings.IsEnableWulian()
            // returns.
            WulianVisibility = WulianSettings.IsEnableWulian();

            // ShowWisdomHotel true gives Visible; false gives Collapsed.
            WisdomHotelVisibility = WisdomHotelCommon.ShowWisdomHotel ? Visibility.Visible : Visibility.Collapsed;
        }

        private void InitMenu()
        {
            // ysjs gates the forward-price entries in the member, unit and agent groups: they show
            // only when it equals "1". It stays "1" when the server has no C_JGTX constant, so
            // with no such row and the role permission granted, those entries are visible.
            string ysjs = "1";//判断是否为远程价格计算模式  默认是远期价格计算模式
            // Searches the hotel constants by code C_JGTX and takes the first match. A match's
            // FirstValue overrides the default; for example, "0" hides the forward-price entries
            // whatever the permissions.
            var oJGTX = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant() { Code = "C_JGTX" }).FirstOrDefault();
            if (oJGTX != null)
            {
                ysjs = oJGTX.FirstValue;
            }
            // Feature flags come from the version type of the first hotel of the user returned by
            // Common.User.GetUser(), cast to THUser.
            MaleControlByVesersiontype thrms = StockUsers.VerifyByVersiontype(((THUser)Common.User.GetUser()).HHotels[0].VersionType);
            // Three flags are reused below. JFGZFlag gates the points, recharge and exchange
            // rules, SJGZ gates the upgrade rules and the member points activity, and jgtx gates
            // the price-system entry.
            bool JFGZFlag = thrms.BaseMarketingInterFace;
            bool SJGZ = thrms.AdvancedMarketingInterFace;
            // Each item below is Visible only when its condition holds and Collapsed otherwise.
            // The user-management entry checks two permissions and shows when either one is
            // granted.
            bool jgtx = thrms.PriceCodeManagement;
            //JdMenuItems
            JdMenuItems = new ObservableCollection<CustomedMenuItem>() {
                      new CustomedMenuItem(){Id="jdxx",Name="酒店信息",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0009)?Visibility.Visible:Visibility.Collapsed},
                     new CustomedMenuItem(){Id="qx",Name="角色管理",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0043)?Visibility.Visible:Visibility.Collapsed},
                     new CustomedMenuItem(){Id="czy|qx",Name="用户管理",Visibility=(Common.User.VerifyRolePerm(Constants.HTPZ0007) || Common.User.VerifyRolePerm(Constants.HTPZ0044))?Visibility.Visible:Visibility.Collapsed},
                     new CustomedMenuItem(){Id="sjcsh",Name="数据初始化",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0032)?Visibility.Visible:Visibility.Collapsed}
              };
            // In the room group, the conference items depend only on the version flag, and the
            // owner and utility items only on the server's HomeOwner customized-config check. The
            // room-with-interface and special-lock items share permission HTPZ0010. The virtual
            // room type item checks a permission code given as a literal string.
            FjMenuItems = new ObservableCollection<CustomedMenuItem>()
                { 
                    new CustomedMenuItem(){Id="fxsz",Name="房型设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0012)?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="fj|ms",Name="房间与接口",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0010)?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="xvfxsz",Name="虚拟房型设置",Visibility=Common.User.VerifyRolePerm("HTPZ00XNFX")?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="hyssz",Name="会议室设置",Visibility=thrms.ConferenceRoomManagement?Visibility.Visible:Visibility.Collapsed}, 
                    new CustomedMenuItem(){Id="hysdsz",Name="会议时段设置",Visibility=thrms.ConferenceRoomManagement?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="yzif",Name="业主信息管理",Visibility=ServiceConnect.HotelConnect.ChkCustomizedConfig("HomeOwner")?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="tsmsqjpz",Name="特殊门锁全局配置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0010)?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="sdqwh",Name="水电气费维护", Visibility=ServiceConnect.HotelConnect.ChkCustomizedConfig("HomeOwner")?Visibility.Visible:Visibility.Collapsed}
                };
            //zcrz
            QyMenuItems = new ObservableCollection<CustomedMenuItem>() {
                   new CustomedMenuItem(){Id="zcrz",Name="全天房计费规则",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0037)?Visibility.Visible:Visibility.Collapsed},
                   new CustomedMenuItem(){Id="tsrz",Name="钟点房计费规则与价格",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0038)?Visibility.Visible:Visibility.Collapsed},
                   new CustomedMenuItem(){Id="zdrz",Name="特殊房计费规则与价格",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0039)?Visibility.Visible:Visibility.Collapsed}  };
            // The single price-system item needs both HTPZ0064 and jgtx, so a version without
            // price-code management hides it for every role. htInint also clears Jg in that case.
            JgMenuItems = new ObservableCollection<CustomedMenuItem>() {
                new CustomedMenuItem(){Id="jgm",Name="价格体系设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0064)&&jgtx!=false?Visibility.Visible:Visibility.Collapsed}
            };
            // In the member group, most points items need both their permission and JFGZFlag. The
            // forward-price item needs HTPZ0056 and ysjs equal to "1". The upgrade-rules and
            // points-activity items need SJGZ. For example, HTPZ0015 granted but JFGZFlag false
            // gives a Collapsed points-rules item.
            HyMenuItems = new ObservableCollection<CustomedMenuItem>() {
                new CustomedMenuItem(){Id="hylx",Name="级别与价格",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0025)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="jfgz",Name="积分规则",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0015)&&JFGZFlag!=false?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="czzsgz",Name="充值赠送规则",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0033)&&JFGZFlag!=false?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="jfhfhd",Name="积分换房活动",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0045)&&JFGZFlag!=false?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="hyyqjg",Name="会员远期价格设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0056)?(ysjs=="1"?Visibility.Visible:Visibility.Collapsed):Visibility.Collapsed},
                new CustomedMenuItem(){Id="jfdhgz",Name="积分兑换规则",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0034)&&JFGZFlag!=false?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="sjgz",Name="升级规则",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0020)&&SJGZ!=false?Visibility.Visible:Visibility.Collapsed},
                  new CustomedMenuItem(){Id="hyjfhd",Name="会员积分活动",Visibility=(SJGZ && Common.User.VerifyRolePerm(Constants.HTPZ0047))?Visibility.Visible:Visibility.Collapsed}
            };
            // In the unit group, only the forward-price item also depends on ysjs; the other two
            // depend on their permission alone.
            XydwMenuItems = new ObservableCollection<CustomedMenuItem>() {
                new CustomedMenuItem(){Id="dwxxyjg",Name="单位信息与价格",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0042)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="dwyqjg",Name="单位远期价格设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0057)?(ysjs=="1"?Visibility.Visible:Visibility.Collapsed):Visibility.Collapsed},
                new CustomedMenuItem(){Id="dwlbwh",Name="单位类别维护",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0065)?Visibility.Visible:Visibility.Collapsed}
            };
            // When the version lacks the agent group, the collection is left empty rather than
            // holding Collapsed items. htInint clears the Zjs flag under the same condition.
            if (!thrms.ZjMenuItems)
            {
                ZjMenuItems = new ObservableCollection<CustomedMenuItem>();
            }
            else
            {
                // This entry's Id "zjxxyjg" is distinct from the upgrade-rules entry in HyMenuItems.
                // Each therefore opens its own tab through AddTabItemHandle.
                ZjMenuItems = new ObservableCollection<CustomedMenuItem>() {
                    new CustomedMenuItem(){Id="zjxxyjg",Name="中介信息与价格",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0041)?Visibility.Visible:Visibility.Collapsed},
                    new CustomedMenuItem(){Id="zjyqjg",Name="中介远期价格设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0058)?(ysjs=="1"?Visibility.Visible:Visibility.Collapsed):Visibility.Collapsed}
                };
            }

            // Goods group: the category and goods items each depend on a single permission.
            SPMenuItems = new ObservableCollection<CustomedMenuItem>() {
                new CustomedMenuItem(){Id="lbsz",Name="类别设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0059)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="spsz",Name="商品设置",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0060)?Visibility.Visible:Visibility.Collapsed}
            };
            // In the system group, the guest-control item is always Collapsed. The third-party and
            // PmsApi items show only when IsPmsLogin() returns false. The simulation item needs
            // the WebServiceB.properties config name and HTPZ0046. Payment methods need HTPZ0031
            // and the version's ZffsChildItems flag.
            XtMenuItems = new ObservableCollection<CustomedMenuItem>() {
                new CustomedMenuItem(){Id="qjcs",Name="全局参数",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0006)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="kksz",Name="客控设置",Visibility=Visibility.Collapsed},
                new CustomedMenuItem(){Id="zlwp",Name="租赁物品",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0017)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="zffs",Name="支付方式",Visibility=Common.User.VerifyRolePerm(Constants.HTPZ0031)&&thrms.ZffsChildItems?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="dsfpz",Name="第三方对接配置",Visibility=ServiceConnect.UserConnect.IsPmsLogin()?Visibility.Collapsed:Visibility.Visible},
                new CustomedMenuItem(){Id="dzsz",Name="模拟系统",Visibility=Constants.WebServiceConfigName=="WebServiceB.properties"&&Common.User.VerifyRolePerm(Constants.HTPZ0046)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="apisq",Name="PmsApi授权",Visibility=ServiceConnect.UserConnect.IsPmsLogin()?Visibility.Collapsed:Visibility.Visible}
            };
            // Every phone group item needs the version's DHMenuItems flag and its own permission,
            // so a version without that flag leaves all three Collapsed.
            DHMenuItems = new ObservableCollection<CustomedMenuItem>()
            {
                new CustomedMenuItem(){Id="HFCX",Name="话费查询",Visibility=thrms.DHMenuItems&&Common.User.VerifyRolePerm(Constants.HTPZ0061)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="QYSZ",Name="区域设置",Visibility=thrms.DHMenuItems&&Common.User.VerifyRolePerm(Constants.HTPZ0062)?Visibility.Visible:Visibility.Collapsed},
                new CustomedMenuItem(){Id="JKSZ",Name="接口设置",Visibility=thrms.DHMenuItems&&Common.User.VerifyRolePerm(Constants.HTPZ0063)?Visibility.Visible:Visibility.Collapsed},
            };
        }


        #endregion

        #region commands


        /// <summary>
        /// 主菜单下的按钮事件：选中添加或激活Tab
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get
            {
                // A new DelegateCommand is built on every read. Its string parameter is the tab
                // name handed to AddTabItemHandle.
                return new DelegateCommand<string>(AddTabItemHandle);
            }
        }
        #endregion
        #region private method
        private void AddTabItemHandle(string name)
        {
            // Passes the name, the HTViews group as type argument, the stored container and region
            // manager, and PopWndAction as the callback.
            ViewKey.AddTabItem<HTViews>(name, _container, _regionManager, PopWndAction);
        }
        /// <summary>
        /// This is the callback given to ViewKey.AddTabItem. Its body is empty, so invoking it does
        /// nothing in this class.
        /// </summary>
        private void PopWndAction(string name)
        {
        }

        /// <summary>
        /// Sets each legacy string property to "Collapsed" when its permission is missing and
        /// otherwise leaves it null. These are auto-properties, so no change notification is
        /// raised.
        /// </summary>
        private void htpermision()
        {


            if (!Common.User.VerifyRolePerm(Constants.HTPZ0006))
            {
                Qjcs = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0007))
            {
                Czyqx = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0009))
            {
                Jdxx = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0010))
            {
                Fxms = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0012))
            {
                Fxsz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0015))
            {
                Jfgz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0017))
            {
                Zlwp = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0046))
            {
                Dzsz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0020))
            {
                Sjgz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0025))
            {
                Hylx = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0031))
            {
                Zffs = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0032))
            {
                Sjcsh = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0033))
            {
                Czzsgz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0034))
            {
                Jfdhgz = "Collapsed";
            }
            // Ctyy, Hhyy and Qtyy have no matching item in InitMenu. Their permissions, HTPZ0035,
            // HTPZ0036 and HTPZ0040, are checked only here.
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0035))
            {
                Ctyy = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0036))
            {
                Hhyy = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0037))
            {
                Zcrz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0038))
            {
                Tsrz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0039))
            {
                Zdrz = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0040))
            {
                Qtyy = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0041))
            {
                // Zj and Dw here are strings. The boolean group flags for the same groups are the
                // separate Zjs and Dws properties.
                Zj = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0042))
            {
                Dw = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0059))
            {
                // LBSZ and SPSZ use the same permissions as the two goods group items in
                // SPMenuItems.
                LBSZ = "Collapsed";
            }
            if (!Common.User.VerifyRolePerm(Constants.HTPZ0060))
            {
                SPSZ = "Collapsed";
            }

        }
        /// <summary>
        /// Re-reads the version flags and clears group flags. It writes the backing fields of Jd,
        /// Fj, Sf, Dw, Zj and Xt directly, so no notification is raised for those. Jg goes through
        /// its setter and does notify.
        /// </summary>
        private void htInint()
        {
            MaleControlByVesersiontype thrms = StockUsers.VerifyByVersiontype(((THUser)Common.User.GetUser()).HHotels[0].VersionType);
            if (!thrms.JdMenuItems)
            {
                _Jd = false;
            }
            if (!thrms.FjMenuItems)
            {
                _Fj = false;
            }
            if (!thrms.QyMenuItems)
            {
                // Sf is the flag that pairs with the group built as QyMenuItems.
                _Sf = false;
            }
            if (!thrms.DwMenuItems)
            {
                // _Dw backs the boolean Dws property, not the string Dw.
                _Dw = false;
            }

            if (!thrms.ZjMenuItems)
            {
                _Zj = false;
            }
            if (!thrms.XtMenuItems)
            {
                _Xt = false;
            }
            // Uses the same PriceCodeManagement flag that gates the single JgMenuItems item.
            if (!thrms.PriceCodeManagement)
            {
                Jg = false;
            }
        }
        #endregion
        #region properties  菜单 显示 隐藏权限 从上往下 从左往右排序
        /// <summary>
        /// 基本信息
        /// </summary>
        public string Jdxx { get; set; }

        /// <summary>
        /// 操作员权限
        /// </summary>
        public string Czyqx { get; set; }
        /// <summary>
        /// 数据初始化
        /// </summary>
        public string Sjcsh { get; set; }
        /// <summary>
        /// 房型设置
        /// </summary>
        public string Fxsz { get; set; }
        /// <summary>
        /// 房型描述
        /// </summary>
        public string Fxms { get; set; }
        /// <summary>
        /// 全天房计费规则
        /// </summary>
        public string Zcrz { get; set; }
        /// <summary>
        /// 钟点房计费规则
        /// </summary>
        public string Tsrz { get; set; }
        /// <summary>
        /// 特殊房计费规则
        /// </summary>
        public string Zdrz { get; set; }
        /// <summary>
        /// 会员类型
        /// </summary>
        public string Hylx { get; set; }
        /// <summary>
        /// 积分规则
        /// </summary>
        public string Jfgz { get; set; }
        /// <summary>
        /// 充值赠送规则
        /// </summary>
        public string Czzsgz { get; set; }
        /// <summary>
        /// 积分兑换规则
        /// </summary>
        public string Jfdhgz { get; set; }
        /// <summary>
        /// 升级规则
        /// </summary>
        public string Sjgz { get; set; }
        /// <summary>
        /// 全局参数
        /// </summary>
        public string Qjcs { get; set; }
        /// <summary>
        /// 租赁物品
        /// </summary>
        public string Zlwp { get; set; }
        /// <summary>
        /// 模拟系统
        /// </summary>
        public string Dzsz { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string Zffs { get; set; }
        /// <summary>
        /// 餐台原因
        /// </summary>
        public string Ctyy { get; set; }
        /// <summary>
        /// 挂账原因
        /// </summary>
        public string Hhyy { get; set; }
        /// <summary>
        /// 其他原因
        /// </summary>
        public string Qtyy { get; set; }
        /// <summary>
        /// 中介信息与价格
        /// </summary>
        public string Zj { get; set; }
        /// <summary>
        /// 单位信息与价格
        /// </summary>
        public string Dw { get; set; }


        /// <summary>
        /// Unlike the properties above, these have no summary. htpermision sets them to "Collapsed"
        /// when HTPZ0059 or HTPZ0060 is missing.
        /// </summary>
        public string LBSZ { get; set; }
        public string SPSZ { get; set; }

        /// <summary>
        /// Each collection setter replaces its field and raises a notification named after the
        /// property, so assigning a new collection refreshes a bound menu. Adding to the current
        /// collection is reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> DHMenuItems
        {
            get
            {
                return _DHMenuItems;
            }
            set
            {
                _DHMenuItems = value;
                RaisePropertyChanged("DHMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> JdMenuItems
        {
            get
            {
                return _JdMenuItems;
            }
            set
            {
                _JdMenuItems = value;
                RaisePropertyChanged("JdMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> FjMenuItems
        {
            get
            {
                return _FjMenuItems;
            }
            set
            {
                _FjMenuItems = value;
                RaisePropertyChanged("FjMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> QyMenuItems
        {
            get
            {
                return _QyMenuItems;
            }
            set
            {
                _QyMenuItems = value;
                RaisePropertyChanged("QyMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> HyMenuItems
        {
            get
            {
                return _HyMenuItems;
            }
            set
            {
                _HyMenuItems = value;
                RaisePropertyChanged("HyMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> XtMenuItems
        {
            get
            {
                return _XtMenuItems;
            }

            set
            {
                _XtMenuItems = value;
                RaisePropertyChanged("XtMenuItems");
            }
        }

        /// <summary>
        /// Holds one item, which is gated separately from the boolean Jg flag.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> JgMenuItems
        {
            get
            {
                return _JgMenuItems;
            }

            set
            {
                _JgMenuItems = value;
                RaisePropertyChanged("JgMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> XydwMenuItems
        {
            get
            {
                return _XydwMenuItems;
            }
            set
            {
                _XydwMenuItems = value;
                RaisePropertyChanged("XydwMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> ZjMenuItems
        {
            get
            {
                return _ZjMenuItems;
            }
            set
            {
                _ZjMenuItems = value;
                RaisePropertyChanged("ZjMenuItems");
            }
        }
        public ObservableCollection<CustomedMenuItem> SPMenuItems
        {
            get
            {
                return _SPMenuItems;
            }
            set
            {
                _SPMenuItems = value;
                RaisePropertyChanged("SPMenuItems");
            }
        }
        /// <summary>
        /// 智能中控菜单是否可见
        /// </summary>
        public Visibility WulianVisibility
        {
            // The constructor sets this once from WulianSettings.IsEnableWulian().
            get { return _WulianVisibility; }
            set
            {
                _WulianVisibility = value;
                RaisePropertyChanged("WulianVisibility");
            }
        }

        /// <summary>
        /// The constructor sets this once from WisdomHotelCommon.ShowWisdomHotel.
        /// </summary>
        public Visibility WisdomHotelVisibility
        {
            get { return _WisdomHotelVisibility; }
            set
            {
                _WisdomHotelVisibility = value;
                RaisePropertyChanged("WisdomHotelVisibility");
            }
        }
        /// <summary>
        /// Group flag setters raise a notification under the property name, but htInint writes most
        /// of these fields without going through the setters.
        /// </summary>
        public bool Jd
        {
            get { return _Jd; }
            set
            {
                _Jd = value;
                RaisePropertyChanged("Jd");
            }
        }
        public bool Fj
        {
            get { return _Fj; }
            set
            {
                _Fj = value;
                RaisePropertyChanged("Fj");
            }
        }
        public bool Sf
        {
            get { return _Sf; }
            set
            {
                _Sf = value;
                RaisePropertyChanged("Sf");
            }
        }
        public bool Jg
        {
            get
            {
                return _Jg;
            }
            set
            {
                _Jg = value;
                RaisePropertyChanged("Jg");
            }
        }
        public bool Hy
        {
            get { return _Hy; }
            set
            {
                _Hy = value;
                RaisePropertyChanged("Hy");
            }
        }
        /// <summary>
        /// Exposes _Dw and notifies as "Dws". It is false when the version lacks the unit group.
        /// </summary>
        public bool Dws
        {
            get { return _Dw; }
            set
            {
                _Dw = value;
                RaisePropertyChanged("Dws");
            }
        }
        /// <summary>
        /// Exposes _Zj. It is false exactly when the agent group is absent from the version, which
        /// is also when ZjMenuItems is left empty.
        /// </summary>
        public bool Zjs
        {
            get { return _Zj; }
            set
            {
                _Zj = value;
                RaisePropertyChanged("Zjs");
            }
        }
        public bool Xt
        {
            get { return _Xt; }
            set
            {
                _Xt = value;
                RaisePropertyChanged("Xt");
            }
        }
        public bool SP
        {
            get { return _SP; }
            set
            {
                _SP = value;
                RaisePropertyChanged("SP");
            }
        }
        /// <summary>
        /// DH stays true in this class. The phone group items are gated one by one by the version's
        /// DHMenuItems flag instead.
        /// </summary>
        public bool DH
        {
            get { return _DH; }
            set
            {
                _DH = value;
                RaisePropertyChanged("DH");
            }
        }

        #endregion
    }
}
