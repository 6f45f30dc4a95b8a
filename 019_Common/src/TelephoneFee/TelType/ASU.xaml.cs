/*
 * Builds the view model from the file path and number and sets it as DataContext, so the XAML
 * bindings read from it. The folder button fills the path text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// ASU.xaml 的交互逻辑
    /// </summary>
    public partial class ASU : UserControl
    {
        public ASUVM _vm;
        public ASU(string filePath, string number)
        {
            InitializeComponent();
            _vm = new ASUVM(filePath, number);
            this.DataContext = _vm;
        }
        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // Only an OK result writes the chosen folder; cancel keeps the old text.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
