/*
 * Code-behind for a card consumption list: it creates a CardConsumeVM and makes it the
 * DataContext, then sends paging and filter changes to ExcuteSearchCommand. When IsFromLink is
 * set, the hotel filter and column replace the site filter and operator column. The undo, reprint
 * and invoice buttons all act on the VM's MemberCardConsumeItem and do nothing when no item is
 * selected. Undo also needs a role permission first, or a successful VerifyAuthority dialog.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.CommonBusiness.ChildWindow;
using MELREVIO.CommonWindows.View;
using MELREVIO.Controls.CustomControls;
using MELREVIO.MemberManagement.ViewModel;
using ALMERO.Common;
using MELREVIO.Server.Models.Member;
using MELREVIO.Shared.UserCommon;

namespace MELREVIO.MemberManagement.View
{
    using System;
    using System.Linq;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// CardConsumeView.xaml 的交互逻辑
    /// </summary>
    public partial class CardConsumeView
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler as the source of search
        /// state and the selected item.
        /// </summary>
        private CardConsumeVM _VM;

        public CardConsumeView()
        {
            InitializeComponent();
            this._VM = new CardConsumeVM();
            this.DataContext = _VM;

            // Only the link case changes visibility here; otherwise the XAML's own visibility
            // settings stay in effect.
            if (this._VM.IsFromLink)
            {
                this.HotelCb.Visibility = Visibility.Visible;
                this.HotelLal.Visibility = Visibility.Visible;
                this.HotelColumn.Visibility = Visibility.Visible;
                this.OprColumn.Visibility = Visibility.Collapsed;
                this.SiteLal.Visibility = Visibility.Collapsed;
                this.SiteCb.Visibility = Visibility.Collapsed;
            }
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // Paging passes false as the last argument, while the filter handlers pass true and
            // restart at Constants.PageIndex.
            this._VM.ExcuteSearchCommand(e.CurrentPageIndex, Constants.PageSize, false);
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An initial selection has no removed items, so no search runs until the user actually
            // changes the choice.
            if (e.RemovedItems.Count > 0)
                this._VM.ExcuteSearchCommand(Constants.PageIndex, Constants.PageSize, true);
        }

        private void SelectTimeChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 5 is the only choice that shows the date-time inputs through IsShowDateTime.
            // The visibility is updated even when the search below is skipped.
            if ((sender as ListBox).SelectedIndex == 5)
                this._VM.IsShowDateTime = Visibility.Visible;
            else
                this._VM.IsShowDateTime = Visibility.Collapsed;
            if (e.RemovedItems.Count > 0)
                this._VM.ExcuteSearchCommand(Constants.PageIndex, Constants.PageSize, true);
        }

        private void undoChargeButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The platform value picks the permission code to check. A platform other than 1 or 2
            // skips the check entirely.
            if (this._VM.platform == 1)//直营
            {
                if (!StockUsers.VerifyRolePerm("TSQX0035"))//在本酒店进行撤销
                {
                    // The dialog is modal and owned by the main window; undo goes ahead only if it
                    // reports IsSuccess.
                    Window VerityDialog = new VerifyAuthority("TSQX0035") { Owner = Application.Current.MainWindow };
                    VerityDialog.ShowDialog();
                    if (!((VerifyAuthority)VerityDialog).IsSuccess)
                    {
                        return;
                    }
                }
            }
            else if (this._VM.platform == 2)//加盟
            {
                if (!StockUsers.VerifyRolePerm(Constants.CYTSQX0021))//在本酒店进行撤销
                {
                    Window VerityDialog = new VerifyAuthority(Constants.CYTSQX0021) { Owner = Application.Current.MainWindow };
                    VerityDialog.ShowDialog();
                    if (!((VerifyAuthority)VerityDialog).IsSuccess)
                    {
                        return;
                    }
                }

            }
            if (_VM == null)
                _VM = DataContext as CardConsumeVM;
            // Undo needs a selected row; with none, the click does nothing after the permission
            // step.
            var model = _VM.MemberCardConsumeItem;
            if (model == null)
            {
                return;
            }
            this._VM.UndoCharge(model);
        }

        private void MoreButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
                _VM = DataContext as CardConsumeVM;
            var model = _VM.MemberCardConsumeItem;
            if (model == null)
            {
                return;
            }
            this._VM.RePrintRechargeList(model);
        }

        private void BtnBeInvoiced_Click(object sender, RoutedEventArgs e)
        {
            if (_VM == null)
                _VM = DataContext as CardConsumeVM;
            var model = _VM.MemberCardConsumeItem;
            if (model == null)
            {
                return;
            }
            // Opens the invoice dialog modally for the selected row. The list is not refreshed
            // afterwards.
            BeInvoiced dialog = new BeInvoiced();
            dialog.Init(model);
            dialog.ShowDialog();
        }

        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            // Hiding the extra filter panel also resets its filters: the first member type, an
            // empty card number and name, and either the first hotel or the business source whose
            // Code matches the current user's SiteCode. No search runs here.
            if (this.moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                this.moreContent.Visibility = Visibility.Visible;
            }
            else if (this.moreContent.Visibility.Equals(Visibility.Visible))
            {
                this.moreContent.Visibility = Visibility.Collapsed;
                this._VM.TuMemberType = this._VM.TuMemberTypeObc[0];
                this._VM.CardNo = null;
                this._VM.Name = null;
                if (this._VM.IsFromLink)
                    this._VM.BusinessHotelItem = this._VM.HotelList.First();
                else
                    this._VM.BusinessSourceItem = this._VM.BusinessSourceList.Where(x => x.Code == StockUsers.GetStockUser().SiteCode).First();
            }
        }

        private void HotelCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips the first selection made when the combo box loads, so a search runs only on a
            // real change.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            this._VM.ExcuteSearchCommand(Constants.PageIndex, Constants.PageSize, true);
        }
    }
}
