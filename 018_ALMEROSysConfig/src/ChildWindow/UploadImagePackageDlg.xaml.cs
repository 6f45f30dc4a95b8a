/*
 * A MahApps Metro dialog window that builds its own UploadImagePackModel and makes it the binding
 * source for its XAML.
 */
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace ALMERO.SysConfig.ChildWindow
{
    /// <summary>
    /// UploadImagePackageDlg.xaml 的交互逻辑
    /// </summary>
    public partial class UploadImagePackageDlg : MetroWindow
    {
        /// <summary>
        /// The change callback copies each new ViewModel value into DataContext, so the XAML
        /// bindings follow this property; setting it to null clears DataContext as well.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(ALMERO.SysConfig.ViewModel.UploadImagePackModel), typeof(UploadImagePackageDlg),
            new PropertyMetadata(null, (d, e) =>
            {
                ((UploadImagePackageDlg)d).DataContext = e.NewValue;
            }));
        public ALMERO.SysConfig.ViewModel.UploadImagePackModel ViewModel
        {
            get { return (ALMERO.SysConfig.ViewModel.UploadImagePackModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public UploadImagePackageDlg()
        {
            InitializeComponent();
            // Runs after InitializeComponent; assigning through the property fires the change
            // callback, which sets DataContext. The model is handed this window.
            ViewModel = new ALMERO.SysConfig.ViewModel.UploadImagePackModel(this);
        }
    }
}
