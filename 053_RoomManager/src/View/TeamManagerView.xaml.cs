/*
 * Code-behind for the team order list: it builds a TeamManagerViewModel as the DataContext, and
 * almost every handler ends by asking it to reload a page. Filter changes, search and the state
 * list go back to the first page. Settle, reverse-settle and invoice buttons open a modal window
 * for the clicked row's team and then reload the current page. Those buttons read the team from
 * the button's DataContext and look up the team's main order relation by RelaCode before opening
 * anything. Most handlers re-read _vm from DataContext when it is null, so they still work if the
 * DataContext was replaced.
 */
using Common;
using MELREVIO.Client.Services;
using MELREVIO.CommonBusiness.ChildWindow;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.UserCommon;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model;
using Model.HotelModels;
using Model.UserModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RoomManager.Bussiness;
using RoomManager.ChildWindow;
using RoomManager.ViewModel;
using Model.Properties;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Reception.AccountsProcessView;

namespace RoomManager.View
{
    /// <summary>
    /// Interaction logic for TeamManagerView.xaml
    /// </summary>
    public partial class TeamManagerView : UserControl
    {
        /// <summary>
        /// Shared by all handlers. Some handlers reassign it from DataContext before use, so it
        /// tracks whatever view model is bound at the time.
        /// </summary>
        private TeamManagerViewModel _vm;
        public TeamManagerView(IUnityContainer unity, IRegionManager region)
        {
            this.InitializeComponent();
            // Assigns the grid resource strings to the global LocalizationManager, so this affects
            // every grid control in the process, not just this view.
            LocalizationManager.Manager = new LocalizationManager
                                      {
                                          ResourceManager = GridViewResources.ResourceManager
                                      };
            _vm = new TeamManagerViewModel(unity, region);
            this.DataContext = _vm;

        }

