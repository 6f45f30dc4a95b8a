using System.Linq;
using Common.ViewModelBase;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using MELREVIO.Client.Main.View;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using SocketBase;
using static SocketBase.Enums;

namespace MELREVIO.Client.Main.ViewModel
{
    /// <summary>
    /// 底部导航菜单栏ViewModel（餐控系统）
    /// </summary>
    public class BottomStatusBarCKViewModel : BaseViewModel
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

        /// <summary>
        /// This status bar never assigns the version text, so it stays null unless set from
        /// outside.
        /// </summary>
        private string _TxtVersion;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BottomStatusBarCKViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            _regionManager = regionManager;
            _container = container;
            // Registered for the life of the view model. Only stock-module (KC) notices count, and they
            // pop up only while this stock status bar is the active view, so other modules' bars
            // don't show the same message twice.
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(this, nm =>
            {
                if (nm.Notification == PmsTargetModule.KC.ToString())
                {
                    // Indexing Regions with a name that isn't registered throws rather than
                    // returning null, so the region must exist before a message arrives.
                    if (_regionManager.Regions["BottomStatusBar"] != null)
                    {
                        if (_regionManager.Regions["BottomStatusBar"].ActiveViews.FirstOrDefault() is BottomStatusBarCK)
                        {
                            // MessageBox.Show blocks, so the handler only returns after the user
                            // closes the dialog.
                            MessageBox.Show(nm.Content.MsgContent);
                        }
                    }
                }
            });
        }
        public string TxtVersion
        {
            get { return _TxtVersion; }
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }

        #endregion Properties

    }
}
