/*
 * Loads its markup, builds its view model from the address string, and makes that view model the
 * data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.ItvSystem
{
    public partial class ItvSystemByDeLai : UserControl
    {
        public ItvSystemDeLaiViewModel _vm;

        public ItvSystemByDeLai(string address, string port)
        {
            InitializeComponent();
            _vm = new ItvSystemDeLaiViewModel(address);
            // This is assigned after InitializeComponent, so the loaded markup binds to this view
            // model.
            this.DataContext = _vm;
        }
    }
}
