/*
 * Control whose button opens a fixed web address in the system's default browser.
 */
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Client.Main.ExView.Views {
    /// <summary>
    /// AdAliPay.xaml 的交互逻辑
    /// </summary>
    public partial class AdAliPay : UserControl {
        public AdAliPay() {
            InitializeComponent();
        }

        private void Btn_Click(object sender, RoutedEventArgs e) {
            System.Diagnostics.Process.Start(@"https://www.wenjuan.com/s/YZv6nq/");
        }
    }
}
