/*
 * SMS account view; the code-behind only loads the XAML, and its one click handler has an empty
 * body, so the view's behavior lives in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using SmsManagement.ViewModel;
using Telerik.Windows.Controls;

namespace SmsManagement.View
{
    /// <summary>
    /// 短信账户
    /// </summary>
    public partial class SmsAccounts : UserControl
    {
        public SmsAccounts()
        {
            InitializeComponent();
        }


        #region Event
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {

        }


        #endregion
    }


}
