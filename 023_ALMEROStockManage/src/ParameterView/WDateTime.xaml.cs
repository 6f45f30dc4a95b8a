/*
 * Hour-and-minute editor for one system parameter: it wraps the given parameter in a WDateTimeVm
 * and sets it as DataContext, after InitializeComponent, so the XAML bindings resolve against it.
 */
using ALMERO.StockManage.ParameterViewModel;
using StockModels.ModelSet;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.StockManage.ParameterView
{
    /// <summary>
    /// WDateTime.xaml 的交互逻辑
    /// </summary>
    public partial class WDateTime : UserControl
    {
        private WDateTimeVm _vm;

        public WDateTime(StockSysParaModel stockSysParaModel)
        {
            InitializeComponent();
            _vm = new WDateTimeVm(stockSysParaModel);
            this.DataContext = _vm;
        }
    }
}
