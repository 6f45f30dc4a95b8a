/*
 * Loads the control's XAML, then builds a view model from the address and port arguments and sets
 * it as DataContext for the bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByShengYuan : UserControl
    {
        public GuestControlSystemByShengYuanViewModel _vm;
        public GuestControlSystemByShengYuan(string address, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByShengYuanViewModel(address, port);
            this.DataContext = _vm;
        }
    }
}
