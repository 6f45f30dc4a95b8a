/*
 * Shows the check-out room choice dialog over the main window, with CheckOutChooseViewModel as its
 * data context and this window passed to it. The window closes when an MVVM Light
 * NotificationMessage with the text "关闭CheckOutChooseWindow" arrives. The OK button passes the
 * grid's selected rows to the view model's OkCommand, and the selection handler drops rows that
 * may not be chosen.
 */
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Unity;
using Model;
using Model.HotelModels;
using Model.UserModels;
using PrintDocument;
using Reception.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;

namespace Reception.AccountsProcessView
{
    /// <summary>
    /// CheckOutChooseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CheckOutChooseWindow : RadWindow
    {
        public CheckOutChooseWindow(AccountsOrder AccountsOrders, List<Accounts> ThAccountsList, bool HasAuth, List<Accounts> zeroFfAccountsList)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            this.DataContext = new CheckOutChooseViewModel(AccountsOrders, this, ThAccountsList, HasAuth,zeroFfAccountsList);
           
            // Registers for every NotificationMessage; HanleNM ignores all texts except the close
            // one.
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage>(this, HanleNM);
        }

        public List<CheckOutRoomModel> ResultList = new List<CheckOutRoomModel>();
        private void HanleNM(GalaSoft.MvvmLight.Messaging.NotificationMessage obj)
        {
            string dataItem = obj.Notification;
            switch (dataItem)
            {
                case "关闭CheckOutChooseWindow":
                    this.Close();
                    break;
            }
        }

        // 补写：首次提交缺少确定按钮的一步，按调用方（CheckOutChooseViewModel.OkCommand 取所选房间的 ObservableCollection<object>）写出：
        // 表格的 SelectedItems 是 IList，照原样拷成 OkCommand 要的集合交给它。
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            var vm = this.DataContext as CheckOutChooseViewModel;
            vm.OkCommand.Execute(new System.Collections.ObjectModel.ObservableCollection<object>(gridview.SelectedItems.Cast<object>()));
        }

        private void RadGridView_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            foreach (var item in e.AddedItems)
            {
                // Rows with CanSelected false are deselected as soon as they are picked, so the OK
                // button does not pass them on.
                if ((item as CheckOutRoomModel).CanSelected == false)
                {
                    gridview.SelectedItems.Remove((item as CheckOutRoomModel));
                }
            }
        }
    }
}
