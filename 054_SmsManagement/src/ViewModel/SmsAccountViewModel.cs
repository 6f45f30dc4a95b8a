/*
 * Names the account management page; the constructor does not use its container and region
 * arguments.
 */
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Common.ViewModelBase;

namespace SmsManagement.ViewModel
{
    public class SmsAccountViewModel:BaseViewModel
    {
        public SmsAccountViewModel(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "账户管理";
        }
    }
}
