/*
 * Builds the view model from the file path and sets it as DataContext for the XAML bindings. The
 * folder button puts a chosen directory into the path box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// ZiBo.xaml 的交互逻辑
    /// </summary>
    public partial class ZiBo : UserControl
    {
        public ZiBoVM _vm;

        public ZiBo(string filePath)
        {
            InitializeComponent();
            _vm = new ZiBoVM(filePath);
            this.DataContext = _vm;
        }
        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // Only OK writes the selected path; cancel leaves the text unchanged.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
