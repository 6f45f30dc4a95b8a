/*
 * Combo-box editor for one system parameter: it wraps the given parameter in a WComBoxVm and sets
 * that as DataContext, after InitializeComponent, so the XAML bindings resolve against it.
 */
using ALMERO.Common;
using ALMERO.StockManage.ParameterViewModel;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.ParameterView
{
    /// <summary>
    /// WCombox.xaml 的交互逻辑
    /// </summary>
    public partial class WCombox : UserControl
    {
        private WComBoxVm _vm;

        public WCombox(StockSysParaModel stockSysParaModel)
        {
            InitializeComponent();
            _vm = new WComBoxVm(stockSysParaModel);
            this.DataContext = _vm;
        }
    }
}
