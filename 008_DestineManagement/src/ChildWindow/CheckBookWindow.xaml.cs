/*
 * Dialog that lists bookings for a chosen order date, with paging, name and batch filtering, and
 * per-row actions. Every query goes through the view model's QueryCheckBook with the date item
 * picked in LBoxOrderDate (kept in _itemdate), a page index and Constants.Pagesize. Row buttons
 * open check-in, booking or order-detail dialogs modally. After check-in or booking they broadcast
 * refresh notifications and re-query the pager's current page, so the grid reflects what the child
 * dialog changed. F1 or a click on the image named helpBtn opens the compiled help file at a fixed
 * topic.
 */
#region 文件描述

using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;

using Model.UserModels;

using MELREVIO.Server.Models;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using MELREVIO.Client.Services.ServiceConnect;

using Common;
using Common.Control;
using Common.ShowWindow;
using GalaSoft.MvvmLight.Messaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

using DestineManagement.ViewModel;

#endregion

namespace DestineManagement.ChildWindow
{
    /// <summary>
    /// 当日入住弹出界面
    /// </summary>
    public partial class CheckBookWindow : RadWindow
    {
        /// <summary>
        /// Replaced whenever it is null by the DataContext.
        /// </summary>
        private CheckBookWindowViewModel _vm;
        /// <summary>
        /// Last date item selected in LBoxOrderDate, reused by paging, filtering and the re-query
        /// after row actions; both search handlers skip their query while it is null.
        /// </summary>
        private OrderInquiryDate _itemdate;
        /// <summary>
        /// This overload builds the view model from the given booking model and binds it as DataContext.
        /// </summary>
        public CheckBookWindow(DestineManagementBusModel DestioneBus)
        {
            InitializeComponent();
            // Mouse and key handlers are attached in code; the mouse handler serves the help image
            // and the key handler serves F1.
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            Owner = Application.Current.MainWindow;
            // As in the other constructors, the view model is bound here.
            _vm = new CheckBookWindowViewModel(DestioneBus);
            this.DataContext = _vm;
        }

        /// <summary>
        /// Unlike the other two constructors, this one leaves Owner unset, so the dialog is tied to
        /// the main window only if the caller sets Owner.
        /// </summary>
        public CheckBookWindow()
        {
            InitializeComponent();
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            _vm = new CheckBookWindowViewModel();
            this.DataContext = _vm;
        }

        /// <summary>
        /// 重载构造函数
        /// </summary>
        /// <param name="mainOrderNo">父订单号</param>
        public CheckBookWindow(string mainOrderNo)
        {
            InitializeComponent();
            MouseLeftButtonDown += RadWindow_MouseLeftButtonDown;
            KeyDown += Window_KeyDown;
            Owner = Application.Current.MainWindow;
            _vm = new CheckBookWindowViewModel();
            // The parent order number and isEnabled are set on the view model before DataContext
            // is assigned, so the first binding pass already sees both values.
            _vm.MainOrderNo = mainOrderNo;
            _vm.isEnabled = false;
            this.DataContext = _vm;
        }

        #region 界面事件

        /// <summary>
        /// 按F1打开帮助文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard.IsKeyDown reads the live key state instead of e.Key, so help opens on any
            // key-down reaching the window while F1 is held.
            if (Keyboard.IsKeyDown(Key.F1))
            {
                HelpAction();
            }
        }

