/*
 * Dialog window that lists report column settings through a ReportColumnVm built from the given
 * CommReport and this window. IsSuccess becomes true only when SaveFunc reports success, and the
 * window then closes, so the opener can read IsSuccess afterwards. Closing through the other
 * button leaves it false.
 */
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.Common.Report
{
    /// <summary>
    /// ReportColumnView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportColumnView : Window
    {
        /// <summary>
        /// 是否成功保存
        /// </summary>
        public bool IsSuccess = false;

        public ReportColumnView(CommReport crp)
        {
            InitializeComponent();
            // The view model is held in a dependency property and also set as DataContext, so XAML
            // bindings resolve against it.
            ViewModel = new ReportColumnVm(crp, this);
            DataContext = ViewModel;
        }

        #region VieModel
        /// <summary>
        /// 依赖属性支持WPF绑定（ViewModel）
        /// </summary>
        internal static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ReportColumnVm), typeof(ReportColumnView), new PropertyMetadata(null));

        /// <summary>
        /// 获取或设置ViewModel
        /// </summary>
        internal ReportColumnVm ViewModel
        {
            get
            {
                return (ReportColumnVm)GetValue(ViewModelProperty);
            }
            set
            {
                SetValue(ViewModelProperty, value);
            }
        }
        #endregion


        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.SaveFunc())
            {
                IsSuccess = true;
                Close();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
