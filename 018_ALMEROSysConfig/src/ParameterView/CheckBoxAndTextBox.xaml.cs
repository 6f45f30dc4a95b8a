// 补写：首次提交缺少参数控件 CheckBoxAndTextBox（.xaml 与 .xaml.cs），按调用方（ViewModel/GlobalSettingVM.ConvertTemplate：new ParameterView.CheckBoxAndTextBox(item)）
// 与同目录各参数控件的写法写出：以参数建 CheckBoxAndTextBoxVm 作 DataContext。原控件的外观无从得知。
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ParameterViewModel;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ParameterView
{
    /// <summary>
    /// CheckBoxAndTextBox.xaml 的交互逻辑
    /// </summary>
    public partial class CheckBoxAndTextBox : UserControl
    {
        /// <summary>
        /// Holding the view model in a field ties its lifetime to the control.
        /// </summary>
        private CheckBoxAndTextBoxVm _vm;

        public CheckBoxAndTextBox(SysParaModel sysPara)
        {
            InitializeComponent();
            // The view model wraps the parameter passed in, and InitializeComponent runs first so
            // the XAML elements exist before their bindings resolve against this DataContext.
            _vm = new CheckBoxAndTextBoxVm(sysPara);
            this.DataContext = _vm;
        }
    }
}
