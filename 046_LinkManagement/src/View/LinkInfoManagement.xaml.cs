/*
 * Code-behind for the link information management view, which loads its XAML and binds a new
 * LinkInfoManagementVM as DataContext.
 */
using System.Windows;
using System.Windows.Controls;



using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;

using LinkManagement.ViewModel;
using Microsoft.Win32;
using Common.CommonViewModel;

namespace LinkManagement.View
{
    /// <summary>
    /// LinkInfoManagement.xaml 的交互逻辑
    /// </summary>
    public partial class LinkInfoManagement : UserControl
    {
        public LinkInfoManagement()
        {
            InitializeComponent();
            this.DataContext = new LinkInfoManagementVM();
            
        
           
        }
    }
}
