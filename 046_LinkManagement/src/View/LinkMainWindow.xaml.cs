/*
 * A Telerik RadWindow whose constructor takes a THLink and loads the window's XAML.
 */
using System.Windows.Controls;
using MELREVIO.Server.Models.Hotel;
using LinkManagement.ViewModel;
using Telerik.Windows.Controls;

namespace LinkManagement.View
{
    public partial class LinkMainWindow : global::Telerik.Windows.Controls.RadWindow
    {
        public LinkMainWindow(THLink link)
        {
            InitializeComponent();

          
        }
    }

}
