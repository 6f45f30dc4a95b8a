/*
 * WPF user control whose view model, built from an address, port, chain id and group id, becomes
 * the binding source for its XAML.
 */
using Backstage.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Client.Main.ChildWindow.ItvSystem
{
    /// <summary>
    /// ItvSystemByPingJie.xaml 的交互逻辑
    /// </summary>
    public partial class ItvSystemByPingJie : UserControl
    {
        public ItvSystemByPingJieViewModel _vm;

        public ItvSystemByPingJie(string address, string port, string chainid, string groupid)
        {
            this.InitializeComponent();
            // The four strings are passed on unchanged and in the same order.
            _vm = new ItvSystemByPingJieViewModel(address, port, chainid, groupid);
            this.DataContext = _vm;
        }
    }
}
