/*
 * View model for a shell status tooltip that holds text and a visibility flag, both raising
 * property-change notifications.
 */
using Model;
using System.Windows.Threading;
using System.Windows;
using Common.ViewModelBase;
using Common.Event;

namespace SysConfig.ViewModel {
	public class SysMainShellViewModel : BaseViewModel {
		#region Propertys

		bool _isVis;
		string _tooltipContent = "加载完成......";

		public string TooltipContent {
			get {
				return _tooltipContent;
			}
			set {
				_tooltipContent = value;
				RaisePropertyChanged("TooltipContent");
			}
		}
		public bool IsVis {
			get {
				return _isVis;
			}
			set {
				_isVis = value;
				RaisePropertyChanged("IsVis");
			}
		}
		#endregion //Propertys

		public SysMainShellViewModel() {

		}

		public void ShowTooltip(string tooltipContent) {
			this.TooltipContent = tooltipContent;
			// Setting false then true raises two notifications even when IsVis is already true, so
			// bound triggers can show the tooltip again.
			this.IsVis = false;
			this.IsVis = true;
		}
	}
}
