/*
 * Loads the control's XAML, then builds a GuestControlSystemByLiduViewMode from the ip, database,
 * userid, password and port arguments and makes it the DataContext.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByLidu : UserControl
    {
        public GuestControlSystemByLiduViewMode _vm;
        public GuestControlSystemByLidu(string ip, string database, string userid, string password,string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByLiduViewMode(ip, database, userid, password,port);
            this.DataContext = _vm;
        }
    }
}
