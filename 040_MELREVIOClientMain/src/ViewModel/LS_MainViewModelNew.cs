/*
 * Main view model for the chain edition. It keeps one Unity container slot per management module
 * and builds a module's views on demand when Initialize is called with that module's display name.
 * Chain information arrives as a LinkModel through the MvvmLight default messenger. The
 * constructor registers for it before requesting it, stores the latest value, and forwards it only
 * to the hotel management view model, again each time the hotel module is reinitialized.
 */
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Modularity;
using Common.ViewModelBase;
using MELREVIO.Client.Main.View;
using Common.Command;
using Model.LinkModels;
using GalaSoft.MvvmLight.Messaging;
using LinkManagement.ViewModel;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 连锁版本的MainViewModel
    /// </summary>
    public class LS_MainViewModelNew : BaseViewModel
    {
        #region 字段和属性

        /// <summary>
        /// Latest chain information received from the messenger; it stays null until the first
        /// LinkModel message arrives, and that null is what gets forwarded if the hotel module is
        /// set up earlier.
        /// </summary>
        private LinkModel LinkModel;

        /// <summary>
        /// Both are passed by ref to ViewKey.InitModel, so that call may replace the references
        /// held here.
        /// </summary>
        private IRegionManager _regionManager;
        private IUnityContainer _container;

        //视图配对列表
        public LinkViewPairList _linkViewPairList;
        //酒店管理容器
        public IUnityContainer _containerHotel;
        //会员管理容器
        public IUnityContainer _containerVip;
        //协议单位容器
        public IUnityContainer _containerUnit;
        //报表管理容器
        public IUnityContainer _containerReport;
        //中央预定容器
        public IUnityContainer _containerReserve;
        //客人管理容器
        public IUnityContainer _containerGuest;
        //营销管理容器
        public IUnityContainer _containerMarketing;

        #endregion

        #region 构造方法

        /// <summary>
        /// MainViewModel构造方法
        /// </summary>
        /// <param name="container">容器</param>
        /// <param name="regionManager">UI视图</param>
        public LS_MainViewModelNew(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            _linkViewPairList = new LinkViewPairList();
            // Every LinkModel broadcast, including the one sent at the end of this constructor,
            // overwrites the stored model and pushes it on to the hotel view model.
            Messenger.Default.Register<LinkModel>(this, msg =>
            {
                LinkModel = msg;
                SendInfoForHotel();
            });
            // 补写：连锁信息原先没有谁发来（酒店管理的分店列表为空，刷新时 LinkModel 为 null）：主界面建成时按用户的连锁编码
            // 查一次连锁与其分店（019 Common.Utils.LinkUtils.SearchLinkInfo），经上面的登记转给酒店管理
            Messenger.Default.Send(Common.Utils.LinkUtils.SearchLinkInfo());
        }
        #endregion

        #region 方法
        private void SendInfoForHotel()
        {
            // The two-type-argument Send delivers only to recipients of type LS_HotelMt_ViewModel,
            // so other LinkModel recipients, this instance included, do not receive it and the
            // handler above is not re-entered.
            Messenger.Default.Send<LinkModel, LS_HotelMt_ViewModel>(LinkModel);
        }

        /// <summary>
        /// 重置当前Module
        /// </summary>
        /// <param name="name"></param>
        public void Initialize(string name)
        {
            // The display name picks the container slot and view-pair list; a name not listed here
            // leaves every container untouched.
            switch (name)
            {
                case "酒店管理":
                    ViewKey.InitModel<HotelViews>(ref _containerHotel, _linkViewPairList.HotelViewPairList, name, ref _container, ref _regionManager);
                    // Resends the stored chain info after the hotel module is set up, so a hotel
                    // view model listening at that point has it without waiting for a new
                    // broadcast.
                    SendInfoForHotel();
                    break;
                case "会员管理":
                    ViewKey.InitModel<VipViews>(ref _containerVip, _linkViewPairList.VipViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "协议单位":
                    ViewKey.InitModel<UnitViews>(ref _containerUnit, _linkViewPairList.UnitViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "报表中心":
                    ViewKey.InitModel<ReportViews>(ref _containerReport, _linkViewPairList.ReportViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "中央预订":
                    ViewKey.InitModel<ReserveViews>(ref _containerReserve, _linkViewPairList.ReserveViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "客人管理":
                    ViewKey.InitModel<GuestViews>(ref _containerGuest, _linkViewPairList.GuestViewPairList, name, ref _container, ref _regionManager);
                    break;
                case "营销管理":
                    ViewKey.InitModel<MarketingViews>(ref _containerMarketing, _linkViewPairList.MarketingViewPairList, name, ref _container, ref _regionManager);
                    break;
            }
        }

        #endregion
    }
}
