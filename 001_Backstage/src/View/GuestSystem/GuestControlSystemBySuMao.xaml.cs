/*
 * Loads its markup and forwards address, port and database strings to a new view model, then sets
 * that view model as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemBySuMao : UserControl
    {
        public GuestControlSystemBySuMaoViewModel _vm;
          
        public GuestControlSystemBySuMao(string address,string port,string database)
        {
             InitializeComponent();
             _vm = new GuestControlSystemBySuMaoViewModel(address, port, database);
             // This runs after the markup has loaded, so the bindings declared there resolve
             // against this view model.
             this.DataContext = _vm;
        }
    }
}
