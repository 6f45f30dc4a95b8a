/*
 * Check-box-plus-text editor for one system parameter: it builds a WCheckBoxAndTextBoxVm from the
 * given parameter and sets it as DataContext, after InitializeComponent, so the XAML bindings
 * resolve against that view model.
 */
using ALMERO.StockManage.ParameterViewModel;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.ParameterView
{
    /// <summary>
    /// WCheckBoxAndTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class WCheckBoxAndTextBox : UserControl
    {
        private WCheckBoxAndTextBoxVm _vm;

        public WCheckBoxAndTextBox(StockSysParaModel stockSysParaModel)
        {
            InitializeComponent();
            _vm = new WCheckBoxAndTextBoxVm(stockSysParaModel);
            this.DataContext = _vm;
        }
    }
}
