/*
 * Code-based drop-down parameter editor: the constructor hands the SysParaModel to ComboxByCodeVm,
 * which loads code and name pairs for the list, and binds that view model as the data context.
 */
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterViewModel;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// ComboxByCode.xaml 的交互逻辑
    /// </summary>
    public partial class ComboxByCode : UserControl
    {
        private ComboxByCodeVm _vm;

        public ComboxByCode(SysParaModel sysPara)
        {
            InitializeComponent();
            _vm = new ComboxByCodeVm(sysPara);
            this.DataContext = _vm;
        }
    }
}
