/*
 * Holds the injected region manager and container and a bindable TxtVersion. There is no other
 * logic.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.ViewModelBase;

namespace MELREVIO.Client.Main.ViewModel
{
    public class LS_BottomStatusBarDWViewModel : BaseViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        public LS_BottomStatusBarDWViewModel(IUnityContainer container, IRegionManager regionManager)
        {
            this._regionManager = regionManager;
            this._container = container;
        }

        private string _TxtVersion;
        public string TxtVersion
        {
            get { return _TxtVersion; }
            set { _TxtVersion = value; RaisePropertyChanged("TxtVersion"); }
        }
    }

}
