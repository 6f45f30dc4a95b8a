/*
 * Combo-box-plus-text editor for one system parameter: it builds a WComboBoxAndTextBoxVm from the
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
    /// WComboBoxAndTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class WComboBoxAndTextBox : UserControl
    {
        private WComboBoxAndTextBoxVm _vm;

        public WComboBoxAndTextBox(StockSysParaModel stockSysParaModel)
        {
            InitializeComponent();
            _vm = new WComboBoxAndTextBoxVm(stockSysParaModel);
            this.DataContext = _vm;
        }
    }
}
