// 补写：首次提交缺少 TopNavQTViewModel，按调用方（TopNavQT 以 new TopNavQTViewModel(container, regionManager) 作 DataContext，
// 其 XAML 的十一个菜单 yd、rz、dd、zw、hy、dw、zj、jb、kr、fj、bb）写出，写法照其他模块的顶部导航（TopNavFinViewModel）：
// 各菜单的项取 QTViews 中各页的标题（Description），点项经 AddTabItemCommand 由 ViewKey.AddTabItem<QTViews> 开页；
// 菜单组按当前酒店的版本（VerifyByVersiontype 的 XxMenuItems）显隐；025 综合报表在前台营业下以 "AddQTSysTabReportItem" 开报表页。
// 无从得知的：原菜单的分组与次序（按 QTViews 的分区与页名归到这十一个菜单）；各项的权限——TopNavFinViewModel 的 permission()
// 与 TopNavYXViewModel 把前台的 QTYY 权限码对到了订单查询、团队管理、客账、会员、中介、交班各页，这些照用，预授权、预订金照
// TopNavFinViewModel 的 QTYY0054、QTYY0055，其余各页不知权限码，都显示；报表各页（QTViews 57 以后）由报表中心、综合报表打开，不列入菜单；
// “营业报表”（BusinessReports）在哪个模块的表里都没有视图，不列。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ALMERO.SvcModel.SpecialModel;
using Common;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using CustomedMenuItem = MELREVIO.Controls.CustomControls.CustomedMenuItem;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 前台营业顶部导航
    /// </summary>
    public class TopNavQTViewModel : Common.ViewModelBase.BaseViewModel
    {
        #region 字段
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Every flag starts as true, and InitMenu overwrites each one in the constructor before
        /// any binding can read it.
        /// </summary>
        private bool _yd = true;
        private bool _rz = true;
        private bool _dd = true;
        private bool _zw = true;
        private bool _hy = true;
        private bool _dw = true;
        private bool _zj = true;
        private bool _jb = true;
        private bool _kr = true;
        private bool _fj = true;
        private bool _bb = true;
        #endregion

        public TopNavQTViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            // InitMenu reads User.GetUser() and its first hotel, so a logged-in user with at least
            // one hotel must exist before this view model is built.
            InitMenu();
            // 综合报表（025）在前台营业下开报表页：参数按名称交给报表视图的构造
            Messenger.Default.Register<NotificationMessage<ItemParamsMsg>>(this, nm =>
            {
                // Each message looks up the checked module. The report page opens only when that
                // module is Constants.QTYY and the notification text is "AddQTSysTabReportItem";
                // any other message is ignored.
                NavigtionHeaderModel module = _container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE).FirstOrDefault(x => x.IsCheck);
                if (module != null && Constants.QTYY.Equals(module.ModelName) && nm.Notification.Equals("AddQTSysTabReportItem"))
                {
                    // Each Params entry becomes a ParameterOverride keyed by name. For example, an
                    // entry with key "date" supplies the view constructor parameter named date.
                    var ro = nm.Content.Params.Select(x => (ResolverOverride)new ParameterOverride(x.Key, x.Value)).ToArray();
                    // ItemName picks the QTViews page, and PopWndAction is passed as the fallback
                    // action.
                    ViewKey.AddTabItem<QTViews>(nm.Content.ItemName, _container, _regionManager, PopWndAction, ro);
                }
            });
        }

        #region 初始化菜单
        private static CustomedMenuItem Item(string id, string name, string perm = null)
        {
            // An item with no permission code is always visible. With a code, its visibility
            // follows User.VerifyRolePerm.
            return new CustomedMenuItem { Id = id, Name = name, Visibility = perm == null || User.VerifyRolePerm(perm) ? Visibility.Visible : Visibility.Collapsed };
        }

        private void InitMenu()
        {
            // The version rules come from HHotels[0], not from the current hotel chosen at login.
            // This throws if the list is empty.
            MaleControlByVesersiontype male = StockUsers.VerifyByVersiontype(((THUser)User.GetUser()).HHotels[0].VersionType);
            // Each group flag is copied from the matching member of the version rules.
            _yd = male.YdMenuItems;
            _rz = male.RzMenuItems;
            _dd = male.DdMenuItems;
            _zw = male.ZwMenuItems;
            _hy = male.HyMenuItems;
            _dw = male.DwMenuItems;
            _zj = male.ZjMenuItems;
            _jb = male.JbMenuItems;
            _kr = male.KrMenuItems;
            _fj = male.FjMenuItems;
            _bb = male.BbMenuItems;

            YdMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("ydgl", "预订管理"), Item("pfcx", "排房查询"), Item("yqft", "远期房态"),
                Item("ydjcx", "预订金查询", Constants.QTYY0055), Item("ysqcx", "预授权查询", Constants.QTYY0054)
            };
            RzMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("zzkrlb", "在住客人列表"), Item("krrzxx", "客人入住信息"), Item("csjlcx", "存时记录查询"),
                Item("zcqgl", "早餐券管理"), Item("tccgl", "停车场管理")
            };
            DdMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("ddcx", "订单查询", Constants.QTYY0005), Item("tdgl", "团队管理", Constants.QTYY0003),
                Item("yyrz", "营业日志", Constants.QTYY0015), Item("gd", "改单")
            };
            ZwMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("kzcx", "客账查询", Constants.QTYY0006), Item("zzkrye", "在住客人余额"), Item("zjkrzw", "走结客人账务", Constants.QTYY0008),
                Item("fzzkzw", "非在住客账务", Constants.QTYY0009), Item("fpcx", "发票查询")
            };
            // "会员信息管理" needs QTYY0017 and also needs ThirdMember.SetThirdMember() to return false.
            // That is why it is built directly instead of through Item.
            HyMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                new CustomedMenuItem { Id = "hyxxgl", Name = "会员信息管理", Visibility = User.VerifyRolePerm(Constants.QTYY0017) && !Common.Control.ThirdMember.SetThirdMember() ? Visibility.Visible : Visibility.Collapsed },
                Item("hyxfcx", "会员消费查询", Constants.QTYY0018), Item("kxfcx", "卡消费查询", Constants.QTYY0019),
                Item("hyyqjg", "会员远期价格"), Item("lpffrz", "礼品发放日志"), Item("ffrz", "发放日志"), Item("hxrz", "核销日志")
            };
            // The health-status item is added only when the customized config "OldFlatVersion" is
            // on. When present, it is always the last member item.
            if (MELREVIO.Client.Services.ServiceConnect.HotelConnect.ChkCustomizedConfig("OldFlatVersion"))
            {
                HyMenuItems.Add(Item("hyjkzk", "会员健康状况"));
            }
            DwMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("dwxxwh", "单位信息维护"), Item("dwztgl", "单位账套管理"), Item("dwzwcl", "单位账务处理"),
                Item("dwzwcx", "单位账务查询"), Item("dwskcx", "单位收款查询"), Item("dwyqjg", "单位远期价格")
            };
            // When the version hides the intermediary group, its list is also left empty. The
            // other groups keep their items and rely on their flag alone.
            ZjMenuItems = !male.ZjMenuItems ? new ObservableCollection<CustomedMenuItem>() : new ObservableCollection<CustomedMenuItem>
            {
                Item("zjxxwh", "中介信息维护", Constants.QTYY0029), Item("zjztgl", "中介账套管理"), Item("zjzwcl", "中介账务处理", Constants.QTYY0030),
                Item("zjzwcx", "中介账务查询", Constants.QTYY0031), Item("zjskcx", "中介收款查询", Constants.QTYY0033),
                Item("zjfygl", "中介返佣管理", Constants.QTYY0032), Item("otazwcl", "OTA账务处理"), Item("zjyqjg", "中介远期价格")
            };
            JbMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("jbsjcx", "交班数据查询", Constants.QTYY0021), Item("jbzwcx", "交班账务查询", Constants.QTYY0022)
            };
            KrMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("krdacx", "客人档案查询"), Item("krwpgl", "客人物品管理")
            };
            FjMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("ft", "房态"), Item("fjgl", "房间管理"), Item("wxjl", "维修记录"), Item("ftdy", "房态打印"),
                Item("ftrz", "房态日志"), Item("fscx", "房扫查询"), Item("cfrz", "查房日志")
            };
            // "综合报表" needs ZHBB0001, while "报表中心" has no permission check.
            BbMenuItems = new ObservableCollection<CustomedMenuItem>
            {
                Item("bbzx", "报表中心"), Item("zhbb", "综合报表", Constants.ZHBB0001)
            };
        }
        #endregion

        #region 添加tab页
        /// <summary>
        /// Each get builds a new command, and its parameter is the string sent by the clicked item.
        /// </summary>
        public ICommand AddTabItemCommand
        {
            get { return new DelegateCommand<string>(AddTabItemHandle); }
        }

        private void AddTabItemHandle(string name)
        {
            // Every menu page opens through ViewKey.AddTabItem with the QTViews page set.
            ViewKey.AddTabItem<QTViews>(name, _container, _regionManager, PopWndAction);
        }

        /// <summary>
        /// 不是 QTViews 中的页时的处理：前台菜单里没有这样的项
        /// </summary>
        private void PopWndAction(string name)
        {
        }
        #endregion

        #region 属性
        /// <summary>
        /// Each collection is assigned once in InitMenu and raises no change notification, so all
        /// of them must exist before the view binds.
        /// </summary>
        public ObservableCollection<CustomedMenuItem> YdMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> RzMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> DdMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> ZwMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> HyMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> DwMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> ZjMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> JbMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> KrMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> FjMenuItems { get; private set; }
        public ObservableCollection<CustomedMenuItem> BbMenuItems { get; private set; }

        /// <summary>
        /// 各菜单组是否显示（按版本）
        /// </summary>
        public bool yd { get { return _yd; } }
        /// <summary>
        /// These flags are read-only and raise no notification. They show the version rules as they
        /// were at construction.
        /// </summary>
        public bool rz { get { return _rz; } }
        public bool dd { get { return _dd; } }
        public bool zw { get { return _zw; } }
        public bool hy { get { return _hy; } }
        public bool dw { get { return _dw; } }
        public bool zj { get { return _zj; } }
        public bool jb { get { return _jb; } }
        public bool kr { get { return _kr; } }
        public bool fj { get { return _fj; } }
        public bool bb { get { return _bb; } }
        #endregion
    }
}
