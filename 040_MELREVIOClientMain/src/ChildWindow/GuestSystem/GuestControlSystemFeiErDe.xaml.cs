/*
 * WPF user control whose view model, built from an address and port, becomes the binding source
 * for its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace MELREVIO.Client.Main.ChildWindow.GuestSystem
{
    /// <summary>
    /// GuestControlSystemFeiErDe.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemFeiErDe : UserControl
    {
        /// <summary>
        /// Holds the same instance as DataContext and is public, so code outside the control can
        /// reach it.
        /// </summary>
        public GuestControlSystemFeiErDeViewModel _vm;

        public GuestControlSystemFeiErDe(string address, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemFeiErDeViewModel(address, port);
            this.DataContext = _vm;
        }
    }
}
