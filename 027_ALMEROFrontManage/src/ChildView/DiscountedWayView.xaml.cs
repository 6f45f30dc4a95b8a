/*
 * Dialog for the "free" or "voucher" discount types, backed by a DiscountedWayVM built from the
 * account set, dishes, surcharges and operations. InitView picks the title and labels before the
 * view model exists, and the amount box recomputes the remaining balance each time its binding
 * pushes a value to the source. After the window closes, a caller reads result to learn whether
 * the view model confirmed.
 */
using ALMERO.FrontManage.Model;
using ALMERO.FrontManage.ViewModel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MahApps.Metro.Controls;

namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// DiscountedWayView.xaml 的交互逻辑
    /// </summary>
    public partial class DiscountedWayView : MetroWindow
    {
        internal DiscountedWayVM _vm;
        /// <summary>
        /// Callers check this after the window closes; cancel or any other close leaves it false.
        /// </summary>
        public bool result = false;
        public DiscountedWayView(string type,OrderAccountsSet accountSet,List<YUOrderDishes> OrderDishesList,List<OrderSurcharge> OrderSurchargeList,List<YUOperation> OperationList)
        {
            InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            InitView(type);
            _vm = new DiscountedWayVM(type, accountSet, OrderDishesList, OrderSurchargeList, OperationList);
            this.DataContext = _vm;
            // Only "CloseDiscountedWay" closes this window and sets result to true.
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "CloseDiscountedWay")
                {
                    result = true;
                    this.Close();
                }
            });

        }

        /// <summary>
        /// Puts the caret in the amount box with its text selected, so typing replaces the
        /// prefilled value.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            freemoney.Focus();
            freemoney.SelectAll();
        }

        private void InitView(string type)
        {
            // A type other than "free" or "voucher" leaves the title, txtAfter and disName as set
            // in XAML.
            switch(type)
            {
                case "free":
                    this.Title = "免单";
                    txtAfter.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "voucher":
                    this.Title = "代金券";
                    txtAfter.Visibility = System.Windows.Visibility.Collapsed;
                    disName.Content = "  代金券：";
                    break;
            }
            
        }

        /// <summary>
        /// Clicking the window background moves focus to clickbtn and away from the amount box.
        /// </summary>
        private void MetroWindow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            clickbtn.Focus();
        }

        /// <summary>
        /// Clamps a negative discount to 0, then sets AfterDiscounted to Ye minus the discount,
        /// floored at 0: Ye 100 with discount 30 gives 70, while discount 150 gives -50 and so 0.
        /// If Ye is null the difference is null, the comparison is false, and the result is 0.
        /// </summary>
        private void txtMD_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (_vm.DiscountedMoney < 0)
            {
                _vm.DiscountedMoney = 0;
            }
            int? num = _vm.OrderAccountsInfo.Ye - _vm.DiscountedMoney;
            _vm.AfterDiscounted = num >= 0 ? num : 0;
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
