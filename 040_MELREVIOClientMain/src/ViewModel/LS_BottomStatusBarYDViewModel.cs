/*
 * Exposes a version string for a bottom status bar as one notifying property. The view can bind to
 * it and refresh whenever it is set.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Shared.BaseModel;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using ALMERO.SvcModel.SpecialModel;
using Common;
using System.Windows.Threading;
using Model;
using Common.ViewModelBase;
using Model.UserModels;

namespace MELREVIO.Client.Main.ViewModel
{
    public class LS_BottomStatusBarYDViewModel : Common.ViewModelBase.BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;

        private string _TxtVersion;
        /// <summary>
        /// Nothing is initialised here beyond the two stored references, so TxtVersion is null
        /// until assigned.
        /// </summary>
        public LS_BottomStatusBarYDViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._regionManager = regionManager;
            this._container = container;
        }
        public string TxtVersion
        {
            get
            {
                return _TxtVersion;
            }
            set
            {
                _TxtVersion = value;
                // The string must equal the property name exactly. Otherwise bound views keep
                // showing the old text.
                this.RaisePropertyChanged("TxtVersion");
            }
        }
    }
}
