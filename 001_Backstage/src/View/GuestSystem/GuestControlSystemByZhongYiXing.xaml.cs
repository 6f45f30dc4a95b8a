/*
 * Loads the control's XAML, then builds a view model from the address, port and localaddres
 * arguments and sets it as DataContext; the public _vm field exposes it.
 */
using System.Windows.Controls;
using Backstage.ViewModel;

namespace Backstage.View.GuestSystem
{
    public partial class GuestControlSystemByZhongYiXing : UserControl
    {
        public GuestControlSystemByZhongYiXingViewModel _vm;
        public GuestControlSystemByZhongYiXing(string address, string port,string localaddres)
        {
            InitializeComponent();
            _vm = new GuestControlSystemByZhongYiXingViewModel(address, port, localaddres);
            this.DataContext = _vm;
        }
    }
}
