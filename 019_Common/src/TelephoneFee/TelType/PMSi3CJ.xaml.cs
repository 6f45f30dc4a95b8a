/*
 * Builds the view model from an IP address and port and sets it as DataContext for the XAML
 * bindings. Unlike the file-based panels, it has no folder button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// PMSi3CJ.xaml 的交互逻辑
    /// </summary>
    public partial class PMSi3CJ : UserControl
    {
        public PMSi3CJVM _vm;
        public PMSi3CJ(string ip, string port)
        {
            InitializeComponent();
            _vm = new PMSi3CJVM(ip, port);
            this.DataContext = _vm;
        }
    }
}
