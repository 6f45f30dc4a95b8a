/*
 * Shows a call dialog for the given phone number, with a CallPhoneVM built from that number as its
 * DataContext; the cancel button only closes the window.
 */
using MELREVIO.Client.Main.ExView.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Client.Main.ExView.PhoneHelper
{
    /// <summary>
    /// Interaction logic for CallPhone.xaml
    /// </summary>
    public partial class CallPhone : Window
    {
        CallPhoneVM _VM;
        public CallPhone(string phone)
        {
            InitializeComponent();

            _VM = new CallPhoneVM(phone);
            this.DataContext = _VM;
        }

        private void CancleButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
