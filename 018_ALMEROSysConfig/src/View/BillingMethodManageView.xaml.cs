/*
 * Code-behind for the billing-method management panel. It assigns a BillingMethodManageVM as its
 * DataContext right after InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Food;
using ALMERO.SysConfig.ViewModel;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// BillingMethodManageView.xaml 的交互逻辑
    /// </summary>
    public partial class BillingMethodManageView : UserControl
    {
        public BillingMethodManageVM ViewModel
        {
            // Falls back to creating and storing a new view model when the DataContext is anything
            // else.
            get { return this.DataContext as BillingMethodManageVM ?? (ViewModel = new BillingMethodManageVM()); }
            set { this.DataContext = value; }
        }
        public BillingMethodManageView()
        {
            this.InitializeComponent();
            this.ViewModel = new BillingMethodManageVM();
        }
    }
}
