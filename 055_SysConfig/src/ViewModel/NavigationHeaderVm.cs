/*
 * Declares a view model that has only an empty parameterless constructor.
 */
using Common.ViewModelBase;
using Microsoft.Practices.Unity;
using Common.Event;

namespace SysConfig.ViewModel {
	public class NavigationHeaderVm {
		public NavigationHeaderVm() {

		}
	}
}
