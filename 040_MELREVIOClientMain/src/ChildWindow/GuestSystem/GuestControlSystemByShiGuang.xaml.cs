/*
 * WPF user control whose view model, built from an address, port and local address, becomes the
 * binding source for its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace MELREVIO.Client.Main.ChildWindow.GuestSystem
{
    /// <summary>
    /// GuestControlSystemByShiGuang.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemByShiGuang : UserControl
    {
        /// <summary>
        /// Public, so callers can reach the same instance the bindings use.
        /// </summary>
        public GuestControlSystemByShiGuangViewModel _vm;

        public GuestControlSystemByShiGuang(string address, string port, string localaddress)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByShiGuangViewModel(address, port, localaddress);
            this.DataContext = _vm;
        }
    }
}
