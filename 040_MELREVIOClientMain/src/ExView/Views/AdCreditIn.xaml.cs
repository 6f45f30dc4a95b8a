/*
 * Code-behind for a view: the constructor loads its XAML, and the button click hands a fixed web
 * address to Process.Start, which opens it in the default handler.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Server.Models.Common;

namespace MELREVIO.Client.Main.ExView.Views
{
    /// <summary>
    /// AdCreditIn.xaml 的交互逻辑
    /// </summary>
    public partial class AdCreditIn
    {
        public AdCreditIn()
        {
            InitializeComponent();
        }

        private void xyzBtn_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.hotel-software.example/xinyongzhu.html");
        }
    }
}
