/*
 * Builds the view model from the file path and sets it as DataContext, so the XAML bindings read
 * from it. A button lets the user browse for a folder.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// Motorola.xaml 的交互逻辑
    /// </summary>
    public partial class Motorola : UserControl
    {
        public MotorolaVM _vm;

        public Motorola(string filePath)
        {
            InitializeComponent();
            _vm = new MotorolaVM(filePath);
            this.DataContext = _vm;
        }

        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // Only OK writes the chosen folder into the path box; cancel changes nothing.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
