// 补写：首次提交缺少酒店软件注册窗口 Registered，按调用方（LoginVm、MainViewModelNew 以 new Registered().ShowDialog() 打开；
// RegisteredVm 注册成功后发 ShowWindowAgain，RefreshEventArgs 把界面换成重新注册）写出。
// 注册成功后原窗口是关掉还是刷新无从得知，此处关掉。
using System.Windows;
using MELREVIO.Client.Main.ViewModel;

namespace MELREVIO.Client.Main.View
{
    /// <summary>
    /// Registered.xaml 的交互逻辑
    /// </summary>
    public partial class Registered : Window
    {
        /// <summary>
        /// The view model is held in a field so that the button handlers can reach it after
        /// construction.
        /// </summary>
        private RegisteredVm _vm;

        public Registered()
        {
            InitializeComponent();
            _vm = new RegisteredVm();
            // The handler is attached before DataContext is set, so a ShowWindowAgain raised by
            // the view model closes this dialog and ShowDialog returns to its caller.
            _vm.ShowWindowAgain += (s, e) => Close();
            DataContext = _vm;
        }

        private void AgainRegistered_Click(object sender, RoutedEventArgs e)
        {
            // The view model decides what the dialog shows after this call.
            _vm.RefreshEventArgs();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
