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
    /// GuestControlSystemByTianXiangYuan.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemByTianXiangYuan : UserControl
    {
        public GuestControlSystemByTianXiangYuanViewModel _vm;

        public GuestControlSystemByTianXiangYuan(string address, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByTianXiangYuanViewModel(address, port);
            // Bindings declared in the XAML resolve against this object through the inherited
            // DataContext.
            this.DataContext = _vm;
        }
    }
}
