/*
 * Check-box editor for one system parameter: it wraps the given parameter in a WCheckBoxVM and
 * makes that the DataContext, after InitializeComponent, so the XAML bindings resolve against it.
 */
using ALMERO.StockManage.ParameterViewModel;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.ParameterView
{
    /// <summary>
    /// WCheckBox.xaml 的交互逻辑
    /// </summary>
    public partial class WCheckBox : UserControl
    {
        private WCheckBoxVM _vm;

        public WCheckBox(StockSysParaModel stockSysParaModel)
        {
            InitializeComponent();
            _vm = new WCheckBoxVM(stockSysParaModel);
            this.DataContext = _vm;
        }
    }
}
