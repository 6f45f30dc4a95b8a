/*
 * Loads its markup, creates a view model from a url and a port string, and sets it as the source
 * for the control's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByHaoTai : UserControl
    {
        /// <summary>
        /// Public, so code holding the control can reach the same view model its bindings use.
        /// </summary>
        public GuestControlSystemHaoTaiViewModel _vm;

        public GuestControlSystemByHaoTai(string url, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemHaoTaiViewModel(url,port);
            this.DataContext = _vm;
        }
    }
}
