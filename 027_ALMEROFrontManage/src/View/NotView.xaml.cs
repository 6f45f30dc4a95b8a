/*
 * Code-behind for several WPF views: shift lookup windows, a shift handover window, reservation
 * management and a table-status panel. Each constructor builds its own view model and sets it as
 * the DataContext, and the handlers pass pager, selection and click events on to that view model's
 * refresh or query methods. When a filter changes, the list is reloaded from page 1. Dialog
 * windows are owned by the application's main window. The handover window keeps its pay and
 * reserve amounts in step with the cash total as the user types.
 */
using ALMERO.FrontManage.ViewModel;



using MELREVIO.Controls;
using MELREVIO.Controls.CustomControls;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;


using ALMERO.SvcModel.User;
using System;

namespace ALMERO.FrontManage.View
{
    /// <summary>
    /// QueryShiftNoView.xaml 的交互逻辑
    /// </summary>
    public partial class QueryShiftNoView : MetroWindow
    {
        /// <summary>
        /// Public, so the shift and shift number that Save_Click stores here can still be read
        /// through the window after it closes.
        /// </summary>
        public QueryShiftNoViewVM _vm;
        /// <summary>
        /// The isShift flag goes straight to the view model; the view itself never reads it.
        /// </summary>
        public QueryShiftNoView(bool isShift)
        {
            InitializeComponent();
            _vm = new QueryShiftNoViewVM(isShift);
            Owner = Application.Current.MainWindow;
            this.DataContext = _vm;

        }
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager's current page index is passed through unchanged, so the view model loads
            // exactly that page.
            _vm.Refresh(e.CurrentPageIndex);
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // If no row is selected, SelectedShiftItem becomes null and the window stays open; the
            // shift number is copied and the window closed only for a real selection.
            _vm.SelectedShiftItem = DetailDataGrid.SelectedItem as YUShift;
            if (_vm.SelectedShiftItem != null)
            {
                _vm.SelectShiftNo = _vm.SelectedShiftItem.ShiftNo;
                Close();
            }
        }
    }

    /// <summary>
    /// QueryShiftProjectView.xaml 的交互逻辑
    /// </summary>
    public partial class QueryShiftProjectView : MetroWindow
    {
        QueryShiftProjectViewVM _vm;
        /// <summary>
        /// The account from the constructor is kept so that isShowRed_Click can refresh with the
        /// same account later.
        /// </summary>
        YUAccounts Acc;
        public QueryShiftProjectView(YUAccounts account)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new QueryShiftProjectViewVM(account);
            this.DataContext = _vm;
            Acc = account;
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void isShowRed_Click(object sender, RoutedEventArgs e)
        {
            // Toggling the option restarts at page 1 for the stored account, because the earlier
            // page may not exist under the new filter.
            _vm.Refresh(1, Acc);
        }
    }

    /// <summary>
    /// QueryShiftWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class QueryShiftWindowView : UserControl
    {
        QueryShiftWindowViewVM _vm;
        public QueryShiftWindowView()
        {
            InitializeComponent();
            _vm = new QueryShiftWindowViewVM();
            this.DataContext = _vm;

        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            _vm.Refresh(e.CurrentPageIndex);
        }

        /// <summary>
        /// 下拉框没有改变不执行方法
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that removed a previous item is a real user change; the business site is
            // read from the combo box and paging restarts at 1.
            if (e.RemovedItems.Count > 0)
            {
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.Refresh(1);
            }
        }
    }

    /// <summary>
    /// ReserveManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class ReserveManagementView : UserControl
    {
        ReserveManageVM _VM;
        public ReserveManagementView()
        {
            InitializeComponent();
            _VM = new ReserveManageVM();
            this.DataContext = _VM;
        }
        private void StateListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _VM.Refrush(1);
            }
        }

        private void DateListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                // Only the fifth entry (index 4) shows the date-time inputs; every other entry
                // collapses them before the list reloads from page 1.
                if ((sender as ListBox).SelectedIndex == 4)
                {
                    _VM.IsShowDateTime = Visibility.Visible;
                }
                else
                {
                    _VM.IsShowDateTime = Visibility.Collapsed;
                }
                _VM.Refrush(1);
            }
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            // Mode 0 with no reservation opens the add dialog; the list reloads page 1 after the
            // dialog closes, whatever the dialog's result.
            Window win = new ChildView.AddReserve(null, 0);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            _VM.Refrush(1);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // _VM is assigned only after InitializeComponent returns, so a page event raised while
            // the XAML loads would find it null.
            if (null != _VM)
            {
                _VM.Refrush(e.CurrentPageIndex);
            }
        }
        private void pageRefresh(object sender, PageRefreshEventArgs e)
        {
            

        }

        private void RadAccSet_Click(object sender, RoutedEventArgs e)
        {
            // Only clicks that start on a Hyperlink inside the grid open the dialog, in mode 1
            // with the grid's selected reservation; the list is not reloaded afterwards.
            if (e.OriginalSource is Hyperlink)
            {
                Window win = new ChildView.AddReserve((YUReserve)(sender as DataGrid).SelectedItem, 1);
                win.Owner = Application.Current.MainWindow;
                win.ShowDialog();
            }
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            // Clears the name and mobile filters without reloading, so the list stays as it is
            // until the next refresh.
            _VM.Name = null;
            _VM.Mobile = null;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                _VM.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _VM.Refrush(1);
            }
        }
        private void moreBtn_Click(object sender, RoutedEventArgs e)
        {
            // Collapsing the extra filters also resets them: name and mobile are cleared and the
            // business site goes back to the list's first entry, and First throws if that list is
            // empty.
            if (this.moreContent.Visibility.Equals(Visibility.Collapsed))
            {
                this.moreContent.Visibility = System.Windows.Visibility.Visible;
            }
            else if (this.moreContent.Visibility.Equals(Visibility.Visible))
            {
                this.moreContent.Visibility = System.Windows.Visibility.Collapsed;
                this._VM.Name = null;
                this._VM.Mobile = null;
                this._VM.SelectBusinessSiteInfo = this._VM.BusinessSiteInfoList.First();
            }
        }
    }


    /// <summary>
    /// ShiftWindowView.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftWindowView : MetroWindow
    {
        ShiftWindowViewVM _vm;
        public ShiftWindowView()
        {
            InitializeComponent();
            _vm = new ShiftWindowViewVM();
            this.DataContext = _vm;
            this.Owner = Application.Current.MainWindow;
            // Any string "Close" sent through the default messenger closes this window; the window
            // itself is the registered recipient.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "Close")
                {
                    this.Close();
                }
            });
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm.ShiftSummaryInfoItem == null)
                return;
            decimal spareMoney;
            // Blank or non-numeric text leaves PayMoney unchanged; for example, a CashTotal of 500
            // and typed text of 100 give a PayMoney of 600.
            if (!string.IsNullOrWhiteSpace(TxtSpareMoney.Text) && decimal.TryParse(TxtSpareMoney.Text, out spareMoney))
            {
                _vm.PayMoney = _vm.ShiftSummaryInfoItem.CashTotal + spareMoney;
            }
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TxtPayMoney_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (_vm.ShiftSummaryInfoItem == null)
                return;
            // Checks against the view model's SpareMoney, not the text box. With CashTotal 500 and
            // SpareMoney 100, a PayMoney of 650 shows the warning and sets ReserveMoney to 0,
            // while 550 gives ReserveMoney 50.
            decimal? PaySumMoney = _vm.PayMoney;
            decimal? ShiftSumMoney = _vm.ShiftSummaryInfoItem.CashTotal + _vm.SpareMoney;
            // A comparison with a null on either side is false, so null amounts skip the warning
            // and the subtraction below yields null.
            if (PaySumMoney > ShiftSumMoney)
            {
                _vm.ReserveMoney = 0;
                MELREVIO.Controls.NotificationShowMessage.NotificationShow.ShowWarningBox("上缴金额不能比上班备用金+现金合计的值大！");
                return;
            }
            _vm.ReserveMoney = _vm.ShiftSummaryInfoItem.CashTotal + _vm.SpareMoney - _vm.PayMoney;
        }
    }

    /// <summary>
    /// TableStateView.xaml 的交互逻辑
    /// </summary>
    public partial class TableStateView : UserControl
    {
        TableStateVM _vm;

        public TableStateView()
        {
            InitializeComponent();

            _vm = new TableStateVM();

            this.DataContext = _vm;

            // In staff sign-in mode (员工模式) the TopOrBottom element is hidden as soon as the view
            // is built.
            if (ALMERO.Common.User.CurrentModel == Common.SignInModel.员工模式)
            {
                this.TopOrBottom.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        private void ExpandClick(object sender, RoutedEventArgs e)
        {
            // bt and bt1 are switched together, so exactly one of them is visible while the border
            // is open or closed.
            if (expandBorder.Visibility == Visibility.Collapsed)
            {
                expandBorder.Visibility = Visibility.Visible;
                bt.Visibility = Visibility.Visible;
                bt1.Visibility = Visibility.Collapsed;
            }
            else
            {
                expandBorder.Visibility = Visibility.Collapsed;
                bt1.Visibility = Visibility.Visible;
                bt.Visibility = Visibility.Collapsed;
            }
        }

        private void RotateTransform()
        {
            // Replaces any render transform on bt with a single 180-degree rotation.
            TransformGroup group = new TransformGroup();
            RotateTransform rotateTransform = new RotateTransform(180);
            group.Children.Add(rotateTransform);
            bt.RenderTransform = group;
        }

        private void TableState_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both the selection change and closing the dropdown re-query the tables by the
            // current type.
            _vm.GetTableByType();

        }

        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            _vm.GetTableByType();
        }

        private void SearchText_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Enter key runs the search, and it passes the raw text of the search box.
            if (e.Key != Key.Return)
            {
                return;
            }
            _vm.SearchMethod(txtSearchTable.Text);
        }
    }
}
