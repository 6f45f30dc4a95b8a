/*
 * Loads the control's XAML, then builds a view model from the ip, database, userid and password
 * arguments and sets it as DataContext; the public _vm field exposes it.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemGuangZhouMingYuan : UserControl
    {
        public GuestControlSystemGuangZhouMingYuanViewModel _vm;
        public GuestControlSystemGuangZhouMingYuan(string ip, string database, string userid, string password)
        {
            InitializeComponent();
            _vm = new GuestControlSystemGuangZhouMingYuanViewModel(ip, database, userid, password);
            this.DataContext = _vm;
        }
    }
}
