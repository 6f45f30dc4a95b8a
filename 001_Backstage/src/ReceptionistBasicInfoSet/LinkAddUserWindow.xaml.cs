/*
 * Modal dialog that creates or edits an operator account through an AddUserVM built from the HUser
 * passed in. Two buttons switch the view model between single-hotel and chain mode and refresh it
 * after each switch. Closing the hotel combo box asks the view model to switch hotel. Saving
 * closes the dialog only when the view model reports success, while the close button leaves
 * without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Backstage.ViewModel;
using Model;
using MELREVIO.Server.Models.Hotel;

namespace Backstage.ReceptionistBasicInfoSet
{
    /// <summary>
    /// LinkAddUserWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LinkAddUserWindow : RadWindow
    {
        AddUserVM _vm;

        HUser hUsers = new HUser();
        /// <summary>
        /// 判断是否为修改
        /// </summary>
        public bool IsUpdate = false;
        public LinkAddUserWindow(HUser hUser)
        {
            InitializeComponent();
            // Owner is set only when a main window exists, so the dialog can still open without
            // one.
            if(Application.Current.MainWindow!=null)
                this.Owner = Application.Current.MainWindow;
            _vm = new AddUserVM(hUser);


            // A user that already has an Id is being edited; callers that build a fresh HUser
            // leave Id empty and get add mode.
            if (hUser.Id.HasValue)
            {
                IsUpdate = true;
            }

            hUsers = hUser;
            this.DataContext = _vm;

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbtOk_Click(object sender, RoutedEventArgs e)
        {
            // A false result from Save leaves the dialog open.
            if (_vm.Save()) this.Close();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RbtClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        #region ListView

        private void OnUncheckItem(object sender, RoutedEventArgs e)
        {
            selectAll.IsChecked = false;
        }

        private void OnSelectAllChanged(object sender, RoutedEventArgs e)
        {
            //动态更改分店信息
            if (selectAll.IsChecked == true)
            {
                checkedListView.SelectAll();
            }
            else
            {
                checkedListView.UnselectAll();
            }
        }

        #endregion

        private void CheckButton_Checked(object sender, RoutedEventArgs e)//选中酒店
        {
            _vm.IsLink = false;
            _vm.IsSingle = true;
            _vm.ShowType = Visibility.Visible;
            // ShowYt is made visible only when IsCy is set; otherwise it keeps whatever visibility
            // it already had.
            if (_vm.IsCy)
            {
                _vm.ShowYt = Visibility.Visible;
            }
            _vm.Refresh();
            this.DataContext = _vm;
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)//选中连锁
        {
            _vm.IsLink = true;
            _vm.IsPms = true;
            _vm.IsSingle = false;
            _vm.ShowType = Visibility.Collapsed;
            // Chain mode always forces IsPms on and hides both the type and ShowYt areas before
            // the refresh.
            _vm.ShowYt = Visibility.Collapsed;

            _vm.Refresh();
            this.DataContext = _vm;
        }

        private void RadComboBox_DropDownClosed(object sender, EventArgs e)
        {
            // Runs on every drop-down close, whether or not the selection changed.
            _vm.SwitchHotel();
        }

    }
}
