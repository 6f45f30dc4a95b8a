/*
 * Loads its markup, builds a GuestControlSystemByLiduViewMode from five connection strings, and
 * makes it the source for the markup's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByTaiGe : UserControl
    {
        /// <summary>
        /// The field is typed GuestControlSystemByLiduViewMode, which matches the instance the
        /// constructor creates.
        /// </summary>
        public GuestControlSystemByLiduViewMode _vm;

        public GuestControlSystemByTaiGe(string ip, string database, string userid, string password, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByLiduViewMode(ip, database, userid, password, port);
            this.DataContext = _vm;
        }
    }
}
