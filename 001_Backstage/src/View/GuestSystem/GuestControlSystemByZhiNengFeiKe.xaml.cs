/*
 * Loads its markup and passes an address, a port, the batabase string and a user id to a new view
 * model, which becomes the control's data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByZhiNengFeiKe : UserControl
    {
        public GuestControlSystemByZhiNengFeiKeViewModel _vm;

        public GuestControlSystemByZhiNengFeiKe(string address, string port,string batabase,string userid)
        {
            InitializeComponent();
            // The batabase parameter is passed on as the third argument.
            _vm = new GuestControlSystemByZhiNengFeiKeViewModel(address, port, batabase, userid);
            this.DataContext = _vm;
        }
    }
}
