/*
 * Loads its markup, then hands a local IP address, a remote address, the airmodel string and a
 * port to a new view model, which serves as the data context for the markup's bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    /// <summary>
    /// GuestControlSystemByPingWeiDao.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemByPingWeiDao : UserControl
    {
        public GuestControlSystemByPingWeiDaoViewModel _vm;

        public GuestControlSystemByPingWeiDao(string localipaddress, string remoteaddress, string airmodel, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByPingWeiDaoViewModel(localipaddress, remoteaddress, airmodel, port);
            // Because this follows InitializeComponent, the markup's bindings pick up the view
            // model as soon as it is assigned.
            this.DataContext = _vm;
        }
    }
}
