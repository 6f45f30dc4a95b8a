/*
 * Keeps a version string for a report bottom status bar as a single property. Assigning the
 * property notifies bound views through the base view model.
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
    public class LS_BottomStatusBarReportViewModel : Common.ViewModelBase.BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private string _TxtVersion;
        /// <summary>
        /// The constructor only stores its two arguments, so TxtVersion starts out null.
        /// </summary>
        public LS_BottomStatusBarReportViewModel(IUnityContainer container, IRegionManager regionManager)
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
                // The literal must match the property name for WPF bindings to pick up the new
                // value. No equality check is made before notifying.
                this.RaisePropertyChanged("TxtVersion");
            }
        }
    }
}
