/*
 * Loads the control's XAML, then builds a view model from the address and port arguments and sets
 * it as DataContext for bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemFeiErDe : UserControl
    {
        public GuestControlSystemFeiErDeViewModel _vm;
        public GuestControlSystemFeiErDe(string address,string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemFeiErDeViewModel(address, port);
            this.DataContext = _vm;
        }
    }
}
