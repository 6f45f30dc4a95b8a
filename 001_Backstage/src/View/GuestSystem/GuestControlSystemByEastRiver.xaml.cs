/*
 * Loads the control's XAML, then builds a view model from the address and pmsid arguments and sets
 * it as DataContext for the bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByEastRiver : UserControl
    {
        public GuestControlSystemByEastRiverViewModel _vm;
        public GuestControlSystemByEastRiver(string address,string pmsid)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByEastRiverViewModel(address, pmsid);
            this.DataContext = _vm;
        }
    }
}
