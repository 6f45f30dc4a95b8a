/*
 * Code-behind for the guest information page. The constructor creates a MainGuestViewModel and
 * makes it the DataContext, and the handlers below call into that view model. Most handlers take
 * the clicked guest as a GuestModel from the sender's DataContext, or from the grid row that
 * encloses the sender. They then open a dialog or call a view model method. Several handlers
 * reload the shared _mainGuestViewModel field from DataContext before using it, and do nothing
 * further if that cast fails.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Common;
using Common.Command;
using Common.Control;
using Common.ShowWindow;
using GuestInformation.View;
using GuestInformation.ViewModel;
using MELREVIO.Client.Services;
using Model;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using TUGuest = MELREVIO.Server.Models.User.TUGuest;

namespace LinkManagement.View
{
    /// <summary>
    /// LS_MainGuest.xaml，入住人信息主页面
    /// </summary>
    public partial class LS_MainGuest {

        private GuestInformation.ViewModel.MainGuestViewModel _mainGuestViewModel;
        public LS_MainGuest()
        {
            InitializeComponent();
            _mainGuestViewModel = new MainGuestViewModel();
            DataContext = _mainGuestViewModel;
        }



        /// <summary>
        /// Opens the details dialog for the guest bound to the clicked button and waits until it
        /// closes, then reloads only that guest. A sender that is not a RadButton, or a DataContext
        /// that is not a GuestModel, returns without doing anything.
        /// </summary>
        private void MoreButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            var btn = (sender as RadButton);
            if (btn == null) 
                return;
            var datacontext = btn.DataContext as GuestModel;
            if (datacontext == null) 
                return;

            var models = new MoreGuestInfo(datacontext.TuGuest, new RoomMaxStateModel(), true, null);
            // Owning the dialog to the main window keeps it above that window while it is open.
            models.Owner = Application.Current.MainWindow;
            models.ShowDialog();
            // The DataContext is read again after the dialog closes. If it is no longer a
            // MainGuestViewModel, the guest is not refreshed.
            _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            if (_mainGuestViewModel == null) 
                return;
            _mainGuestViewModel.RefreshSpecifiyGuest(datacontext);

        }

        /// <summary>
        /// Which path runs depends on the guest's Black value. When it is 1, the user must confirm,
        /// and then UpdateGuestInfoB is called. Any other value opens the Black dialog for that
        /// guest. Both paths end by refreshing that guest, except after a cancelled confirmation.
        /// </summary>
        private void BlackButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            var btn = (sender as RadButton);
            if(btn==null) return;
            var datacontext = btn.DataContext as GuestModel;
            if(datacontext==null) return;

            var models = datacontext.TuGuest;

            if (models.Black == 1)
            {
                var msg = UMessageBox.Show(Constants.TOOLTIPTITLE, Constants.BMD);
                // A result other than true, including null, returns before any update or refresh.
                if (msg != true) 
                    return;
                // This branch uses the field as it is now, without reading DataContext again
                // first.
                if (_mainGuestViewModel == null)
                    return;
                _mainGuestViewModel.UpdateGuestInfoB(models);
            }
            else
            {
                new Black(models).ShowDialog();
            }
            _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            if (_mainGuestViewModel == null) 
                return;
            _mainGuestViewModel.RefreshSpecifiyGuest(datacontext);
        }

        /**
         * 住客信息主页里的选项卡选择改变
         * **/
        private void SelectIndexChanged(object sender, RadSelectionChangedEventArgs e)
        {
            // Only selecting tab index 0 loads the guest's consumption records, starting at page
            // 1. Other tabs do nothing. The tab's DataContext is passed on even when it is not a
            // GuestModel, and then it is null.
            var tab = sender as RadTabControl;
            if (tab == null) 
                return;
            var datacontext = tab.DataContext as GuestModel;
            if (tab.SelectedIndex == 0)
            {
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
                _mainGuestViewModel?.GetRoomConsume(datacontext,1);
            }
        }
        /// <summary>
        ///  主面板分页改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            // The view model is taken from DataContext only when the field is still unset. The new
            // page index and Constants.Pagesize are then passed to SearchPage.
            if (_mainGuestViewModel == null) 
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            _mainGuestViewModel?.SearchPage(e.CurrentPageIndex, Constants.Pagesize);
        }

        private void UIElement_OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key starts a search; every other key is ignored.
            if (e.Key != System.Windows.Input.Key.Return) 
                return;
            if (_mainGuestViewModel == null) 
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            _mainGuestViewModel?.ExcuteSearchCommand();
        }
        /// <summary>
        /// 住客信息历史消费记录页面分页改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager2_PageChanged(object sender, PageChangedEventArgs e)
        {
            // The history pager sits inside a grid row. The handler walks up the visual tree to
            // that GridViewRow, selects it, and loads that row's guest at the new page index. The
            // sender must be a DataPager inside a GridViewRow, because neither cast is checked
            // before use.
            var dataPager = sender as DataPager;
            var gridViewRow = dataPager.GetVisualParent<GridViewRow>();
            gridViewRow.IsSelected = true;
            var datacontext = gridViewRow.Item as GuestModel;
            if (_mainGuestViewModel == null)
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            _mainGuestViewModel?.GetRoomConsume(datacontext, e.CurrentPageIndex);
        }


        private void Export_OnClick(object sender, RoutedEventArgs e)
        {
            if (_mainGuestViewModel == null)
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;

            // The sender must be a RadButton, since its DataContext is read without a null check.
            // Only a GuestModel context is exported.
            var datacontext = (sender as RadButton).DataContext as GuestModel;
            if(datacontext==null) return;
            _mainGuestViewModel.ExportNPOI(datacontext);
        }
    }

}
