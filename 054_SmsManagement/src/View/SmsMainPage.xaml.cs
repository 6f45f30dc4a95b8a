/*
 * SMS landing page that binds a new SmaMainPageViewModel and calls Refsher at once, so its data
 * loads during construction rather than on a later event; its button only shows a fixed notice.
 */
using System.Windows;
using System.Windows.Controls;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;

namespace SmsManagement.View
{
    /// <summary>
    /// SmsMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class SmsMainPage : UserControl
    {
        private SmaMainPageViewModel smsPage; 
        public SmsMainPage()
        {
            InitializeComponent();
            smsPage = new SmaMainPageViewModel();
            DataContext = smsPage;
            smsPage.Refsher();
        }

        #region Event
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("目前自助开通还未开放,请致电400-0000-000转1号线进行人工开通");
        }
        #endregion
    }
}
