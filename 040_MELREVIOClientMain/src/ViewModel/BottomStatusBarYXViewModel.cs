/*
 * Provides the version caption for a bottom status bar. The constructor keeps the Unity container
 * and region manager it is given and computes TxtVersion a single time, and the setter notifies
 * bound views of each assignment.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.ViewModelBase;
using System.Windows;
using Common;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using MELREVIO.Client.Services.ServiceConnect;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 底部导航菜单栏ViewModel（营销系统）
    /// </summary>
    public class BottomStatusBarYXViewModel : BaseViewModel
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
        public BottomStatusBarYXViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            // The version is appended straight after the "V" prefix and read once, so the caption
            // does not change if UpdateConnect.CurrentVersion changes later.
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
