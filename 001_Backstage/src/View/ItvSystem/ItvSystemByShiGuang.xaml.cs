/*
 * Loads its markup, creates a view model from an address string and a port string, then binds the
 * markup to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.ItvSystem
{
    public partial class ItvSystemByShiGuang : UserControl
    {
        public ItvSystemShiGuangViewModel _vm;

        public ItvSystemByShiGuang(string address, string port)
        {
            InitializeComponent();
            _vm = new ItvSystemShiGuangViewModel(address,port);
            // This is set after InitializeComponent, so the loaded markup binds to this view
            // model.
            this.DataContext = _vm;
        }
    }
}
