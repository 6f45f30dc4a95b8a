/*
 * Code-behind for the bill query screen. Filter changes reload the list from page 1. The detail
 * dialog and the undo-checkout dialog reload the current page after they close. Undo-checkout
 * first checks a role permission, and if the user lacks it, asks for authorisation in a dialog.
 * Printing is passed to the view model, and hiding the extra-filter panel resets its filters.
 */
using ALMERO.FrontManage.ChildView;
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.User;
using ALMERO.Common;
using ALMERO.Common.Module.VerifyWindow;
namespace ALMERO.FrontManage.View
{
    /// <summary>
    /// 账单查询
    /// </summary>
	public partial class QueryAccView : UserControl
	{
		private QueryAccVM _VM;

		public QueryAccView()
		{
			this.InitializeComponent();
            this._VM = new QueryAccVM();
			base.DataContext = this._VM;
		}

		private void pageChanged(object sender, PageChangedEventArgs e)
		{
			this._VM.Refresh(e.CurrentPageIndex);
		}

		private void StateListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (e.RemovedItems.Count > 0)
			{
				if (this._VM.CycleItem != "自定义")
				{
					this._VM.IsShowDateTime = Visibility.Collapsed;
				}
				else
				{
					this._VM.IsShowDateTime = Visibility.Visible;
				}
				this._VM.Refresh(1);
			}
		}

		private void ReadDetail_Click(object sender, RoutedEventArgs e)
		{
			// Only clicks that start from a Hyperlink open the detail dialog; other clicks that
			// reach this handler are ignored.
			if (e.OriginalSource is System.Windows.Documents.Hyperlink)
			{
				// Opens the selected YUOrderItem with false as the second argument, owned by the
				// main window.
				AccountDetailView _view = new AccountDetailView(_VM.YUOrderItem, false)
				{
					Owner = Application.Current.MainWindow
				};
				_view.ShowDialog();
				// Refreshing at pageIndex keeps the user on the same page.
				this._VM.Refresh(_VM.pageIndex);
			}
		}

		private void UnCheckOut_Click(object sender, RoutedEventArgs e)
		{
            // A user without the CYTSQX0015 role must pass the VerifyAuthority dialog; if
            // IsSuccess is false, the handler stops before the reason dialog opens.
            if (!ALMERO.Common.User.VerifyRolePerm(Constants.CYTSQX0015))
            {
                VerifyAuthority m_view = new VerifyAuthority(Constants.CYTSQX0015)
                {
                    Owner = Application.Current.MainWindow
                };
                m_view.ShowDialog();

                if (!m_view.IsSuccess)
                {
                    return;
                }
            }
			// The reason dialog gets the selected order, and the same page reloads after it
			// closes, whatever the outcome.
			UndoCheckoutReason _view = new UndoCheckoutReason(this._VM.YUOrderItem);
			_view.ShowDialog();
			this._VM.Refresh(_VM.pageIndex);
		}

		private void Print_Click(object sender, RoutedEventArgs e)
		{
			this._VM.PrintAcc();
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// As with the other lists, the first selection made at load is skipped, and a changed
			// site reloads from page 1.
			if (e.RemovedItems.Count > 0)
			{
                this._VM.SelectBusinessSiteInfo = (this.selectBusiness.SelectedItem as YUSubjectionBusiness);
                this._VM.Refresh(1);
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
				// Clears the table number and creator filters, and sets the order type and site
				// back to the first entry of each list. Both lists must be non-empty for First()
				// to succeed. The list is not refreshed here.
				this.moreContent.Visibility = Visibility.Collapsed;
				this._VM.TableNum = null;
				this._VM.CreateName = null;
				this._VM.SelectOrderType = this._VM.OrderTypeList.First<ALMERO.FrontManage.ViewModel.QueryAccVM.OrderType>();
				this._VM.SelectBusinessSiteInfo = _VM.BusinessSiteInfoList.First();
			}
		}
	}
}
