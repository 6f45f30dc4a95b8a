/*
 * Code-behind for the SMS main page: it creates a SmaMainPageViewModel as DataContext and calls
 * Refsher(false) once at construction.
 */
using SmsManage.ServiceConnect;
using SmsManage.Model;
using SmsManage.ViewModel;
using System.Windows.Controls;
using MELREVIO.Controls.NotificationShowMessage;

namespace SmsManage.View
{
    /// <summary>
    /// SmsMainPage.xaml 的交互逻辑
    /// </summary>
    public partial class SmsMainPage
    {
        SmaMainPageViewModel smsPage;
        public SmsMainPage()
        {
            InitializeComponent();
            smsPage = new SmaMainPageViewModel();
            this.DataContext = smsPage;
            smsPage.Refsher(false);
        }

        private void RadButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The button calls Refsher(true), and the success notice follows without checking
            // anything Refsher did.
            smsPage.Refsher(true);
            NotificationShow.ShowSuccessBox("刷新成功！");
        }
    }
}
