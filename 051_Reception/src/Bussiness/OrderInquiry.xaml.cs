/*
 * Code-behind for an order inquiry screen. Four list filters, a time picker, a pager and a query
 * button each rebuild the same OrderInquiryVm.QueryBySelectOrderList call from the lists' current
 * selections. Per-row buttons handle checkout reversal, settling or invoicing, undoing a checkout
 * and payment requests. Each of these looks up the clicked row's full order relation through
 * ServiceConnect, checks preconditions, and then opens a modal window or calls the view model.
 * These four accounting actions end by calling Refresh, which re-runs the query on the current
 * page. Most handlers restore _vm from DataContext first if the field is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Reception.ViewModel;
using Common;
using MELREVIO.CommonWindows;
using MELREVIO.CommonBusiness.ChildWindow;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.MarketingManagement;
using GuestInformation.OrderDetails;
using MELREVIO.Client.Services;
using MELREVIO.Shared;
using Model;
using Model.HotelModels;
using Model.UserModels;

namespace Reception.Bussiness
{
    public partial class OrderInquiry : UserControl
    {
        /// <summary>
        /// View model shared by every handler and set as the DataContext. Handlers re-read it from
        /// DataContext when it is null, so a DataContext replaced from outside still works.
        /// </summary>
        OrderInquiryVm _vm;

        //构造函数
        public OrderInquiry(IUnityContainer unity, IRegionManager region)
        {
            InitializeComponent();
            // The view model is built from the injected container and region manager and assigned
            // as DataContext, so the XAML bindings resolve against it.
            _vm = new OrderInquiryVm(unity, region);
            this.DataContext = _vm;
        }

        /// <summary>
        /// Shared by the four filter lists; the sender's Name tells them apart. Any change re-runs
        /// the query from the first page.
        /// </summary>
        private void LBoxOrderType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that deselects nothing, such as the first selection made when a list loads,
            // is ignored, so no query runs at that point.
            if (e.RemovedItems.Count == 0)
            {
                return;
            }
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            // All four lists must have a selection, because their items are cast and dereferenced
            // below.
            if (this.LBoxOrderType.SelectedItem == null || this.LBoxOrderDate.SelectedItem == null || this.LBoxStandardType.SelectedItem == null || this.LBoxCheckInTime.SelectedItem == null)
            {
                return;
            }

            // The date filter is reset to a default only when the order type list itself changed,
            // not when one of the other lists changed.
            if ((sender as RadListBox).Name == "LBoxOrderType")
            {
                // The first order type gets one date label and Orderdate7 as the default date
                // option. Every other type gets a different label and Orderdate1.
                if (_vm.SelectOrderType.OrderType == Constants.Ordertype1)//往来帐查询
                {
                    _vm.OrderDateContent = "预离时间：";
                    _vm.SelectOrderDate = _vm.OrderDateList.FirstOrDefault(x => x.OrderDate == Constants.Orderdate7);
                }
                else//入住查询
                {
                    _vm.OrderDateContent = "离店时间：";
                    _vm.SelectOrderDate = _vm.OrderDateList.FirstOrDefault(x => x.OrderDate == Constants.Orderdate1);
                }
            }

            OrderInquiryType orderType = this.LBoxOrderType.SelectedItem as OrderInquiryType;
            OrderInquiryDate orderDate = this.LBoxOrderDate.SelectedItem as OrderInquiryDate;
            OrderInquiryStandardType standredType = this.LBoxStandardType.SelectedItem as OrderInquiryStandardType;
            OrderInquiryDate orderCheckInDate = this.LBoxCheckInTime.SelectedItem as OrderInquiryDate;
            // The "自定义" (custom) option shows the custom time pickers. Hidden rather than
            // Collapsed keeps their layout space reserved.
            if (orderDate.OrderDate == "自定义")
            {
                _vm.CustomOutTimeVis = Visibility.Visible;
            }
            else
            {
                _vm.CustomOutTimeVis = Visibility.Hidden;
            }
            if (orderCheckInDate.OrderDate == "自定义")
            {
                _vm.CustomInTimeVis = Visibility.Visible;
            }
            else
            {
                _vm.CustomInTimeVis = Visibility.Hidden;
            }
            // The pager returns to the first page because a changed filter makes the old page
            // index meaningless.
            DataPager1.PageIndex = Constants.PageIndex;//表格序号重新开始
            if (_vm != null)
            {
                _vm.QueryBySelectOrderList(orderType, orderDate, standredType, orderCheckInDate, DataPager1.PageIndex, Constants.Pagesize, _vm.IsInquiry);
            }
        }
        // 反结账
        private void BtnAntiSet_Click(object sender, RoutedEventArgs e)
        {
            //权限控制
            if (!User.VerifyAuthority(Constants.TSQX0019))
            {
                return;
            }
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            var selOrder = (sender as RadButton).DataContext as OrderQueryModel;
            if (selOrder == null)
            {
                return;
            }
            // The clicked row carries only summary data, so the full order relation is fetched by
            // OrderNo and used for every check below.
            OrderRelaModel orderInfoModel = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { OrderNo = selOrder.OrderNo }, null).List.FirstOrDefault();
            if (selOrder.UOrder != null && !string.IsNullOrEmpty(selOrder.UOrder.MediCode))
            {
                string otaname = string.Empty;
                // Orders with either of these two MediCode values and OrderType "7" are refused
                // with a message instead of being reversed.
                if (orderInfoModel.UOrder.MediCode == "OTA-CTRIP-PRE" || orderInfoModel.UOrder.MediCode == "OTA-CTRIP-CASH")
                {
                    if (orderInfoModel.UOrder.OrderType == "7" && !string.IsNullOrEmpty(orderInfoModel.UOrder.OrderType))
                    {
                        otaname = "携程";
                        Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = otaname + "闪住订单不能反结账" });
                        return;
                    }
                }
            }

            THAccounts hAccount = new THAccounts();
            BalanceMode<Accounts> balanceMode = new BalanceMode<Accounts>();
            // The account lookup key depends on GroupMark. Standalone rooms ("1") and any other
            // value query by RelaCode with "#". Teams ("2") query with the team's MaleCode.
            if (orderInfoModel.GroupMark == "1")//独立房
            {
                hAccount.RelaCode = orderInfoModel.RelaCode;
                balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(hAccount, "#");
            }
            else if (orderInfoModel.GroupMark == "2")//团队
            {
                TUTeam uTeam = ServiceConnect.UserConnect.SearchUTeam(new TUTeam { RelaCode = orderInfoModel.RelaCode }).FirstOrDefault();
                // A team row without a room number is keyed by the team's RelaCode. A team row
                // with a room is keyed by its own OrderNo.
                if (string.IsNullOrWhiteSpace(orderInfoModel.RoomNumber))
                {
                    hAccount.No = orderInfoModel.RelaCode;
                    hAccount.RelatedOrderNo = orderInfoModel.RelaCode;
                }
                else
                {
                    hAccount.No = orderInfoModel.OrderNo;
                    hAccount.RelatedOrderNo = orderInfoModel.OrderNo;
                }
                balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(hAccount, uTeam.MaleCode);
            }
            else
            {
                hAccount.RelaCode = orderInfoModel.RelaCode;
                balanceMode = ServiceConnect.HotelConnect.SearchHAccountsAndBalance(hAccount, "#");
            }
            // This looks for an existing reversal of this order that is still unsettled (InState
            // "6", InvoicState "1"). SingleOrDefault returns null when none match and throws when
            // more than one does.
            var result = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelatedOrderNo = orderInfoModel.OrderNo, InState = "6", InvoicState = "1" }).SingleOrDefault();
            if (result != null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "已存在反结未结订单,请先结账!" });
                return;
            }

            // For standalone rooms the same check is widened to any order sharing the RelaCode, so
            // a second pending reversal cannot be started.
            if (orderInfoModel.GroupMark == "1")//独立房
            {
                if (ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelaCode = orderInfoModel.RelaCode, InState = "6", InvoicState = "1" }).Count > 0)
                {
                    Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "已存在反结未结订单,请先结账!" });
                    return;
                }
            }
            // The reversal needs the order account balance to be exactly zero. For example, Ye of
            // 0 proceeds, while 50 or -50 is refused.
            if (balanceMode.OrderAccount.Ye != 0)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "该订单账务不平,不能反结账!" });
                return;
            }

            //打开反结账界面
            new AccountsProcessView.FCheckOutWindow(orderInfoModel, string.Empty, string.Empty).ShowDialog();
            // The grid is refreshed after the reversal window closes. The early returns above skip
            // this refresh.
            Refresh();
        }

        /// <summary>
        /// Opens the accounting window that matches the row's state. The reversal and invoicing
        /// branches are checked first, then OrderType, then the version flag.
        /// </summary>
        private void BtnSettle_Click(object sender, RoutedEventArgs e)
        {
            // Capability flags come from the VersionType of the current user's first hotel.
            // ZwzqInterFace selects the advanced accounting window below.
            var RoomControlByUserRelationship = MELREVIO.Shared.UserCommon.StockUsers.VerifyByVersiontype(User.GetUser().HHotels[0].VersionType);
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            var selOrder = (sender as RadButton).DataContext as OrderQueryModel;
            if (selOrder == null)
            {
                return;
            }
            // A pending reversal is settled against the order it reverses. It is looked up by
            // RelatedOrderNo and passed with "0".
            if (("6" == selOrder.InState) && ("1" == selOrder.InvoicState))//需要结账的反结账的单子
            {
                OrderRelaModel orderrelamodel = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { OrderNo = selOrder.RelatedOrderNo }, null).List.FirstOrDefault();
                new AccountsProcessView.FCheckOutWindow(orderrelamodel, "0", string.Empty).ShowDialog();
            }
            else//需要开票的单子走开票流程
            {
                OrderRelaModel orderRelaModel = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { OrderNo = selOrder.OrderNo }, null).List.FirstOrDefault();
                // InvoicState "0" or InState "5" sends the order to the invoicing window instead
                // of an accounting window.
                if (("0" == selOrder.InvoicState) || ("5" == selOrder.InState))
                {
                    new AccountsProcessView.InvoicingWindow(orderRelaModel, string.Empty, string.Empty).ShowDialog();
                }
                else if (selOrder.UOrder != null)//其它账务界面
                {
                    // With UOrder present, OrderType "7" opens its own window, "6" opens the
                    // credit window, and otherwise the version flag picks the advanced or plain
                    // window.
                    if (orderRelaModel.UOrder.OrderType == "7" && !string.IsNullOrEmpty(orderRelaModel.UOrder.OrderType))
                    {
                        new AccountsProcessView.CripAccountsProcessWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                    }
                    else if (orderRelaModel.UOrder.OrderType == "6")
                    {
                        new AccountsProcessView.CreditInAccountsProcessWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                    }
                    else if (RoomControlByUserRelationship.ZwzqInterFace)
                    {
                        new AccountsProcessView.AccountsProcessAdvancedWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                    }
                    else
                    {
                        new AccountsProcessView.AccountsProcessWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                    }
                  
                }
                else if (orderRelaModel.UOrder.OrderType == "6")
                {
                    new AccountsProcessView.CreditInAccountsProcessWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                }
                else if (RoomControlByUserRelationship.ZwzqInterFace)
                {
                    new AccountsProcessView.AccountsProcessAdvancedWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                }
                else
                {
                    new AccountsProcessView.AccountsProcessWindow(new RoomMaxStateModel { _rela_code = orderRelaModel.RelaCode, _order_no = orderRelaModel.OrderNo }, 1).ShowDialog();
                }
            }

            // Every branch opens a modal dialog, so this refresh runs after that dialog closes.
            Refresh();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        private void Refresh()
        {
            // Unlike the filter handlers, this keeps DataPager1.PageIndex, so the user stays on
            // the same page after an action.
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            OrderInquiryType orderType = this.LBoxOrderType.SelectedItem as OrderInquiryType;
            OrderInquiryDate orderDate = this.LBoxOrderDate.SelectedItem as OrderInquiryDate;
            OrderInquiryStandardType standredType = this.LBoxStandardType.SelectedItem as OrderInquiryStandardType;
            OrderInquiryDate orderCheckInDate = this.LBoxCheckInTime.SelectedItem as OrderInquiryDate;
            if (_vm != null)
            {
                _vm.QueryBySelectOrderList(orderType, orderDate, standredType, orderCheckInDate, DataPager1.PageIndex, Constants.Pagesize,_vm.IsInquiry);
            }
        }

        /// <summary>
        /// 更多查询隐藏显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnHQuery_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            if (_vm != null)
            {
                // Toggles the extended search panel. The button label below shows the arrow
                // matching the new state.
                _vm.IsInquiry = !_vm.IsInquiry;//是否弹出查询
            }

            if (_vm != null)
            {
                _vm.IsRemark = _vm.IsInquiry ? "更多<<" : "更多>>";
            }

            // Collapsing the panel clears every extended filter. Channel, MarketType and
            // CheckInStandardObc must each hold at least one item, since their first entry becomes
            // the default.
            if (_vm != null && !_vm.IsInquiry)//不是弹出查询 重置查询条件
            {
                _vm.OTAOrderNo = null;
                _vm.BeginDateTime = null;
                _vm.EndDateTime = null;
                _vm.Name = null;
                _vm.Roomn = null;
                _vm.SalesMan = null;
                _vm.CostomerName = null;
                _vm.SelectChannel = _vm.Channel[0];
                _vm.SelectMarketType = _vm.MarketType[0];
                _vm.SelectCheckInStandard = _vm.CheckInStandardObc[0];
            }

        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbtQueryClick(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;

            // The query reads the current list selections and restarts paging at the first page.
            OrderInquiryType orderType = this.LBoxOrderType.SelectedItem as OrderInquiryType;
            OrderInquiryDate orderDate = this.LBoxOrderDate.SelectedItem as OrderInquiryDate;
            OrderInquiryStandardType standredType = this.LBoxStandardType.SelectedItem as OrderInquiryStandardType;
            OrderInquiryDate orderCheckInDate = this.LBoxCheckInTime.SelectedItem as OrderInquiryDate;
            DataPager1.PageIndex = Constants.PageIndex;//表格序号重新开始
            if (_vm != null)
            {
                // Passes true instead of IsInquiry, so this button always runs the query with the
                // extended filters. Those filters hold their defaults whenever the panel has been
                // collapsed.
                _vm.QueryBySelectOrderList(orderType, orderDate, standredType, orderCheckInDate, Constants.PageIndex, Constants.Pagesize, true);
            }
        }
        #region 翻页事件
        /// <summary>
        /// 翻页事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataPager1_PageChanged(object sender, Common.Control.PageChangedEventArgs e)
        {
            // The filters stay as they are and only the page changes. The pager's CurrentPageIndex
            // is passed instead of the first page.
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            OrderInquiryType orderType = this.LBoxOrderType.SelectedItem as OrderInquiryType;
            OrderInquiryDate orderDate = this.LBoxOrderDate.SelectedItem as OrderInquiryDate;
            OrderInquiryStandardType standredType = this.LBoxStandardType.SelectedItem as OrderInquiryStandardType;
            OrderInquiryDate orderCheckInDate = this.LBoxCheckInTime.SelectedItem as OrderInquiryDate;
            if (_vm != null)
            {
                _vm.QueryBySelectOrderList(orderType, orderDate, standredType, orderCheckInDate, e.CurrentPageIndex, Constants.Pagesize, _vm.IsInquiry);
            }
        }
        #endregion

        //撤销退房
        private void BtnRoolback_Click(object sender, RoutedEventArgs e)
        {
            //权限控制
            if (!User.VerifyAuthority(Constants.TSQX0033))
            {
                return;
            }
            // Permission TSQX0033 is checked first. If it is missing, nothing else runs.
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            var selOrder = (sender as RadButton).DataContext as OrderQueryModel;
            if (selOrder == null)
            {
                return;
            }
            // Undoing a checkout is refused if any reversal exists for this order, whatever its
            // InvoicState, however many there are.
            var result = ServiceConnect.UserConnect.SearchUOrderRela(new TUOrderRela { RelatedOrderNo = selOrder.OrderNo, InState = "6" }).FirstOrDefault();
            if (result != null)
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs() { Message = "存在反结订单,不允许撤销退房!" });
                return;
            }
            // The full relation is fetched by OrderNo and handed to the view model, which performs
            // the undo. The grid is then refreshed.
            OrderRelaModel orderrelamodel = ServiceConnect.UserConnect.QueryUOrderRelaPage(new TUOrderRela { OrderNo = selOrder.OrderNo }, null).List.FirstOrDefault();
            _vm.RoolBackCheckOut(orderrelamodel);
            Refresh();
        }
    

        //请款
        private void BtnBeInvoiced_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            var selOrder = (sender as RadButton).DataContext as OrderQueryModel;
            if (selOrder == null)
            {
                return;
            }
            // The payment request dialog receives a TUOrderRela built from the row's own fields,
            // with no server lookup.
            BeInvoiced BeInvoiced = new BeInvoiced();//实例化请款界面
            TUOrderRela uorderrela = new TUOrderRela();
            uorderrela.GroupMark = selOrder.GroupMark;
            uorderrela.MainMark = selOrder.MainMark;           
            uorderrela.InState = selOrder.InState;
            uorderrela.RelaCode = selOrder.RelaCode;
            uorderrela.OrderNo = selOrder.OrderNo;
            // Name and Customer are copied only when UOrder exists. Otherwise they keep the new
            // object's defaults.
            if (selOrder.UOrder != null)
            {
                uorderrela.Name = selOrder.UOrder.Name;
            }
            uorderrela.Roomn = selOrder.RoomNumber;
            if (selOrder.UOrder != null)
            {
                uorderrela.Customer = selOrder.UOrder.GuestSource;
            }
            // isMeal is true whenever GroupMark is non-empty, so both "1" and "2" give true, while
            // null or "" give false.
            bool isMeal = (String.IsNullOrEmpty(uorderrela.GroupMark) ? 0 : 1) == 1;  //判断是否独立房
            // If UOrder or ConsumeTotalMoney is missing, the amount passed is 0.
            BeInvoiced.Init(uorderrela, selOrder.UOrder != null && selOrder.UOrder.ConsumeTotalMoney.HasValue ? selOrder.UOrder.ConsumeTotalMoney.Value : 0, isMeal);
            BeInvoiced.ShowDialog();
            Refresh();
            
        }
        /// <summary>
        /// Closing a time picker re-runs the query with the current list selections, starting from
        /// Constants.PageIndex.
        /// </summary>
        private void Time_DropDownClosed(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OrderInquiryVm;
            OrderInquiryType orderType = this.LBoxOrderType.SelectedItem as OrderInquiryType;
            OrderInquiryDate orderDate = this.LBoxOrderDate.SelectedItem as OrderInquiryDate;
            OrderInquiryStandardType standredType = this.LBoxStandardType.SelectedItem as OrderInquiryStandardType;
            OrderInquiryDate orderCheckInDate = this.LBoxCheckInTime.SelectedItem as OrderInquiryDate;
            if (_vm != null)
            {
                _vm.QueryBySelectOrderList(orderType, orderDate, standredType, orderCheckInDate, Constants.PageIndex, Constants.Pagesize, _vm.IsInquiry);
            }

        }
        /// <summary>
        /// 查看订单详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _orderDetailClick(object sender, RoutedEventArgs e)
        {
            // Only clicks whose original source is a Hyperlink open details. Other clicks routed
            // here are ignored.
            if (e.OriginalSource is Hyperlink)
            {
                HyperlinkButton rb = (e.OriginalSource as Hyperlink).Parent as HyperlinkButton;
                // The row is found by walking up the visual tree from the link's HyperlinkButton,
                // and the row's DataContext is the clicked order.
                GridViewRow currRow = rb.ParentOfType<GridViewRow>();
                OrderQueryModel SelOrders = (OrderQueryModel)currRow.DataContext;
                // The row is selected and its cell made current so the grid highlights the order
                // whose details are being opened.
                _vm.SelectOrders = SelOrders;
                (currRow as RadRowItem).IsSelected = true;
                (rb.ParentOfType<GridViewCell>()).IsCurrent = true;

                // The details window is modal and receives the selected order with null as its
                // second argument. No refresh follows.
                new OrderDetialsView(_vm.SelectOrders, null).ShowDialog();
            }
        }
    }
}
