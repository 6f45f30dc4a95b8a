/*
 * Loads its markup, forwards an address, a port, chainid and groupid to a new view model, and
 * binds the markup to that view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.ItvSystem
{
    public partial class ItvSystemByPingJie : UserControl
    {
        public ItvSystemByPingJieViewModel _vm;

        public ItvSystemByPingJie(string address, string port, string chainid, string groupid)
        {
            InitializeComponent();
            _vm = new ItvSystemByPingJieViewModel(address, port,chainid,groupid);
            // This is assigned after InitializeComponent, so the loaded markup binds to it.
            this.DataContext = _vm;
        }
    }
}
