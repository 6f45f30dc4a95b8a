/*
 * Code-behind for suppliers: a ViewModel dependency property holds a SupplierVM, and its change
 * callback copies each new value into DataContext. The constructor assigns a new SupplierVM
 * through that property. Enter in the search box reloads page 1, and page changes reload the
 * requested page, both through ViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ALMERO.StockManage.ViewModel;
using MELREVIO.Controls.CustomControls;
using ALMERO.StockManage.Model;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// SupplierManagementView.xaml 的交互逻辑
    /// </summary>
    public partial class SupplierManagementView : UserControl
    {
        /// <summary>
        /// The callback keeps DataContext equal to ViewModel, so assigning the property from code
        /// or from a binding rebinds the whole view. With a default of null, it first runs when a
        /// non-null value is set.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
                                       DependencyProperty.Register("ViewModel",
                                       typeof(SupplierVM),
                                       typeof(SupplierManagementView),
                                       new PropertyMetadata(null, (o, args) =>
                                       {
                                           ((SupplierManagementView)o).DataContext = args.NewValue;
                                       }));

        public SupplierVM ViewModel
        {
            get
            {
                return (SupplierVM)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        public SupplierManagementView()
        {
            InitializeComponent();
            // Assigning through the property fires the change callback, which sets DataContext; no
            // separate assignment is needed.
            ViewModel = new SupplierVM();
        }
        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }
            // ViewModel is read on each key press, so a view model replaced through the property
            // is the one refreshed.
            ViewModel.Refresh(1);
        }

        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            ViewModel.Refresh(e.CurrentPageIndex);
        }    
    }
}
