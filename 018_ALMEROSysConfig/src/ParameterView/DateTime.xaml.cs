/*
 * Hour-and-minute parameter editor: the constructor builds a DateTimeVm from the SysParaModel,
 * which needs a colon in FirstValue, and sets it as the data context.
 */
using System;
using ALMERO.SysConfig.ParameterViewModel;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// DateTime.xaml 的交互逻辑
    /// </summary>
    public partial class DateTime : UserControl
    {
        private DateTimeVm _vm;

        public DateTime(SysParaModel sysPara)
        {
            InitializeComponent();
            _vm = new DateTimeVm(sysPara);
            this.DataContext = _vm;
        }
    }
}
