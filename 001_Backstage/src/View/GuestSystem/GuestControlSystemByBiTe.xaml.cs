/*
 * Loads the control's XAML, then builds a view model from the ip, database and userid arguments
 * and sets it as DataContext for the bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByBiTe : UserControl
    {
        public GuestControlSystemByBiTeViewModel _vm;
        public GuestControlSystemByBiTe(string ip,string database,string userid)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByBiTeViewModel(ip, database, userid);
            this.DataContext = _vm;
        }
    }
}
