/*
 * Hosts the parking-system settings form: the IP passed in goes to a new
 * ParkSystemByDralaVanViewModel, which becomes the DataContext so the XAML bindings read and write
 * it.
 */
using System.Windows;
using System.Windows.Controls;
using Backstage.ViewModel;
using Common.Event;
using Common;
namespace Backstage.View
{
    /// <summary>
    /// ParkSetingByDralaVan.xaml 的交互逻辑
    /// </summary>
    public partial class ParkSetingByDralaVan : UserControl
    {
        public ParkSystemByDralaVanViewModel _vm;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ip"></param>
        public ParkSetingByDralaVan(string ip)
        {
            InitializeComponent();
            this._vm = new ParkSystemByDralaVanViewModel(ip);
            this.DataContext = this._vm;
        }
    }
}