        /// <summary>
        /// 点击帮助按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RadWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // The click point is taken relative to sender (this window, since the handler is
            // attached to itself) and hit-tested against the window's own visual tree.
            Point p = e.GetPosition(sender as UIElement);
            // WPF reports hits topmost first and the callback stops after the first one, so help
            // opens only if the topmost visual under the pointer is an Image named helpBtn.
            VisualTreeHelper.HitTest(this, null, func =>
            {
                if (func.VisualHit is Image)
                {
                    if ((func.VisualHit as Image).Name == "helpBtn")
                    {
                        HelpAction();
                    }
                }
                return HitTestResultBehavior.Stop;
            },
          new PointHitTestParameters(p));
        }

        /// <summary>
        /// 打开帮助文档
        /// </summary>
        private void HelpAction()
        {
            // BaseDirectory normally ends with a path separator, so plain concatenation gives the
            // full path of the help file next to the executable; the help is opened at a fixed
            // topic page with no parent control.
            string location = AppDomain.CurrentDomain.BaseDirectory;
            System.Windows.Forms.Help.ShowHelp(null, location + "帮助手册.chm", System.Windows.Forms.HelpNavigator.Topic, "入住.html#7.3.3.1");
        }

        /// <summary>
        /// 下单日期条切换事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LBoxOrderDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as CheckBookWindowViewModel;
            }
            // A cleared selection returns before _itemdate is assigned, so the previous date stays
            // in use for paging and filtering.
            if (LBoxOrderDate.SelectedItem == null)
            {
                return;
            }
            _itemdate = LBoxOrderDate.SelectedItem as OrderInquiryDate;
            if (_vm != null && _itemdate != null)
            {
                // Changing the date always restarts at Constants.PageIndex, whatever page the
                // pager was showing.
                _vm.QueryCheckBook(_itemdate, Constants.PageIndex, Constants.Pagesize);
            }
        }

        #endregion

        #region 绑定RadGridView上按钮


        /// <summary>
        /// 绑定RadGridView上的CheckIn按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCheckIn_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as CheckBookWindowViewModel;
            }
            // The booking for the clicked row is read from the button's DataContext; other
            // senders, or rows whose data is not a DestineManagementBusModel, are ignored.
            RadButton btn = sender as RadButton;
            if (btn != null)
            {
                DestineManagementBusModel destineManagement = btn.DataContext as DestineManagementBusModel;
                if (destineManagement != null)
                {
                    //非团队订单但关联了主单时，从服务端获取主单的团队数据
                    if (destineManagement._Reserve.Isgroup != 1 &&
                        HotelConnect.IsBatchBookingOrCheckIn((((THUser)Common.User.GetUser()).HHotels[0]).VersionType) &&
                        !string.IsNullOrWhiteSpace(destineManagement._Reserve.MainRelatedNo) && destineManagement._Reserve.MainRelatedNo != destineManagement._Reserve.OrderNo)
                    {
                        // The main order is searched by hotel code and MainRelatedNo, with
                        // IsMeeting explicitly null.
                        var ureserveList = new TUReserve()
                        {
                            IsMeeting = null,
                            Hotelcode = destineManagement._Reserve.Hotelcode,
                            OrderNo = destineManagement._Reserve.MainRelatedNo
                        };
                        var queryureserve = UserConnect.SearchUReserve(ureserveList);
                        if (queryureserve.Any())
                        {
                            // Only a group-flagged result is used; its Isgroup and Groupname are
                            // written onto this row's own reserve, so they carry into the group
                            // branch below and into the check-in dialog.
                            TUReserve ureserve = queryureserve.Where(x => x.Isgroup == 1).FirstOrDefault();
                            if (ureserve != null)
                            {
                                destineManagement._Reserve.Isgroup = ureserve.Isgroup;
                                destineManagement._Reserve.Groupname = ureserve.Groupname;
                            }
                        }
                    }

                    // For group bookings the relation lookup keys on MainRelatedNo, falling back
                    // to the booking's own OrderNo when no main number is set.
                    if (destineManagement._Reserve.Isgroup == 1)
                    {
                        var orderNo = destineManagement._Reserve.MainRelatedNo;
                        if (string.IsNullOrWhiteSpace(orderNo))
                        {
                            orderNo = destineManagement._Reserve.OrderNo;
                        }

                        var uorderrela = new TUOrderRela() { RelaCode = orderNo };
                        var queryOrderRela = UserConnect.SearchUOrderRela(uorderrela);
                        if (queryOrderRela.Any())
                        {
                            // The relation record with MainMark "1" is checked; if its InvoicState
                            // is anything other than "1" (null included), the user must confirm
                            // before continuing.
                            var orderRela = queryOrderRela.Where(x => x.MainMark == "1").FirstOrDefault();
                            if (orderRela != null && orderRela.InvoicState != "1")
                            {
                                var msgContect = "本次选择加入的团队已结账，如需办理本房间入住，该团队将会被重新置为未结账状态，是否继续？";
                                bool? msgRe = UMessageBox.Show(Constants.TOOLTIPTITLE, msgContect);
                                // The answer is stored on the reserve as TeamCanCheckIn; declining
                                // returns before the check-in dialog opens. When no prompt is
                                // shown, TeamCanCheckIn is left as it was.
                                destineManagement._Reserve.TeamCanCheckIn = msgRe == true ? true : false;
                                if (msgRe != true)
                                    return;
                            }
                        }
                    }

                    if (_vm != null)
                    {
                        // The room list is loaded onto the same model that the check-in dialog
                        // then receives.
                        _vm.GetReserveRoomList(destineManagement);
                    }
                    CheckIn.ChildWindow.CheckInNew child = new CheckIn.ChildWindow.CheckInNew(destineManagement) { Owner = Application.Current.MainWindow };
                    // ShowDialog blocks, so the notifications and re-query run only after the
                    // check-in window closes, whatever its outcome.
                    child.ShowDialog();
                    Messenger.Default.Send<NotificationMessage>(new NotificationMessage("刷新预订管理"));
                    Messenger.Default.Send<NotificationMessage>(new NotificationMessage("刷新订单管理"));
                    // Re-queries the pager's current page so the user stays where they were; uses
                    // _vm without the null check made above.
                    _vm.QueryCheckBook(_itemdate, DataPager1.PageIndex, Constants.Pagesize);
                }
            }
        }

        /// <summary>
        /// 绑定RadGridView上的Clean按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears only the two filter boxes; the grid keeps its rows until the next search.
            nametext.Text = string.Empty;
            batchNotext.Text = string.Empty;
        }

        /// <summary>
        /// 绑定RadGridView上的Select按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SlectBtn_Click(object sender, RoutedEventArgs e)
        {
            if (_vm != null && _itemdate != null)
            {
                // Filter text is pushed to the view model before querying, and the search restarts
                // at Constants.PageIndex; nothing happens until a date is selected.
                _vm.Name = nametext.Text;
                _vm.BatchNo = batchNotext.Text;
                _vm.QueryCheckBook(_itemdate, Constants.PageIndex, Constants.Pagesize);
            }
        }

        #endregion

        #region 订单编号绑定联机事件


        /// <summary>
        /// 绑定联机Message方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadGv_DestineDetailed_RowDetailsVisibilityChanged(object sender, GridViewRowDetailsEventArgs e)
        {
            // Taken from the DataContext only when the field is still null.
            _vm = _vm ?? this.DataContext as CheckBookWindowViewModel;
            // Only expanding a row does work: each expansion reloads that row's room list, and
            // collapsing does nothing.
            if (e.Visibility == Visibility.Visible)
            {
                DestineManagementBusModel destineManagement = e.Row.DataContext as DestineManagementBusModel;
                _vm.GetReserveRoomList(destineManagement);
            }
        }

        /// <summary>
        /// 按Enter之后执行查询工作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SlectBtn_Click(object sender, CanExecuteRoutedEventArgs e)
        {
            // Has the CanExecute handler signature but runs the same filtered search as the button
            // click.
            if (_vm != null && _itemdate != null)
            {
                _vm.Name = nametext.Text;
                _vm.BatchNo = batchNotext.Text;
                _vm.QueryCheckBook(_itemdate, Constants.PageIndex, Constants.Pagesize);
            }
        }

        #endregion

        #region 分页事件

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataPager1_PageChanged(object sender, PageChangedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as CheckBookWindowViewModel;
            }
            // Name and BatchNo are not re-read from the text boxes here, so paging keeps the
            // filter values from the last search and passes the pager's new index.
            _vm.QueryCheckBook(_itemdate, e.CurrentPageIndex, Constants.Pagesize);
        }

        #endregion

        #region 缴纳PI事件

        /// <summary>
        /// 缴纳PI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPf_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as CheckBookWindowViewModel;
            }
            RadButton btn = sender as RadButton;
            if (btn != null)
            {
                DestineManagementBusModel destineManagement = btn.DataContext as DestineManagementBusModel;
                if (destineManagement != null)
                {
                    if (_vm != null)
                    {
                        _vm.GetReserveRoomList(destineManagement);
                    }
                    // The booking dialog receives the row model, its hotel code and null as the
                    // third argument; its header is set before it is shown modally.
                    DestineBussinessWindow childWindow = new DestineBussinessWindow(destineManagement, destineManagement._Reserve.Hotelcode, null) { Owner = Application.Current.MainWindow };
                    childWindow.Header = "预订";
                    childWindow.ShowDialog(); 
                    // Unlike check-in, only one refresh notification is sent before the current
                    // page is re-queried.
                    Messenger.Default.Send<NotificationMessage>(new NotificationMessage("刷新预订管理"));
                    _vm.QueryCheckBook(_itemdate, DataPager1.PageIndex, Constants.Pagesize);
                }
            }
        }

        #endregion

        #region 订单详情

        /// <summary>
        /// 点击订单号查看订单详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderInfor_Click(object sender, RoutedEventArgs e)
        {
            // Handles hyperlink clicks bubbled from the grid; the code expects the Hyperlink's
            // parent to be a HyperlinkButton inside a GridViewRow whose DataContext is the
            // booking.
            if (e.OriginalSource is Hyperlink)
            {
                var c = (e.OriginalSource as Hyperlink).Parent as HyperlinkButton;
                var row = c.ParentOfType<GridViewRow>();
                DestineManagementBusModel destineManagement = (DestineManagementBusModel)row.DataContext;
                // Selecting the row and making the clicked cell current keeps the grid focused on
                // the order being opened.
                row.IsSelected = true;
                c.ParentOfType<GridViewCell>().IsCurrent = true;
                // The details dialog is shown modally with no Owner set here and no refresh
                // afterwards.
                GuestInformation.OrderDetails.ReservDetail2Comm childWin = new GuestInformation.OrderDetails.ReservDetail2Comm(destineManagement);
                childWin.ShowDialog();
            }
        }
        #endregion
    }
}
