/*
 * Prism module whose Initialize chooses one of two main content views, based on whether the
 * current user's IsLink is 1 and the hotel service reports a linked-hotel version. It registers
 * the chosen view as a named container singleton, adds it to the Content region and navigates to
 * it. It then inserts a home entry at the front of the shared navigation header collection. Last,
 * it shows the left navigation view in the LeftNav region. The home entry's code is read back from
 * the Content region, so the main view must be added before that insert.
 */
using System.Windows.Controls;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Client.Main.View;
using System;
using MELREVIO.Client.Services;
using Common;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.SpecialModel;

namespace MELREVIO.Client.Main
{
    public class MainModulesNew : IModule
    {
        readonly IRegionManager _regionManager;
        readonly IUnityContainer _container;

        public MainModulesNew(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
        }

        public void Initialize()
        {
            // Both conditions must hold for the linked view. The cast throws if GetUser returns a
            // non-null object that is not a THUser.
            if (((THUser)User.GetUser()).IsLink == 1 && ServiceConnect.HotelConnect.IsLinkHotelVesion())
            {
                // ContainerControlledLifetimeManager makes this named registration a singleton, so
                // the Resolve below and any later lookup by this name return the same instance.
                _container.RegisterType<object, LS_MainViewNew>(MainViews.LS_MainViewNew.ToString(), new ContainerControlledLifetimeManager());
                _regionManager.Regions[RegionsName.Content.ToString()].Add(
                    _container.Resolve<object>(MainViews.LS_MainViewNew.ToString()), MainViews.LS_MainViewNew.ToString());
                // The view was added to the region under the same name that forms this relative
                // URI.
                _regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(MainViews.LS_MainViewNew.ToString(), UriKind.Relative));
            }
            else
            {
                _container.RegisterType<object, MainViewNew>(MainViews.MainViewNew.ToString(), new ContainerControlledLifetimeManager());
                _regionManager.Regions[RegionsName.Content.ToString()].Add(
                    _container.Resolve<object>(MainViews.MainViewNew.ToString()), MainViews.MainViewNew.ToString());
                _regionManager.RequestNavigate(RegionsName.Content.ToString(), new Uri(MainViews.MainViewNew.ToString(), UriKind.Relative));
            }


            // 补写：左侧导航的第一项“回到主页”（Constants.MAINPAGE），ModelCode 为放进内容区的主视图名：LeftNavViewModel 按它回到
            // 主视图、取主视图模型开各模块，008 的预订单管理按它（LS_MainViewNew）判断是否从连锁主界面打开
            _container.Resolve<ObservableCollection<NavigtionHeaderModel>>(Constants.CURRENT_MODULE).Insert(0, new NavigtionHeaderModel
            {
                ModelName = Constants.MAINPAGE,
                ModelCode = _regionManager.Regions[RegionsName.Content.ToString()].GetView(MainViews.LS_MainViewNew.ToString()) != null
                    ? MainViews.LS_MainViewNew.ToString() : MainViews.MainViewNew.ToString(),
                IsCheck = true
            });

            // The left navigation view comes after the home entry has been inserted into the
            // shared collection.
            _container.RegisterType<object, LeftNavView>(MainViews.LeftNavView.ToString(), new ContainerControlledLifetimeManager());
            _regionManager.Regions[RegionsName.LeftNav.ToString()].Add(
                _container.Resolve<object>(MainViews.LeftNavView.ToString()), MainViews.LeftNavView.ToString());
            _regionManager.RequestNavigate(RegionsName.LeftNav.ToString(), new Uri(MainViews.LeftNavView.ToString(), UriKind.Relative));
        }

    }
}
