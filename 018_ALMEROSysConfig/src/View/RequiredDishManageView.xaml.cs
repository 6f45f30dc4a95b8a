/*
 * Shows the required-dish screen; the constructor only creates a RequiredDishManageVM and sets it
 * as DataContext.
 */
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// RequiredDishManageView.xaml 的交互逻辑
    /// </summary>
    public partial class RequiredDishManageView : UserControl
    {
        ALMERO.SysConfig.ViewModel.RequiredDishManageVM _vm = null;
        public RequiredDishManageView()
        {
            InitializeComponent();
            _vm = new SysConfig.ViewModel.RequiredDishManageVM();
            this.DataContext = _vm;
        }
    }
}
