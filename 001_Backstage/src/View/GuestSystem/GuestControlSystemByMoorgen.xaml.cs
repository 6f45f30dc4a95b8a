/*
 * Needs only a url: it loads its markup, creates a view model from that url, and binds the control
 * to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByMoorgen : UserControl
    {
        public GuestControlSystemByMoorgenViewModel _vm;

        public GuestControlSystemByMoorgen(string url)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByMoorgenViewModel(url);
            // Bindings in the markup resolve against this view model.
            this.DataContext = _vm;
        }
    }
}
