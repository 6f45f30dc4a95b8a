/*
 * Loads its markup, creates a view model from an address and a port, and binds the markup to it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByZhiYuan : UserControl
    {
        public GuestControlSystemByZhiYuanViewModel _vm;

        public GuestControlSystemByZhiYuan(string address, string port)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByZhiYuanViewModel(address, port);
            // This is set after InitializeComponent, so the loaded markup binds to this instance.
            this.DataContext = _vm;
        }
    }
}
