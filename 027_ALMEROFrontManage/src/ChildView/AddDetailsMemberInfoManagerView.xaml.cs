/*
 * Window shell that only loads its XAML layout; it sets no data context and handles no events.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.FrontManage.ChildView
{
    public partial class AddDetailsMemberInfoManagerView : MetroWindow
    {
        public AddDetailsMemberInfoManagerView()
        {
            this.InitializeComponent();
          
        }
    }
}
