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
    /// GuestControlSystemByShengYuan.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemByShengYuan : UserControl
    {
        /// <summary>
        /// Public, so callers can reach the same instance the bindings use.
        /// </summary>
        public GuestControlSystemByShengYuanViewModel _vm;

        public GuestControlSystemByShengYuan(string address, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByShengYuanViewModel(address, port);
            this.DataContext = _vm;
        }
    }
}
