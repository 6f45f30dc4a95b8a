/*
 * Hosts the commodity form in one of three modes: creating a new commodity (parameterless
 * constructor), editing an existing TWCommodity, or viewing it read-only. Each constructor builds
 * an AddGoodsViewModel and sets it as the DataContext. The bound form reads and writes
 * vm.CommoditySetting.Commodity, which the name and employee-price handlers below also change
 * directly. Saving first validates everything under the bg panel and only then calls the view
 * model's Save; the window closes or resets only when Save returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using DepotManagement.ViewModels;
using Common.Utils;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Controls.ValidationRules;
namespace DepotManagement.ChildWindow
{
    public partial class AddGoods
    {
        DepotManagement.ViewModels.AddGoodsViewModel vm;

        public AddGoods()
        {
            this.InitializeComponent();
            Win_AddCommodity.Header = "新增商品";
            this.vm = new DepotManagement.ViewModels.AddGoodsViewModel();

            // The owner is set only when a main window exists, so the dialog can still open
            // without one.
            if (Application.Current.MainWindow != null)
                this.Owner = Application.Current.MainWindow;

            this.DataContext = this.vm;
        }

        public AddGoods(TWCommodity commodity, bool isCheckCommodity = false)
        {
            this.InitializeComponent();
            // Read-only mode hides the sp_operation panel and disables each GroupBox that is a
            // direct child of bg; other children of bg stay enabled.
            if (isCheckCommodity)
            {
                Win_AddCommodity.Header = "查看商品";
                sp_operation.Visibility = System.Windows.Visibility.Collapsed;

                foreach (var item in bg.Children)
                {
                    if (item is System.Windows.Controls.GroupBox)
                        (item as UIElement).IsEnabled = false;
                }

            }
            else
            {
                Win_AddCommodity.Header = "修改商品";
            }
            this.vm = new DepotManagement.ViewModels.AddGoodsViewModel(commodity);

            if (Application.Current.MainWindow != null)
                this.Owner = Application.Current.MainWindow;

            this.DataContext = this.vm;
        }

        private void btn_cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        private void btn_save_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ValidationFunc.Validation(bg))
                if (this.vm.Save())
                    this.Close();
        }

        private void btn_saveandcontinue_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ValidationFunc.Validation(bg))
                if (this.vm.Save())
                {
                    // The form is cleared for another entry only after a successful save, and
                    // isEdit is turned off before Reset is called.
                    this.vm.isEdit = false;
                    this.vm.Reset();
                }
        }

        private void chk_stuffprice_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unchecking the box sets the employee price to null rather than keeping the last
            // number.
            this.vm.CommoditySetting.Commodity.EmployeePrice = null;
        }

        private void txt_goodname_TextChanged(object sender, TextChangedEventArgs e)
        {
            RadWatermarkTextBox temp = sender as RadWatermarkTextBox;
            this.vm.CommoditySetting.Commodity.CommodityName = temp.Text;
            // The spelling field is recomputed from the name on every text change.
            vm.CommoditySetting.Commodity.Spell = new GetPingyin().Convert(this.vm.CommoditySetting.Commodity.CommodityName, false);
        }

        private void chk_stuffprice_Checked(object sender, RoutedEventArgs e)
        {
            rnu_stuffprice.Value = Convert.ToDouble(this.vm.CommoditySetting.Commodity.EmployeePrice);
        }
    }
}
