/*
 * Code-behind for the guest management screen: it owns a MainGuestViewModel set as data context
 * and turns grid, pager, tab, key and button events into calls on it. Row buttons read the
 * GuestModel from the clicked button's data context, while gift transfer and adjustment use the
 * grid's selected item. Detail, blacklist, gift and adjustment dialogs are shown modally, and the
 * list or the affected row is refreshed after the dialog closes. Several handlers re-read the view
 * model from DataContext before using it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GuestInformation.ViewModel;
using Model;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using MELREVIO.Client.Services.ServiceConnect;
using Common.Control;
using Common.Event;
using GuestInformation.ChildWindow;

namespace GuestInformation.View
{
    /// <summary>
    /// MainGuest.xaml 的交互逻辑
    /// </summary>
    public partial class MainGuest : UserControl
    {
        #region 页面加载

        /// <summary>
        /// Shared by every handler; set in the constructor and replaced from DataContext where a
        /// handler re-reads it.
        /// </summary>
        private MainGuestViewModel _mainGuestViewModel;

        public MainGuest()
        {
            InitializeComponent();
            _mainGuestViewModel = new MainGuestViewModel();
            DataContext = _mainGuestViewModel;
        }

        /// <summary>
        /// 查看详细客户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoreButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // The button sits in a grid row, so its DataContext is that row's GuestModel; anything
            // else ends the handler without action.
            RadButton btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }
            GuestModel model = btn.DataContext as GuestModel;
            if (model == null) return;
            // Opens the detail window in edit mode (isEdit true) with an empty room state, so the
            // identity fields are locked; ShowDialog blocks until it closes.
            MoreGuestInfo moreGuestInfo = new MoreGuestInfo(model.TuGuest, new RoomMaxStateModel(), true)
            { Owner = Application.Current.MainWindow };
            moreGuestInfo.ShowDialog();
            // Re-read after the modal closes so the refresh goes to the view model currently
            // bound; only this guest's row is reloaded, not the whole page.
            _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            if (_mainGuestViewModel == null) return;
            _mainGuestViewModel.RefreshSpecifiyGuest(model);

        }


        /// <summary>
        /// 标记黑名单客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlackButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            RadButton btn = sender as RadButton;
            if (btn == null)
            {
                return;
            }
            GuestModel model = btn.DataContext as GuestModel;
            if (model == null) return;
            TUGuest guest = model.TuGuest;

            // Black equal to 1 marks a blacklisted guest: the click removes the mark after a
            // confirmation, otherwise it opens the Black dialog to add one.
            if (guest.Black == 1)
            {
                //恢复为非黑名单
                bool? result = Common.ShowWindow.UMessageBox.Show(Common.Constants.TOOLTIPTITLE, Common.Constants.BMD);
                // Anything but an explicit yes, including a box closed without an answer (null),
                // cancels the change.
                if (result != true)
                {
                    return;
                }
                // The field is used as it stands here, before the re-read below; if it is null the
                // guest is left unchanged.
                if (_mainGuestViewModel == null) return;
                _mainGuestViewModel.UpdateGuestInfoB(guest);
            }
            else
            {
                //标记黑名单
                Black blackWindow = new Black(guest);
                blackWindow.ShowDialog();
            }

            // Runs after both branches so the row shows the new blacklist state after either the
            // update or the Black dialog.
            _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            if (_mainGuestViewModel == null) return;
            _mainGuestViewModel.RefreshSpecifiyGuest(model);
        }

        /// <summary>
        /// 查询客户消费记录及明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectIndexChanged(object sender, RadSelectionChangedEventArgs e)
        {
            if (_mainGuestViewModel == null)
            {
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            }

            RadTabControl radTab = sender as RadTabControl;
            if (radTab == null)
            {
                return;
            }
            // SelectedIndex is -1 when no tab is selected, so no query is made.
            if (radTab.SelectedIndex == -1)
            {
                return;
            }
            // Tab changes load page 1 of consumption for the guest selected in the main grid;
            // later pages come from dataPager2_PageChanged.
            GuestModel guestModel = GuestGridView.SelectedItem as GuestModel;
            if (_mainGuestViewModel != null)
                _mainGuestViewModel.GetRoomConsume(guestModel, 1);
        }

        /// <summary>
        /// 客户分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {

            if (_mainGuestViewModel == null)
            {
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            }
            if (_mainGuestViewModel != null)
            {
                // Page size comes from the shared constant, so the pager and the query agree on
                // how many guests make up a page.
                _mainGuestViewModel.SearchPage(e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }

        /// <summary>
        /// 监听回车按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Only the Return key triggers a search; every other key up is ignored.
            if (e.Key != Key.Return)
            {
                return;
            }
            if (_mainGuestViewModel == null)
            {
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            }
            if (_mainGuestViewModel != null)
            {
                _mainGuestViewModel.ExcuteSearchCommand();
            }
        }

        /// <summary>
        /// 导出功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_OnClick(object sender, RoutedEventArgs e)
        {
            if (_mainGuestViewModel == null)
            {
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            }
            RadButton btn = sender as RadButton;
            // Exports the row's guest through the view model; a button whose DataContext is not a
            // GuestModel exports nothing.
            GuestModel model = btn.DataContext as GuestModel;
            if (model == null) return;
            _mainGuestViewModel.ExportNPOI(model);
        }

        /// <summary>
        /// 新增客户信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // A blank TUGuest with isEdit false opens the window in add mode, where the blacklist
            // button is hidden; the whole list is reloaded afterwards whether or not a guest was
            // saved.
            MoreGuestInfo addGuestInfo = new MoreGuestInfo(new TUGuest(), new RoomMaxStateModel(), false)
            { Owner = Application.Current.MainWindow };
            addGuestInfo.ShowDialog();
            _mainGuestViewModel.Refresh();
        }

        /// <summary>
        /// The pager lives inside a guest row; walking up to its GridViewRow and selecting it keeps
        /// GuestGridView.SelectedItem in step with the guest whose consumption pages are shown.
        /// </summary>
        private void dataPager2_PageChanged(object sender, PageChangedEventArgs e)
        {
            DataPager dataPager = sender as DataPager;
            var row = dataPager.GetVisualParent<GridViewRow>();
            row.IsSelected = true;
            GuestModel guestModel = row.Item as GuestModel;

            if (_mainGuestViewModel == null)
            {
                _mainGuestViewModel = this.DataContext as MainGuestViewModel;
            }
            if (_mainGuestViewModel != null)
            {
                // Passes the pager's new index, whereas a tab change always asks for page 1.
                _mainGuestViewModel.GetRoomConsume(guestModel, e.CurrentPageIndex);
            }
        }
        #endregion

        private void btn_giftcs_Click(object sender, RoutedEventArgs e)
        {
            var model = GuestGridView.SelectedItem as GuestModel;
            // The global storage-time setting is checked before the selection, so with the feature
            // off the message appears even when no guest is selected.
            if (!_mainGuestViewModel.CheckGlobalSetting())
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "存时功能已关闭，如需使用请选择后台配置-全局参数开启存时功能" });
                return;
            }
            if (model == null) return;
            // Blacklisted guests (Black == 1) cannot transfer gifted time.
            if (model.TuGuest.Black == 1)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs {Message = "黑名单客人赠时不允许转赠" });
                return;
            }
            // Only an exact zero balance is stopped here: 0.0m shows the message, while 0.5m opens
            // the transfer dialog.
            if (model.TuGuest.TotalStorageTime == 0.0m)
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "赠时不足，无法转赠" });
                return;
            }
            GiftCs giftWindow = new GiftCs(model.TuGuest);
            giftWindow.ShowDialog();
            // Reloads the whole list after the dialog closes, whether or not a transfer was made.
            _mainGuestViewModel.Refresh();
        }

        private void DownloadPicture_OnClick(object sender, RoutedEventArgs e)
        {
            BatchDownloadPic batchWindow = new BatchDownloadPic();
            batchWindow.ShowDialog();
        }

        private void btn_adjust_Click(object sender, RoutedEventArgs e)
        {
            var model = GuestGridView.SelectedItem as GuestModel;
            // Same setting and selection checks as gift transfer, but adjustment has no blacklist
            // or balance check.
            if (!_mainGuestViewModel.CheckGlobalSetting())
            {
                CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "存时功能已关闭，如需使用请选择后台配置-全局参数开启存时功能" });
                return;
            }
            if (model == null) return;
            CsAdjust adjustWindow = new CsAdjust(model.TuGuest);
            adjustWindow.ShowDialog();
            _mainGuestViewModel.Refresh();
        }
    }
}
