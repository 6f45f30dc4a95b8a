/*
 * Main SMS view whose code-behind only loads the XAML; its three click handlers have empty bodies,
 * so clicking those buttons does nothing here beyond what the markup itself binds.
 */
using System.Windows;
using System.Windows.Controls;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;

namespace SmsManagement.View
{
    /// <summary>
    /// SmsMain.xaml 的交互逻辑
    /// </summary>
    public partial class SmsMain : UserControl
    {
        public SmsMain()
        {
            InitializeComponent();
        }

        #region Event
        private void RadButton_Click_Ok(object sender, RoutedEventArgs e)
        {

        }

        private void TemRadButton_Click_Ok(object sender, RoutedEventArgs e)
        {

        }

        private void SeaRadButton_Click_Ok(object sender, RoutedEventArgs e)
        {

        }

        #endregion
    }
}
