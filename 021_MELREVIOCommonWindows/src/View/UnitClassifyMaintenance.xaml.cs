/*
 * Code-behind for a maintenance window that creates its own view model, exposes it through an
 * internal dependency property and also sets it as DataContext.
 */
using MELREVIO.CommonWindows.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.CommonWindows.View
{
    /// <summary>
    /// UnitClassifyMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class UnitClassifyMaintenance
    {
        /// <summary>
        /// Registered with a null default, so the property has a value only once the constructor
        /// has run.
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(UnitClassifyMaintenanceVm), typeof(UnitClassifyMaintenance), new PropertyMetadata(null));

        internal UnitClassifyMaintenanceVm ViewModel
        {
            get
            {
                return (UnitClassifyMaintenanceVm)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }

        public UnitClassifyMaintenance()
        {
            InitializeComponent();
            ViewModel = new UnitClassifyMaintenanceVm();
            // ViewModel 属性不公开，XAML 经 DataContext 绑定视图模型
            DataContext = ViewModel;
        }
    }
}
