/*
 * Loads its markup, builds a view model from five connection strings, and makes that view model
 * the data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByZunBao : UserControl
    {
        /// <summary>
        /// Public, so code holding the control can reach the view model its bindings use.
        /// </summary>
        public GuestControlSystemByZunBaoViewModel _vm;

        public GuestControlSystemByZunBao(string ip, string database, string userid, string password, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByZunBaoViewModel(ip, database, userid, password, port);
            this.DataContext = _vm;
        }
    }
}
