/*
 * Loads the control's XAML, then builds a view model from the ip and password arguments and sets
 * it as DataContext for the bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemKenTe : UserControl
    {
        public GuestControlSystemKenTeViewModel _vm;
        public GuestControlSystemKenTe(string ip,string password)
        {
            InitializeComponent();
            _vm = new GuestControlSystemKenTeViewModel(ip, password);
            this.DataContext = _vm;
        }
    }
}
