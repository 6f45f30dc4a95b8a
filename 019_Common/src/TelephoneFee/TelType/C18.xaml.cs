/*
 * Builds the view model from the file path and serial number and makes it the DataContext, so the
 * XAML bindings read from it. The folder button fills the path text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// C18.xaml 的交互逻辑
    /// </summary>
    public partial class C18 : UserControl
    {
        public C18VM _xzcvm;
        public C18(string filePath,string serialNumber)
        {
            InitializeComponent();
            _xzcvm = new C18VM(filePath,serialNumber);
            this.DataContext = _xzcvm;
        }

        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // Only an OK result writes the chosen folder; cancel leaves the text unchanged.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
