/*
 * User control that binds a new SmsAccountViewModel as its DataContext after building its XAML;
 * the view model is public for outside access.
 */
using System.Windows.Controls;
using SmsManage.ViewModel;

namespace SmsManage.View
{
    /// <summary>
    /// SmsAccounts.xaml 的交互逻辑
    /// </summary>
    public partial class SmsAccounts : UserControl
    {
        public SmsAccountViewModel _vm;
        public SmsAccounts()
        {
            InitializeComponent();
            _vm = new SmsAccountViewModel();
            this.DataContext = _vm;
        }


    }
}
