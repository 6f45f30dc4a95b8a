/*
 * Builds the text that a status bar view binds to. The constructor keeps the injected Unity
 * container and Prism region manager and fills TxtVersion once; later writes go through the
 * property, so bound views are told of each change.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.ViewModelBase;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using MELREVIO.Client.Services.ServiceConnect;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 底部导航菜单栏ViewModel(集团会员系统)
    /// </summary>
    public class BottomStatusBarChainHYViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// 区域导航
        /// </summary>
        private readonly IRegionManager _regionManager;

        /// <summary>
        /// 区域容器
        /// </summary>
        private readonly IUnityContainer _container;

        #endregion Fields

        #region Properties

        private string _TxtVersion;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BottomStatusBarChainHYViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            // The caption is the fixed prefix joined directly to UpdateConnect.CurrentVersion with
            // no separator, and it is read only once here, so later changes to that value do not
            // show.
            TxtVersion = "酒店管理软件 V"+UpdateConnect.CurrentVersion;
        }

        public string TxtVersion
        {
            get { return _TxtVersion; }
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }

        #endregion Properties

    }
}
