/*
 * WPF user control whose view model, built from five connection settings, becomes the binding
 * source for its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;

namespace MELREVIO.Client.Main.ChildWindow.GuestSystem
{
    /// <summary>
    /// GuestControlSystemByLidu.xaml 的交互逻辑
    /// </summary>
    public partial class GuestControlSystemByLidu : UserControl
    {
        public GuestControlSystemByLiduViewMode _vm;

        public GuestControlSystemByLidu(string ip, string database, string userid, string password,string port)
        {
            InitializeComponent();
            // All five strings are passed on unchanged and in the same order.
            _vm = new GuestControlSystemByLiduViewMode(ip, database,userid,password,port);
            this.DataContext = _vm;
        }
    }
}
