/*
 * Defines a window that only loads its markup content, with no data context or handlers set here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Model.UserModels;

namespace CheckIn.ChildWindow
{
    public partial class SelectGuestByPolice : RadWindow
    {
        public SelectGuestByPolice()
        {
            InitializeComponent();
        }
    }
}
