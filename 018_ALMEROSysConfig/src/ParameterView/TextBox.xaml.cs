/*
 * Text parameter editor: the constructor wraps the SysParaModel in a TextBoxVm, which may swap a
 * stored table code for its table number, and binds it as the data context.
 */
using System.Windows;
using System.Windows.Controls;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterViewModel;
using GalaSoft.MvvmLight.Messaging;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// TextBox.xaml 的交互逻辑
    /// </summary>
    public partial class TextBox : UserControl
    {
        private TextBoxVm _vm;

        public TextBox(SysParaModel sysPara)
        {
            InitializeComponent();
            _vm = new TextBoxVm(sysPara);
            this.DataContext = _vm;
        }
    }
}
