/*
 * Code-behind that loads the XAML and makes a new PutInStockViewModel the DataContext, leaving the
 * view's behaviour to that view model's bindings.
 */
using DepotManagement.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace DepotManagement.View
{
    /// <summary>
    /// PutInStockView.xaml 的交互逻辑
    /// </summary>
    public partial class PutInStockView : UserControl
    {
        public PutInStockView()
        {
            InitializeComponent();
            this.DataContext = new PutInStockViewModel();
        }

        private void PutInStockViewModel_OnLoaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
