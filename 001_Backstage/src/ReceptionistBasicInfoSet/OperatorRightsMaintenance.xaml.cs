/*
 * Code-behind for the operator-maintenance screen: a department tree, tabs and a user grid bound
 * to an OperatorRightsMaintenanceVM. Tree and tab selections are forwarded to the view model, and
 * each row's stop, delete and edit buttons hand that row's HUser to it. Add and edit open
 * LinkAddUserWindow modally and call Refresh once it closes. Tree nodes are renamed in place by
 * climbing from the clicked button to its TreeViewItem and then searching down for a TextBox named
 * tb_title.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Backstage.ViewModel;
using Model;
using MELREVIO.Server.Models.Hotel;

namespace Backstage.ReceptionistBasicInfoSet
{
    /// <summary>
    /// OperatorRightsMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class OperatorRightsMaintenance : UserControl
    {
        OperatorRightsMaintenanceVM _vm;
        public OperatorRightsMaintenance(IUnityContainer container, IRegionManager regionManager)
        {
            InitializeComponent();
            _vm = new OperatorRightsMaintenanceVM(container, regionManager);
            this.DataContext = _vm;
        }
        #region Commands

        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // A new user has no Id, so LinkAddUserWindow opens in add mode; the department comes
            // from the view model's _dept, AllowManualPrice starts at 1 and the discount lower
            // limit at 0.
            HUser user = new HUser()
            {
                DeptCode = _vm._dept,
                AllowManualPrice = 1,
                DiscountLowerLimit = 0
            };
            // In chain mode IsLink is 1 and no hotel is set; otherwise IsLink is 0 and the hotel
            // code is taken from Common.User.GetUser().
            if (_vm.IsLink)
            {
                user.IsLink = 1;
            }
            else
            {
                user.IsLink = 0;
                user.HotelCode = Common.User.GetUser().HotelCode;
            }
            // ShowDialog blocks until the dialog closes, so Refresh runs afterwards whether the
            // user saved or cancelled.
            new LinkAddUserWindow(user).ShowDialog();
            if (_vm != null)
                _vm.Refresh();
        }

        private void BtnStop_Click(object sender, RoutedEventArgs e)
        {
            // _vm is normally set in the constructor; reading DataContext is a fallback, and the
            // command is skipped if both are null.
            if (_vm == null)
                _vm = this.DataContext as OperatorRightsMaintenanceVM;
            var btnStopClick = sender as RadButton;
            if (btnStopClick == null) return;

            // Each row button's DataContext is that row's HUser; clicks from anything else are
            // ignored.
            var hUser = btnStopClick.DataContext as HUser;
            if (hUser == null) return;

            if (_vm != null)
                _vm.ExcuteStopCommand(hUser);
        }

        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OperatorRightsMaintenanceVM;
            var btnEditClick = sender as RadButton;
            if (btnEditClick == null) return;

            var hUser = btnEditClick.DataContext as HUser;
            if (hUser == null) return;
            // A null IsLink is set to 0 on the row's own HUser instance before that instance is
            // passed to the dialog.
            if (hUser.IsLink == null)
            {
                hUser.IsLink = 0;
            }
            new LinkAddUserWindow(hUser).ShowDialog();
            if (_vm != null)
                _vm.Refresh();
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OperatorRightsMaintenanceVM;
            var btnDelClick = sender as RadButton;
            if (btnDelClick == null) return;

            var hUser = btnDelClick.DataContext as HUser;
            if (hUser == null) return;

            if (_vm != null)
                _vm.ExcuteDelCommand(hUser);
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> routedPropertyChangedEventArgs)
        {
            if (_vm == null)
                _vm = this.DataContext as OperatorRightsMaintenanceVM;
            HDepts hDepts = this.TreeView.SelectedItem as HDepts;
            if (hDepts == null) return;
            // The two checks are independent: a node with both IsVisibility and IsAddFlag false
            // triggers ChangedSelectedTreeView and then the department query.
            if (!hDepts.IsVisibility)
            {
                this._vm.ChangedSelectedTreeView();
            }
            if (!hDepts.IsAddFlag)
            {
                this._vm.QueryWGoodsBySelectCategory(hDepts);//根据选中的部门查人
            }
        }

        /// <summary>
        /// tab选中变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Tab1_SelectChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_vm == null)
                _vm = this.DataContext as OperatorRightsMaintenanceVM;
            int index = TabControl1.SelectedIndex;
            // SelectedIndex is -1 when no tab is selected, and then no query is made.
            if (index == -1) return;
            if (_vm != null)
                _vm.QueryTab1BySelectIndex(index);
        }

        #endregion

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void Tab2_SelectChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        //网格添加行号
        private void DataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row shows 1; LoadingRow is raised again when a
            // row container is reused, so the number is recomputed.
            e.Row.Header = e.Row.GetIndex() + 1;
        }

        //递归调用，查找对象
        public T FindVisualChildByName<T>(DependencyObject parent, string name) where T : DependencyObject
        {
            // Depth-first search below parent, which is not itself tested; the first descendant
            // whose Name equals name is returned through as T, so a match of another type yields
            // null and ends the search.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if ((child.GetValue(FrameworkElement.NameProperty) as string) == name)
                {
                    return child as T;
                }
                else
                {
                    var result = FindVisualChildByName<T>(child, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        private void tb_title_Loaded(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox.IsVisible)
                textBox.Focus();
        }

        private static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            // Matching uses the exact runtime type, so subclasses of T do not match; the result is
            // null once the root is passed without a match.
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }

        //修改文本
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            // Climbs from the clicked element to its TreeViewItem, then finds that node's tb_title
            // box, shows it and gives it focus for editing.
            TreeViewItem item = VisualUpwardSearch<TreeViewItem>(e.OriginalSource as DependencyObject) as TreeViewItem;
            TextBox textBox = FindVisualChildByName<TextBox>(item, "tb_title");
            textBox.Visibility  = Visibility.Visible;
            textBox.Focus();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TreeView.Focus();
        }
    }
}
