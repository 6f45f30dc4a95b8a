/*
 * Loads the control's XAML, then builds a view model from the single url argument and sets it as
 * DataContext for the bindings.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByZhongKeJinMa : UserControl
    {
        public GuestControlSystemByZhongKeJinMaViewModel _vm;
        public GuestControlSystemByZhongKeJinMa(string url)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByZhongKeJinMaViewModel(url);
            this.DataContext = _vm;
        }
    }
}
