/*
 * Code-behind for the window that adds or edits an account book. It builds an AddAccBookVM from
 * the edit flag and the book, binds it as DataContext, and turns the string returned by the view
 * model's Save into a notification. It also removes the selected unit-account row and recomputes
 * the count and total that the view model shows.
 */
using ALMERO.SvcModel.Hotel;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Server.Models.Common;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.UnitManagement.ViewModel;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.UnitManagement.ChildWindow
{
    /// <summary>
    /// AddAccBookView.xaml 的交互逻辑
    /// </summary>
    public partial class AddAccBookView : MetroWindow
    {
        ViewModel.AddAccBookVM _vm;
        public AddAccBookView(bool isEdit, ALMERO.SvcModel.Hotel.HAccountBook book)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // The edit flag chooses the title, and the same flag is passed to the view model.
            this.Title = isEdit == true ? "修改账套" : "新增账套";
            #region vm
            _vm = new AddAccBookVM(isEdit, book);
            #endregion
            DataContext = _vm;
        }

        #region 关闭
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        private void SaveUpdate_Click(object sender, RoutedEventArgs e)
        {
            var result = _vm.Save();
            // An empty result shows nothing and leaves the window open. "成功" shows a success box
            // and closes the window. "失败" shows an error box, and any other text is shown as a
            // warning.
            if (result != "")
            {
                if (result == "成功")
                {
                    NotificationShow.ShowSuccessBox(result);
                    this.Close();
                    return;
                }
                else if (result == "失败")
                {
                    NotificationShow.ShowErrorBox("失败");
                    
                }
                else
                {
                    NotificationShow.ShowWarningBox(result);
                }
            }
        }

        private void DeleteRow_Click(object sender, RoutedEventArgs e)
        {
            // The row is acted on only if the selected item's Id is still in the list.
            if (_vm.UnitAccList.Where(cc => cc.Id == _vm.UnitAccItem.Id).Count() > 0)
            {
                var _uacc = _vm.UnitAccItem;
                _vm.UnitAccList.Remove(_uacc);
                // A row that already has an AccountBookCode is unchecked and queued in
                // RemoveUnitAccList. A row with no code is only dropped from the list.
                if (!string.IsNullOrEmpty(_uacc.AccountBookCode))
                {
                    _uacc.IsChecked = false;
                    _vm.RemoveUnitAccList.Add(_uacc);
                }

                // The snapshot, count and total are rebuilt after the removal. For example, rows
                // of 100, 50 and 20 with 50 removed give a count of 2 and a total of 120.
                _vm.listAddUnitAcc = _vm.UnitAccList.ToList();
                _vm.UnitAccNum = _vm.UnitAccList.Count;
                _vm.TotalMoney = _vm.UnitAccList.Sum(x => x.Money);
            }
        }
    }
}
