/*
 * Editor for a time parameter with two modes: the constructor wraps the SysParaModel in a
 * ShiftBusinessRptVM, which picks fixed-time or daily mode from the stored value, and binds it.
 */
using ALMERO.SysConfig.ParameterViewModel;
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// ShiftBusinessRpt.xaml 的交互逻辑
    /// </summary>
    public partial class ShiftBusinessRpt : UserControl
    {
        private ShiftBusinessRptVM _vm;

        public ShiftBusinessRpt(SysParaModel sysPara)
        {
            InitializeComponent();
            _vm = new ShiftBusinessRptVM(sysPara);
            this.DataContext = _vm;
        }
    }
}
