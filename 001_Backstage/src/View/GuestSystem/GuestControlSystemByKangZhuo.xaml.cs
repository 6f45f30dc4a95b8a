/*
 * Takes a url and a user id, builds its view model from them, and makes that view model the source
 * for the markup's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByKangZhuo : UserControl
    {
        /// <summary>
        /// Holds the single view model created when the constructor runs.
        /// </summary>
        public GuestControlSystemByKangZhuoViewModel _vm;
        
        public GuestControlSystemByKangZhuo(string url, string userid)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByKangZhuoViewModel(url, userid);
            this.DataContext = _vm;
        }
    }
}
