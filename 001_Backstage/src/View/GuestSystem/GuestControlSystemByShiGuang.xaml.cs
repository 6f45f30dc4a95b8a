/*
 * Loads the control's XAML, then builds a view model from the address, port and localaddress
 * arguments and sets it as DataContext for bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByShiGuang : UserControl
    {
        public GuestControlSystemByShiGuangViewModel _vm;
        public GuestControlSystemByShiGuang(string address, string port,string localaddress)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByShiGuangViewModel(address, port,localaddress);
            this.DataContext = _vm;
        }
    }
}
