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
    /// GuestControlSystemByZhongYiXing.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemByZhongYiXing : UserControl
    {
        public GuestControlSystemByZhongYiXingViewModel _vm;

        public GuestControlSystemByZhongYiXing(string address, string port, string localaddress)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByZhongYiXingViewModel(address, port, localaddress);
            // Child elements inherit this DataContext unless they set their own.
            this.DataContext = _vm;
        }
    }
}
