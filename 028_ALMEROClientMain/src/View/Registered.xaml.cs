// 补写：首次提交缺少软件注册窗口 Registered，按调用方（LoginVM、NavigateToView 的“软件注册”以 ShowDialog 打开；
// RegisteredVm 注册成功后发 ShowWindowAgain，RefreshEventArgs 把界面换成重新注册）写出。
// 注册成功后原窗口是关掉还是刷新无从得知，此处关掉。
using System.Windows;
using ALMERO.Client.Main.ViewModel;

namespace ALMERO.Client.Main.View
{
    /// <summary>
    /// Registered.xaml 的交互逻辑
    /// </summary>
    public partial class Registered : Window
    {
        /// <summary>
        /// Created once in the constructor and used for the window's whole life; both click
        /// handlers and the close-on-success hookup work through it.
        /// </summary>
        private RegisteredVm _vm;

        public Registered()
        {
            InitializeComponent();
            _vm = new RegisteredVm();
            // Hooked up before DataContext is set. When the view model raises ShowWindowAgain, the
            // window closes, and that ends the ShowDialog call its opener is waiting on.
            _vm.ShowWindowAgain += (s, e) => Close();
            DataContext = _vm;
        }

        private void AgainRegistered_Click(object sender, RoutedEventArgs e)
        {
            // Hands the work to the view model; the window keeps no state of its own.
            _vm.RefreshEventArgs();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
