/*
 * Loads its markup, creates an IpadSystemByLannoTroViewMode from an address and a port, and sets
 * it as the data context for the bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.IpadSystem
{
    public partial class IpadSystemByLannoTro : UserControl
    {
        public IpadSystemByLannoTroViewMode _vm;

        public IpadSystemByLannoTro(string address, string port)
        {
            InitializeComponent();
            _vm = new IpadSystemByLannoTroViewMode(address, port);
            // Bindings in the markup resolve against this view model.
            this.DataContext = _vm;
        }
    }
}
