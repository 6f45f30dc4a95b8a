/*
 * Loads its markup and forwards a url and a user id to a new view model, which then becomes the
 * control's data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByKangSheng : UserControl
    {
        public GuestControlSystemByKangShengViewModel _vm;

        public GuestControlSystemByKangSheng(string url, string userid)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByKangShengViewModel(url, userid);
            // This is assigned only after InitializeComponent has loaded the markup.
            this.DataContext = _vm;
        }
    }
}
