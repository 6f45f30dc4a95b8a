/*
 * Code-behind for the change-order list. It creates its own ChangeOrderManagerVM and sets it as
 * the data context. It forwards pager changes and time-period changes to the view model's Refresh,
 * and it shows or hides the extra filter panel.
 */
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.View
{
	public partial class ChangeOrderManagerView : UserControl
	{
		public ChangeOrderManagerVM _vm;

		public ChangeOrderManagerView()
		{
			this.InitializeComponent();
            this._vm = new ChangeOrderManagerVM();
			base.DataContext = this._vm;
		}

		private void pageChanged(object sender, PageChangedEventArgs e)
		{
			this._vm.Refresh(e.CurrentPageIndex);
		}

		private void SelectTimeChanged(object sender, SelectionChangedEventArgs e)
		{
			// The initial selection arrives with an empty RemovedItems list, so it is skipped and
			// no reload happens at load time.
			if (e.RemovedItems.Count > 0)
			{
				// The date pickers are shown only for the 自定义 (custom) period.
				if (this._vm.CycleItem != "自定义")
				{
					this._vm.IsShowDateTime = Visibility.Collapsed;
				}
				else
				{
					this._vm.IsShowDateTime = Visibility.Visible;
				}
				// A new period restarts the listing at page 1.
				this._vm.Refresh(1);
			}
		}

		private void moreBtn_Click(object sender, RoutedEventArgs e)
		{
			// Any visibility other than Collapsed or Visible, such as Hidden, is left unchanged.
			if (this.moreContent.Visibility.Equals(Visibility.Collapsed))
			{
				this.moreContent.Visibility = Visibility.Visible;
			}
			else if (this.moreContent.Visibility.Equals(Visibility.Visible))
			{
				this.moreContent.Visibility = Visibility.Collapsed;
			}
		}
	}
}
