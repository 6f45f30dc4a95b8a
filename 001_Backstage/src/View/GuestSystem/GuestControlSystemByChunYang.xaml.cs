/*
 * Loads its markup and passes its four constructor strings, unchanged and in order, to a new view
 * model that becomes the control's data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByChunYang : UserControl
    {
        public GuestControlSystemByChunYangViewModel _vm;

        public GuestControlSystemByChunYang(string url, string userid,string password,string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByChunYangViewModel(url, userid,password,port);
            // From here on, bindings declared in the markup resolve against this view model.
            this.DataContext = _vm;
        }
    }
}
