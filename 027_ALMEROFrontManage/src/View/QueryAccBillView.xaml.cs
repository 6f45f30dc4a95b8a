/*
 * Code-behind for the bill-query list. It forwards pager changes to Refresh with that page's
 * index. Changes of period, payment method, business site or the repeal toggle, and the query
 * button, all reload from page 1. The shift picker and the extra-filter panel write filter values
 * into the view model without reloading.
 */
using ALMERO.FrontManage.ViewModel;

using MELREVIO.Controls.CustomControls;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.User;
using ALMERO.FrontManage.Model;

namespace ALMERO.FrontManage.View
{
	public partial class QueryAccBillView : UserControl
	{
		private QueryAccBillVM _vm;

		public QueryAccBillView()
		{
			this.InitializeComponent();
            this._vm = new QueryAccBillVM();
			base.DataContext = this._vm;
		}

		private void pageChanged(object sender, PageChangedEventArgs e)
		{
			this._vm.Refresh(e.CurrentPageIndex);
		}

		private void SelectTimeChanged(object sender, SelectionChangedEventArgs e)
		{
			// The check on RemovedItems skips the first selection made at load time. The date
			// pickers appear only for the 自定义 (custom) period.
			if (e.RemovedItems.Count > 0)
			{
				if (this._vm.CycleItem != "自定义")
				{
					this._vm.IsShowDateTime = Visibility.Collapsed;
				}
				else
				{
					this._vm.IsShowDateTime = Visibility.Visible;
				}
				this._vm.Refresh(1);
			}
		}

		/// <summary>
		/// Reloads from page 1 only when an earlier selection was replaced.
		/// </summary>
		private void SelectPayMethodChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.RemovedItems.Count > 0)
			{
				this._vm.Refresh(1);
			}
		}

		private void BtnQuery_Click(object sender, RoutedEventArgs e)
		{
			this._vm.Refresh(1);
		}

		private void SelectShiftNo_Click(object sender, RoutedEventArgs e)
		{
			// The modal picker is opened with true. After it closes, ClassNo takes whatever its
			// view model holds, and no reload follows.
			QueryShiftNoView _view_shift = new QueryShiftNoView(true);
			_view_shift.ShowDialog();
			this._vm.ClassNo = _view_shift._vm.SelectShiftNo;
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.RemovedItems.Count > 0)
			{
				// The `as` cast gives null if the selected item is not a YUSubjectionBusiness.
				this._vm.SelectBusinessSiteInfo = (this.selectBusiness.SelectedItem as YUSubjectionBusiness);
				this._vm.Refresh(1);
			}
		}

		private void moreBtn_Click(object sender, RoutedEventArgs e)
		{
			if (this.moreContent.Visibility.Equals(Visibility.Collapsed))
			{
				this.moreContent.Visibility = Visibility.Visible;
			}
			else if (this.moreContent.Visibility.Equals(Visibility.Visible))
			{
				// Hiding the panel clears the hidden filters so they no longer apply unseen. The
				// site is reset to the first list entry, and First() throws on an empty list. The
				// list is not refreshed here.
				this.moreContent.Visibility = Visibility.Collapsed;
				this._vm.TableNumber = null;
				this._vm.OrderNo = null;
				this._vm.CreateName = null;
				this._vm.ClassNo = null;
				this._vm.SelectBusinessSiteInfo = _vm.BusinessSiteInfoList.First();
			}
		}

		private void IsShowRepealClick(object sender, RoutedEventArgs e)
		{
			this._vm.Refresh(1);
		}
	}
}
