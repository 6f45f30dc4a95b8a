// 补写：首次提交缺少酒店信息维护窗口 LS_AddHotelInfoWindows，按调用方（LS_HotelMt_ViewModel.AddNewHotels 以
// new LS_AddHotelInfoWindows(hotelcode).ShowDialog() 打开，空编码为新增；LS_AddHotelInfo_ViewModel 保存成功后发 ShowWindowAgain）写出。
// 保存成功后窗口是关掉还是留着无从得知，此处关掉（调用方在窗口关后刷新列表）。
using System.Windows;
using LinkManagement.ViewModel;

namespace LinkManagement.ChildWindow
{
    /// <summary>
    /// LS_AddHotelInfoWindows.xaml 的交互逻辑
    /// </summary>
    public partial class LS_AddHotelInfoWindows : Window
    {
        private LS_AddHotelInfo_ViewModel _vm;

        public LS_AddHotelInfoWindows(string hotelcode)
        {
            InitializeComponent();
            _vm = new LS_AddHotelInfo_ViewModel(hotelcode);
            // When the view model raises ShowWindowAgain, the window closes itself, which lets the
            // caller's ShowDialog return.
            _vm.ShowWindowAgain += (s, e) => Close();
            DataContext = _vm;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel closes the window directly, without involving the view model, so nothing is
            // saved.
            Close();
        }
    }
}
