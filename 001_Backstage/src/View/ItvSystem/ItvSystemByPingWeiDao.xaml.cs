/*
 * Loads its markup, builds an ItvSystemWeiPingDaoViewModel from an address and a port, and uses it
 * as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.ItvSystem
{
    public partial class ItvSystemByPingWeiDao : UserControl
    {
        public ItvSystemWeiPingDaoViewModel _vm;
        public ItvSystemByPingWeiDao(string address, string port)
        {
            InitializeComponent();
            _vm = new ItvSystemWeiPingDaoViewModel(address, port);
            // Reassigning _vm later would leave this data context unchanged.
            this.DataContext = _vm;
        }
    }
}
