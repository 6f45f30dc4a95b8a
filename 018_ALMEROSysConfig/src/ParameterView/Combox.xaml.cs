/*
 * Drop-down parameter editor: the constructor builds a ComBoxVm over the given SysParaModel, whose
 * comma-separated SecondValue supplies the choices, and binds it as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SysConfig.ParameterViewModel;
using ALMERO.SvcModel.Dining;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// Combox.xaml 的交互逻辑
    /// </summary>
    public partial class Combox : UserControl
    {
        private ComBoxVm _vm;
        public Combox(SysParaModel sysPara)
        {
            InitializeComponent();
            _vm = new ComBoxVm(sysPara);
            this.DataContext = _vm;
        }
    }
}
