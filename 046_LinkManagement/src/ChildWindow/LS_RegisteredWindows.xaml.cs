// 补写：首次提交缺少门店注册窗口 LS_RegisteredWindows，按调用方（LS_HotelMt_ViewModel.ShowRegistered 以
// new LS_RegisteredWindows(hotelcode).ShowDialog() 打开；LS_Registered_ViewModel 注册成功后发 ShowWindowAgain，RefreshEventArgs
// 把界面换成重新注册）写出，与 040 的 Registered 同一写法。注册成功后原窗口是关掉还是刷新无从得知，此处关掉。
using System.Windows;
using LinkManagement.ViewModel;

namespace LinkManagement.ChildWindow
{
    /// <summary>
    /// LS_RegisteredWindows.xaml 的交互逻辑
    /// </summary>
    public partial class LS_RegisteredWindows : Window
    {
        private LS_Registered_ViewModel _vm;

        public LS_RegisteredWindows(string hotelcode)
        {
            InitializeComponent();
            _vm = new LS_Registered_ViewModel(hotelcode);
            // When ShowWindowAgain is raised, the window closes, and the caller's ShowDialog
            // returns.
            _vm.ShowWindowAgain += (s, e) => Close();
            DataContext = _vm;
        }

        private void AgainRegistered_Click(object sender, RoutedEventArgs e)
        {
            // The re-register button only hands control to the view model's RefreshEventArgs; the
            // window stays open.
            _vm.RefreshEventArgs();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Closing by button bypasses the view model entirely.
            Close();
        }
    }
}
