/*
 * Code-behind for a view whose constructor loads its XAML and whose button click opens a fixed web
 * address in the default handler through Process.Start.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Common;

namespace MELREVIO.Client.Main.ExView.Views
{
    /// <summary>
    /// AdChakonger.xaml 的交互逻辑
    /// </summary>
    public partial class AdChakonger
    {
        public AdChakonger()
        {
            InitializeComponent();
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.wenjuan.com/s/e6Fj2q/");
        }
    }
}
