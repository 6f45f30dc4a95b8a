/*
 * Color parameter editor control: its constructor wraps the given SysParaModel in a ColorVm and
 * makes it the data context, so bindings edit that model object.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// Color.xaml 的交互逻辑
    /// </summary>
    public partial class Color : UserControl
    {
        private ColorVm _vm;

        public Color(SysParaModel sysPara)
        {
            InitializeComponent();
            _vm = new ColorVm(sysPara);
            this.DataContext = _vm;
        }
    }
}
