/*
 * WPF user control whose view model, built from a single address, becomes the binding source for
 * its XAML.
 */
using MELREVIO.Client.Main.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Client.Main.ChildWindow.ItvSystem
{
    /// <summary>
    /// ItvSystemByShiGuang.xaml 的交互逻辑
    /// </summary>
    public partial class ItvSystemByShiGuang : UserControl
    {
        /// <summary>
        /// This view model type comes from MELREVIO.Client.Main.ViewModel rather than
        /// Backstage.ViewModel.
        /// </summary>
        public ItvSystemShiGuangViewModel _vm;

        public ItvSystemByShiGuang(string address)
        {
            InitializeComponent();
            _vm = new ItvSystemShiGuangViewModel(address);
            this.DataContext = _vm;
        }
    }
}
