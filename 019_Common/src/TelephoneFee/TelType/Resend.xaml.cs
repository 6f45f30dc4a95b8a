/*
 * Builds the view model from the file path and serial number and makes it the DataContext, so XAML
 * bindings read from it. The folder button fills the path text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// Resend.xaml 的交互逻辑
    /// </summary>
    public partial class Resend : UserControl
    {
        public ResendVM _xzcvm;

        public Resend(string filePath,string serialNumber)
        {
            InitializeComponent();
            _xzcvm = new ResendVM(filePath,serialNumber);
            this.DataContext = _xzcvm;
        }
        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // The chosen folder is written only on OK; cancelling leaves the existing text in
            // place.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
