/*
 * Holds the version text for a bottom status bar as one bindable property. The setter raises a
 * change notification through the base view model.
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
using System.Windows.Media.Animation;
using System.Windows;
using System.Media;

namespace MELREVIO.Client.Main.ViewModel
{
    public class LS_BottomStatusBarKRViewModel : Common.ViewModelBase.BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private string _TxtVersion;
        /// <summary>
        /// Both arguments are stored as given. TxtVersion stays null until something assigns it.
        /// </summary>
        public LS_BottomStatusBarKRViewModel(IUnityContainer container, IRegionManager regionManager)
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
                // This name must stay equal to the property name, or bindings will not refresh.
                // Every assignment notifies, even one that leaves the value unchanged.
                this.RaisePropertyChanged("TxtVersion");
            }
        }

    }
}
