/*
 * Builds the view model from the number alone and makes it the DataContext for the XAML bindings.
 * The folder button still fills the path text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Common.TelephoneFee.ViewModel;

namespace Common.TelephoneFee.TelType
{
    /// <summary>
    /// GuoWei.xaml 的交互逻辑
    /// </summary>
    public partial class GuoWei : UserControl
    {
        public GuoWeiVM _vm;
        public GuoWei(string number)
        {
            InitializeComponent();
            _vm = new GuoWeiVM(number);
            this.DataContext = _vm;
        }
        /// <summary>
        /// 文件目录
        /// </summary>
        private void btn_select_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
            // The selected path is written only when the dialog closes with OK; cancel keeps the
            // box as it was.
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tb_filepath.Text = fbd.SelectedPath;
            }
        }
    }
}
