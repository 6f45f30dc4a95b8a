/*
 * Shows a message box for each NotificationMsg whose notification equals PmsTargetModule.FG, but
 * only while the BottomStatusBar region's active view is BottomStatusBarSms. It keeps no message
 * lists and also exposes a bindable TxtVersion.
 */
using System.Linq;
using Common.ViewModelBase;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Main.View;
using log4net;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using SocketBase;
using static SocketBase.Enums;
using System.Windows;

namespace MELREVIO.Client.Main.ViewModel
{
    public class BottomStatusBarSmsViewModel : BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        public BottomStatusBarSmsViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._regionManager = regionManager;
            this._container = container;

            #region 监听消息            
            // The box is shown directly on whatever thread sends the message, with no dispatcher
            // or new thread. Messages that fail the checks are dropped without being stored.
            Messenger.Default.Register<NotificationMessage<NotificationMsg>>(this, (nm) =>
            {
                if (nm.Notification == PmsTargetModule.FG.ToString()
                    && _regionManager.Regions["BottomStatusBar"] != null
                        && _regionManager.Regions["BottomStatusBar"].ActiveViews.FirstOrDefault() is BottomStatusBarSms)
                {
                    MessageBox.Show(nm.Content.MsgContent);
                }
            });
            #endregion
        }


        /// <summary>
        /// Nothing in this class assigns it, so it stays null unless set from outside.
        /// </summary>
        private string _TxtVersion;
        public string TxtVersion
        {
            get { return _TxtVersion; }
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }

    }
}