        #region  事件
        /// <summary>
        /// 团队展开时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadGv_Team_RowDetailsVisibilityChanged(object sender, GridViewRowDetailsEventArgs e)
        {
            // Selecting the expanded row keeps SelectTeamItem in step with the details being
            // shown, which the accounts tab later relies on.
            if (e.Row != null)
            {
                e.Row.IsSelected = true;
            }
            this._vm = this.DataContext as TeamManagerViewModel;
            // Details load only on expand; collapsing a row sends no request.
            if (e.Visibility == Visibility.Visible)
            {
                var t = (e.Row as GridViewRow).DataContext as TeamBusModel;
                this._vm.RefreshTeamDetails(t);
            }
        }

        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as TeamManagerViewModel;
            }
            if (_vm != null)
            {
                // Reloads the requested page with the fixed page size from Constants.
                _vm.Refresh(e.CurrentPageIndex, Common.Constants.Pagesize);
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Only shows a message; no other action is taken.
            Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs()
            {
                Message = "功能待开发"
            });
        }
        private void RadTabControl_SelectionChanged(object sender, RadSelectionChangedEventArgs e)
        {
            // An empty RemovedItems means the initial selection, not a user switch, so no accounts
            // request is sent then.
            if (e.RemovedItems.Count == 0) return;
            RadTabControl control = sender as RadTabControl;
            // Tab index 1 loads the accounts of the currently selected team; other tabs load
            // nothing here.
            if (control != null && control.SelectedIndex == 1)
            {
                this._vm.RefreshAccounts(this._vm.SelectTeamItem);
            }

        }
        #endregion

        #region  事件

        /// <summary>
        /// 反结
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAntiSet_Click(object sender, RoutedEventArgs e)
        {
            // Without this permission the handler returns with no further work.
            if (!Common.User.VerifyAuthority(Constants.TSQX0019))
            {
                return;
            }

            if (_vm == null)
            {
                _vm = this.DataContext as TeamManagerViewModel;
            }
            var selectItem = (sender as RadButton).DataContext as TeamBusModel;
            if (selectItem == null) return;
            // Looks up the main order relation (MainMark "1") for the team's RelaCode;
            // FirstOrDefault gives null when none exists, and then nothing more happens here.
            var orderRela = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela
            {
                OrderNo = selectItem._uTeam.RelaCode,
                MainMark = "1",
            }, null).List.FirstOrDefault();
            if (orderRela == null) return;

            // The relation's RelaCode serves as both the account number and the related order
            // number for the balance query, with the team's MaleCode passed along.
            var hAccounts = new THAccounts();
            BalanceMode<Model.HotelModels.Accounts> modelto = new BalanceMode<Model.HotelModels.Accounts>();
            hAccounts.No = orderRela.RelaCode;
            hAccounts.RelatedOrderNo = orderRela.RelaCode;

            modelto = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(hAccounts, selectItem._uTeam.MaleCode);
            // A related order with InState "6" and InvoicState "1" stops the operation with the
            // message below. SingleOrDefault throws if more than one such order is returned.
            if (ServiceConnect.UserConnect.SearchUOrderRela(
                new TUOrderRela()
                {
                    RelatedOrderNo = orderRela.OrderNo,
                    InState = "6",
                    InvoicState = "1"
                }).SingleOrDefault() != null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs()
                {
                    Message = "已存在反结未结订单,请先结账!"

                });
                return;
            }
            //账务余额
            if (modelto.OrderAccount.Ye != 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs()
                {
                    Message = "该订单账务不平,不能反结账!"
                });
                return;
            }
            // Modal: the reload below runs after the window closes and keeps the current page
            // index and size.
            FCheckOutWindow be = new FCheckOutWindow(orderRela, "", "");
            be.ShowDialog();
            _vm.Refresh(_vm.Page.PageUtil.PageIndex, _vm.Page.PageUtil.Pagesize);
        }

        /// <summary>
        /// 结账操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSettle_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as TeamManagerViewModel;
            }
            var selectItem = (sender as RadButton).DataContext as TeamBusModel;
            if (selectItem == null) return;
            // InvoicState "0" opens the invoicing window for the main order relation. Any other
            // value opens an accounts processing window instead.
            if ("0".Equals(selectItem._uTeam.InvoicState))
            {
                var orderRela = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela
                {
                    OrderNo = selectItem._uTeam.RelaCode,
                    MainMark = "1",
                }, null).List.FirstOrDefault();
                if (orderRela == null) return;

                InvoicingWindow a = new InvoicingWindow(orderRela, "", "");
                a.ShowDialog();
            }
            else
            {
                // The window type is chosen by the ZwzqInterFace flag for the version type of the
                // user's first hotel. Both windows get the team's RelaCode as both relation code
                // and order number, with mode 1.
                if (StockUsers.VerifyByVersiontype(Common.User.GetUser().HHotels[0].VersionType).ZwzqInterFace)
                {
                    AccountsProcessAdvancedWindow apw = new AccountsProcessAdvancedWindow(
                        new RoomMaxStateModel
                        {
                            _rela_code = selectItem._uTeam.RelaCode,
                            _order_no = selectItem._uTeam.RelaCode
                        },
                        1);
                    apw.ShowDialog();
                }
                else
                {
                    AccountsProcessWindow apw = new AccountsProcessWindow(
                        new RoomMaxStateModel
                        {
                            _rela_code = selectItem._uTeam.RelaCode,
                            _order_no = selectItem._uTeam.RelaCode
                        },
                        1);
                    apw.ShowDialog();
                }
            }
            // Every branch ends here, reloading the same page so the row shows its new settlement
            // state.
            _vm.Refresh(_vm.Page.PageUtil.PageIndex, _vm.Page.PageUtil.Pagesize);
        }

        /// <summary>
        /// 开票操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBeInvoiced_Click(object sender, RoutedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as TeamManagerViewModel;
            }
            var selectItem = (sender as RadButton).DataContext as TeamBusModel;
            if (selectItem == null) return;
            var orderRela = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela
            {
                OrderNo = selectItem._uTeam.RelaCode,
                MainMark = "1",
            }, null).List.FirstOrDefault();
            if (orderRela == null) return;
            BeInvoiced bi = new BeInvoiced();
            // Passes the team's total spend ZXF, using 0 when it is null.
            bi.Init(orderRela, selectItem._uTeam.ZXF ?? 0, false);
            bi.ShowDialog();
            _vm.Refresh(_vm.Page.PageUtil.PageIndex, _vm.Page.PageUtil.Pagesize);
        }

        /// <summary>
        /// 状态切换时，整理请求数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StateList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty RemovedItems is the initial selection, so no reload happens then.
            if (e.RemovedItems.Count == 0) return;
            if (_vm == null)
            {
                _vm = this.DataContext as TeamManagerViewModel;
            }
            // A state change restarts from the first page, because the old page index may be past
            // the end of the new result.
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 时间切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this._vm == null)
            {
                this._vm = this.DataContext as TeamManagerViewModel;
            }
            // All three lists must have a selection; while any is still empty, the panels stay as
            // they are and no request is sent.
            if (InTime.SelectedItem == null || OutTime.SelectedItem == null || StateList.SelectedItem == null) return;
            var inItem = this.InTime.SelectedItem as TimeSelect;
            var outItem = this.OutTime.SelectedItem as TimeSelect;
            // Resets the pager to the first page to match the reload at the end of this handler.
            DataPager1.PageIndex = Constants.PageIndex;
            // "自定义" marks the custom range entry: only then is the matching date panel shown, and
            // any other entry hides it again.
            if (inItem.Name == "自定义")
            {
                this.InTimePanel.Visibility = Visibility.Visible;
            }
            else
            {
                this.InTimePanel.Visibility = Visibility.Collapsed;
            }
            if (outItem.Name == "自定义")
            {
                this.OutTimePanel.Visibility = Visibility.Visible;
            }
            else
            {
                this.OutTimePanel.Visibility = Visibility.Collapsed;
            }
            if (this._vm != null)
            {
                this._vm.Refresh(Constants.PageIndex, Constants.Pagesize);
            }
        }

        /// <summary>
        /// 查询切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as TeamManagerViewModel;
            }
            if (_vm != null)
            {
                // Toggles the extra query fields. The button text then follows the new state:
                // "更多<<" when they are shown and "更多>>" when they are hidden.
                _vm.IsInquiry = !_vm.IsInquiry;
            }
            if (_vm != null)
            {
                _vm.IsRemark = _vm.IsInquiry ? "更多<<" : "更多>>";
            }
            // Hiding the fields also clears the team and customer name filters, so hidden values
            // cannot narrow the next query. No reload happens here.
            if (_vm != null && !_vm.IsInquiry)
            {
                _vm.TeamName = null;
                _vm.CustomerName = null;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Always re-reads the DataContext, then searches from the first page.
            _vm = this.DataContext as TeamManagerViewModel;
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
        }

        /// <summary>
        /// 团队账务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            TeamBusModel _temp = new TeamBusModel();
            // For a hyperlink, the row is found by walking up from the link. Selecting the row and
            // making the cell current lets CurrentColumn below name the clicked column.
            if (e.OriginalSource is Hyperlink)
            {
                HyperlinkButton hlb = (e.OriginalSource as Hyperlink).Parent as HyperlinkButton;
                GridViewRow cell = hlb.ParentOfType<GridViewRow>(); //设置选中的列，不然DataContext是空的
                _temp = cell.DataContext as TeamBusModel;
                cell.IsSelected = true;
                hlb.ParentOfType<GridViewCell>().IsCurrent = true;
            }
            else if (e.OriginalSource is RadButton)
            {
                RadButton hlb = e.OriginalSource as RadButton;
                GridViewRow cell = hlb.ParentOfType<GridViewRow>();
                cell.IsSelected = true;
                return;
            }
            // The column header picks the mode: "团队" or "房间" opens the account window in mode 0,
            // and "总消费" opens it in mode 1. Any other column opens nothing but still reloads.
            var tag = (sender as RadGridView).CurrentColumn.Header;
            if ("团队".Equals(tag) || "房间".Equals(tag))
            {
                new TeamAccountInfoWin(_temp._uTeam, 0).ShowDialog();
            }
            else if ("总消费".Equals(tag))
            {
                new TeamAccountInfoWin(_temp._uTeam, 1).ShowDialog();
            }
            // Reloads from the first page, not the page that was showing.
            _vm.Refresh(Constants.PageIndex, Constants.Pagesize);//刷新页面
        }

        /// <summary>
        /// 清空搜索参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClean_Click(object sender, RoutedEventArgs e)
        {
            // Only clears the name filters; the list keeps its current rows until the next search.
            if (_vm != null)
            {
                _vm.TeamName = null;
                _vm.CustomerName = null;
            }
        }

        /// <summary>
        /// 下拉框关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Time_DropDownClosed(object sender, RoutedEventArgs e)
        {
            if (this._vm != null)
            {
                // Closing either time drop-down reloads from the first page, even if the selection
                // did not change.
                _vm.Refresh(Constants.PageIndex, Constants.Pagesize);
            }
        }
        #endregion

    }
}
