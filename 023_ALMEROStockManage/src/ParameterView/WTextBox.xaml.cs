/*
 * Text editor for one system parameter: it wraps the given parameter in a WTextBoxVm and sets it
 * as DataContext, after InitializeComponent, so the XAML bindings resolve against it.
 */
using ALMERO.StockManage.ParameterViewModel;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.ParameterView
{
    /// <summary>
    /// WTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class WTextBox : UserControl
    {
        private WTextBoxVm _vm;

        public WTextBox(StockSysParaModel stockSysParaModel)
        {
            InitializeComponent();
            _vm = new WTextBoxVm(stockSysParaModel);
            this.DataContext = _vm;
        }

    }
}
