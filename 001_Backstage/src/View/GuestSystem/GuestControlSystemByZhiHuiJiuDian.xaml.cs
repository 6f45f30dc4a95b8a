/*
 * Takes a url, a user id, a password and a port, creates a view model from them, and binds the
 * loaded markup to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByZhiHuiJiuDian : UserControl
    {
        public GuestControlSystemByZhiHuiJiuDianViewModel _vm;

        public GuestControlSystemByZhiHuiJiuDian(string url, string userid, string password, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByZhiHuiJiuDianViewModel(url, userid, password, port);
            // Reassigning _vm later would leave this data context unchanged.
            this.DataContext = _vm;
        }
    }
}
