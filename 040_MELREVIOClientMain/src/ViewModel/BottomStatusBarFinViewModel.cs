/*
 * Supplies a status bar's version caption. The constructor stores the injected container and
 * region manager and sets TxtVersion once, and views see the value through the change notice its
 * setter raises.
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
    /// 底部导航菜单栏ViewModel（财务系统）
    /// </summary>
    public class BottomStatusBarFinViewModel : BaseViewModel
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
        public BottomStatusBarFinViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _container = container;
            _regionManager = regionManager;
            // Concatenates the prefix and UpdateConnect.CurrentVersion once at construction, so
            // the caption keeps that value for the life of this instance.
            TxtVersion = "酒店管理软件 V"+UpdateConnect.CurrentVersion;
        }

        public string TxtVersion
        {
            get { return _TxtVersion; }
            // Raises the notice on every assignment, even when the new text equals the old one.
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }

        #endregion Properties
    }
}
