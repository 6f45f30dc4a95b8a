/*
 * Holds one container field per top-level module and sets each module up on demand. Initialize
 * takes the module's display name, picks the matching views enum and view-pair list, and hands
 * them to ViewKey.InitModel with the shared container and region manager. Stock management first
 * makes sure print settings exist and then installs printer and image info. Back-office
 * configuration first registers named singletons, and software registration only opens a modal
 * dialog. The hotel record is read once in the constructor.
 */
using Common;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.UserModels;
using Common.ViewModelBase;
using System.Linq;
using MELREVIO.Client.Main.View;
using MELREVIO.Server.Models.Hotel;
using System.Windows;
using ALMERO.StockManage;
using ALMERO.StockManage.ServiceConnect;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 总管理模块View页数据缓存处理类。
    /// </summary>
    public class MainViewModelNew : BaseViewModel
    {
        #region 私有成员
        private IRegionManager _regionManager;
        private IUnityContainer _container;

        /// <summary>
        /// A single ViewPairList supplies a separate list per module, and each Initialize case
        /// passes only its own.
        /// </summary>
        public ViewPairList _viewPairList;           //视图和容器对应集合类
        /// <summary>
        /// These fields start null and are passed by ref, so InitModel can assign the container it
        /// sets up for the module.
        /// </summary>
        public IUnityContainer _containerQT;         //当前前台视图容器
        public IUnityContainer _containerHT;         //当前后台视图容器
        public IUnityContainer _containerCK;         //当前库存视图容器
        public IUnityContainer _containerSms;        //当前小飞鸽视图容器
        public IUnityContainer _containerRooms;      //当前房务视图容器
        public IUnityContainer _containerMarket;     //当前营销视图容器
        public IUnityContainer _containerFinance;    //当前财务视图容器

        private THHotel _thhotel;
        #endregion

        #region 页面初始化
        public MainViewModelNew(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            _viewPairList = new ViewPairList();
            // Assigned through the property, so a change notification named "_thHotel" is raised
            // during construction.
            _thHotel = Common.User.GetHotel();
        }
        #endregion

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="name">页面名称</param>
        public void Initialize(string name)
        {
            // A name not listed here matches no case and does nothing.
            switch (name)
            {
                case "前台营业":
                    ViewKey.InitModel<QTViews>(ref _containerQT, _viewPairList.QTViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "后台配置":
                    // ExceptionalHandle registers named view models, and one view, as
                    // container-controlled singletons in the shared container, so each name
                    // resolves to one instance. It runs before InitModel for the back-office views
                    // and again every time this module is initialized.
                    ExceptionalHandle();
                    ViewKey.InitModel<HTViews>(ref _containerHT, _viewPairList.HTViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "库存管理":
                    // Defaults are written only when no stock print configuration has been saved
                    // yet; an existing configuration is left as it is.
                    if (!ALMERO.StockManage.StockPrintConfig.GetIsConfigured())
                    {
                        var fontSize = "76";

                        int copies;
                        // Example: a local copies setting of "2" gives 2, while an empty or
                        // non-numeric value such as "abc" falls back to 1.
                        if (!int.TryParse(Common.LocalConfigProperties.GetLocalSettingListCopies(), out copies))
                        {
                            copies = 1;
                        }


                        var printerName = Common.LocalConfigProperties.GetLocalSettingListPrinter();

                        MELREVIO.Server.Models.Hotel.THSysConstant constant = new Server.Models.Hotel.THSysConstant();
                        constant.Code = "P-YL";
                        // If no constant with code P-YL is found, FirstOrDefault yields null and
                        // the ?. operator makes str null.
                        var str = StockConnect.SearchHSysConstant(constant).FirstOrDefault()?.FirstValue;
                        int copiesPreview = 0;
                        // Only a FirstValue of exactly "1" enables one preview copy; null, "0" or
                        // any other text leaves 0.
                        if (str == "1")
                        {
                            copiesPreview = 1;
                        }
                        // Saves font size, printer name, copies and preview copies in that order.
                        StockPrintConfig.Save(fontSize, printerName, copies, copiesPreview);
                    }

                    // Runs on every stock initialization, whether or not defaults were just
                    // written.
                    MELREVIO.Shared.UserCommon.StockUsers.SetStockPrinter(new Shared.UserCommon.StockPrintInfo
                    {
                        Source = "PMS"
                    });

                    // The same hotel logo is used for LogoSourceA4 and LogoSource76, and the QR
                    // image is set only as QRSource76.
                    MELREVIO.Shared.UserCommon.StockUsers.SetStockPrintImageInfo(new Shared.UserCommon.StockPrintImageInfo
                    {
                        LogoSourceA4 = CommonFun.GetHotelLogo(),
                        LogoSource76 = CommonFun.GetHotelLogo(),
                        QRSource76 = CommonFun.GetHotelQR()
                    });


                    // Printer and image info are in place before the stock views are initialized.
                    ViewKey.InitModel<CKViews>(ref _containerCK, _viewPairList.CKViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "小飞鸽":
                    ViewKey.InitModel<SmsViews>(ref _containerSms, _viewPairList.SmsViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "房务管理":
                    ViewKey.InitModel<RoomsViews>(ref _containerRooms, _viewPairList.RoomsViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "营销管理":
                    ViewKey.InitModel<MarketViews>(ref _containerMarket, _viewPairList.MarketViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "财务管理":
                    ViewKey.InitModel<FinanceViews>(ref _containerFinance, _viewPairList.FinanceViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "软件注册":
                    // ShowDialog blocks until the window closes, and no module container is set up
                    // for this name.
                    new Registered().ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// 异常处理
        /// </summary>
        private void ExceptionalHandle()
        {
            //用户信息
            _container.RegisterType<object, Backstage.ViewModel.AddUserViewModel>("AddUserViewModel", new ContainerControlledLifetimeManager());
            //房间信息
            _container.RegisterType<object, RoomManager.ViewModel.AddRoomViewModel>("AddRoomViewModel", new ContainerControlledLifetimeManager());
            //房型信息
            _container.RegisterType<object, RoomManager.ViewModel.AddRoomTypeViewModel>("AddRoomTypeViewModel", new ContainerControlledLifetimeManager());
            //促销规则信息
            _container.RegisterType<object, MarketManager.ViewModel.AddAccruleViewModel>("AddAccruleViewModel", new ContainerControlledLifetimeManager());
            //租售渠道信息
            _container.RegisterType<object, RoomManager.ViewModel.AddLeaseViewModel>("AddLeaseViewModel", new ContainerControlledLifetimeManager());
            //会员促销信息
            _container.RegisterType<object, MELREVIO.MemberManagement.ViewModel.AddAndEditMemPromotionRuleViewModel>("AddAndEditMemPromotionRuleViewModel", new ContainerControlledLifetimeManager());
            //新增特殊标准
            _container.RegisterType<object, CheckInStandard.ViewModel.AddSpecialVm>("AddSpecialVm", new ContainerControlledLifetimeManager());
            //新增普通标准
            _container.RegisterType<object, CheckInStandard.ViewModel.AddOrdinaryVm>("AddOrdinaryVm", new ContainerControlledLifetimeManager());
            //新增钟点标准
            _container.RegisterType<object, CheckInStandard.ViewModel.AddHourVm>("AddHourVm", new ContainerControlledLifetimeManager());
            //新增客户类型
            _container.RegisterType<object, UserManager.ViewModel.AddMemberTypeViewModel>("AddMemberTypeViewModel", new ContainerControlledLifetimeManager());
            //客户类型房价（MemberTypeViewModel 与房价窗体的区域按名取同一个）
            _container.RegisterType<object, UserManager.ViewModel.RoomPriceViewModel>("RoomPriceViewModel", new ContainerControlledLifetimeManager());
            //钟点房、特殊房价格设置（补写：004 的 HourStandardVm、SpecialStandardVm 把它放进价格设置区域又在命令里按名取同一个，别处没有登记）
            _container.RegisterType<CheckInStandard.ViewModel.HourSettingVm, CheckInStandard.ViewModel.HourSettingVm>("HourSettingVm", new ContainerControlledLifetimeManager());
            // Like the HourSettingVm line above it, this is registered under its own type rather
            // than object, so it must be resolved as that type together with this name.
            _container.RegisterType<CheckInStandard.ViewModel.SpecialSettingVm, CheckInStandard.ViewModel.SpecialSettingVm>("SpecialSettingVm", new ContainerControlledLifetimeManager());
            //新增到账方式
            _container.RegisterType<object, Backstage.ViewModel.AddPayMethodViewModel>("AddPayMethodViewModel", new ContainerControlledLifetimeManager());
            // Registers a view rather than a view model, under object, as a named singleton.
            _container.RegisterType<object, Backstage.View.GuestControlSetting>("GuestControlSetting", new ContainerControlledLifetimeManager());
        }
        #region 页面绑定属性
        /// <summary>
        /// 缓存当前酒店信息
        /// </summary>
        public THHotel _thHotel
        {
            get { return _thhotel; }
            set
            {
                _thhotel = value;
                // The notification name keeps the leading underscore, matching the property name
                // that bindings must use.
                this.RaisePropertyChanged("_thHotel");
            }
        }
        #endregion
    }
}
