/*
 * Code-behind that loads the XAML and makes a new WarehouseMaintenanceViewModel the DataContext,
 * so warehouse editing is driven by bindings.
 */
using DepotManagement.ViewModels;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace DepotManagement.View
{
    /// <summary>
    /// WarehouseMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class WarehouseMaintenance : UserControl
    {
        public WarehouseMaintenance()
        {
            InitializeComponent();
            this.DataContext = new WarehouseMaintenanceViewModel();
        }
    }
}
