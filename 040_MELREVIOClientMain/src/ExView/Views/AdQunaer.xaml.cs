/*
 * Code-behind for a view whose constructor loads its XAML; clicking its button passes a fixed web
 * address to Process.Start to open in the default handler.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Common;

namespace MELREVIO.Client.Main.ExView.Views
{
    /// <summary>
    /// AdQunaer.xaml 的交互逻辑
    /// </summary>
    public partial class AdQunaer
    {
        public AdQunaer()
        {
            InitializeComponent();
        }

        private void qunaerBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.wenjuan.com/s/qIjyA3/");
        }
    }
}
