/*
 * Builds the view model from the file path and sets it as DataContext, so the XAML bindings work
 * against it. A button lets the user pick a folder for the path box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// ShenOuConfig.xaml 的交互逻辑
    /// </summary>
    public partial class ShenOuConfig : UserControl
    {
        public ShenOuConfigVM _xzcvm;
        public ShenOuConfig(string filePath)
        {
            InitializeComponent();
            _xzcvm = new ShenOuConfigVM(filePath);
            this.DataContext = _xzcvm;
        }
        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // Only an OK result writes the selected path; cancel keeps the current text.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
