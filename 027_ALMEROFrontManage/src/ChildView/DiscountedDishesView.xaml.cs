/*
 * Dialog for choosing dishes to discount, backed by a DiscountedDishesVM created from an optional
 * order and discount flag. Save copies each entry of the view model's OrderDishesItem into
 * OrderDishesListCheck, casting it to YUOrderDishes, and then closes; a "DiscountedDishesClose"
 * string message also closes it.
 */
using ALMERO.FrontManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;
using MahApps.Metro.Controls;
using System.Linq;
using System.Windows;


namespace ALMERO.FrontManage.ChildView
{
    /// <summary>
    /// DiscountedDishesView.xaml 的交互逻辑
    /// </summary>
    public partial class DiscountedDishesView : MetroWindow
    {
        public DiscountedDishesVM _vm;
        public DiscountedDishesView(string order = null, int Is_Discount = 0)
        {
            InitializeComponent();
            _vm = new DiscountedDishesVM(order,Is_Discount);
            this.DataContext = _vm;
            Messenger.Default.Register<string>(this, (msg) =>
            {
                if (msg == "DiscountedDishesClose")
                    this.Close();
            });
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // State is set to 1 before the empty check, so it stays 1 even when the warning is
            // shown and the window remains open.
            _vm.State = 1;
            if (_vm.OrderDishesItem.Count == 0)
            {
                NotificationShow.ShowWarningBox("请选择要打折的菜品！");
                return;
            }
            _vm.OrderDishesItem.ToList().ForEach(x => { _vm.OrderDishesListCheck.Add((ALMERO.SvcModel.User.YUOrderDishes)x); }); 
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
