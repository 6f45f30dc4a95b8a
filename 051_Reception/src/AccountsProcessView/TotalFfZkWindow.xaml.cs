/*
 * Applies one discount to a whole order, backed by a TotalFfZkVm built from the order and its
 * accounts, with the main window as owner. OK disables itself while SaveHandle runs, then closes
 * on success or re-enables on failure so the user can retry. Choosing a member type either unlocks
 * the manual discount box or locks it and asks the view model for that type's discount.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.User;
using Model.HotelModels;
using Model.UserModels;
using Telerik.Windows.Controls;
using System.Windows.Threading;
using Reception.ViewModel;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// TotalFfZkWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TotalFfZkWindow : RadWindow
    {
        private TotalFfZkVm _vm;
        public TotalFfZkWindow(AccountsOrder accountsorder, ObservableCollection<Accounts> thAccountsList)
        {
            InitializeComponent();

            this.Owner = Application.Current.MainWindow; ;

            _vm = new TotalFfZkVm(accountsorder, thAccountsList);
            this.DataContext = _vm;
        }

        #region 按钮事件
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // Disabled first so a second click cannot start another save while this one runs.
            this.BtnOk.IsEnabled = false;

            if (_vm.SaveHandle())
            {
                this.Close();
            }
            else
            {
                this.BtnOk.IsEnabled = true;
            }

        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// 会员类型下拉框选择后赋值为绑定的值
        /// </summary>

        private void RadMemberType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Falls back to the DataContext if _vm has not been assigned yet.
            if (this._vm == null)
                this._vm = this.DataContext as TotalFfZkVm;
            TUMemberType member = this.RadMemberType.SelectedItem as TUMemberType;

            if (member != null)
            {
                // An empty type code sets Ffzk to 10 and leaves RadZk editable, and returns before
                // any type lookup.
                if (string.IsNullOrEmpty(member.TypeCode))
                {
                    _vm.Ffzk = 10;
                    this.RadZk.IsEnabled = true;
                    return;
                }
                else
                {
                    this.RadZk.IsEnabled = false;
                }
                // For a non-empty code RadZk stays locked, and the discount comes from the view
                // model's lookup by type code.
                _vm.GetZkByType(member.TypeCode);
            }
        }


        #endregion
    }
}
