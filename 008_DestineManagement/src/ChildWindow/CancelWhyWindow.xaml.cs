/*
 * Modal dialog that collects a cancellation reason. OK copies the text box into TxtWhy and sets
 * DialogResult to true; Close sets it to false. Callers should read TxtWhy only after ShowDialog
 * returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace DestineManagement.ChildWindow
{
    /// <summary>
    /// 取消订单原因输入界面
    /// </summary>
    public partial class CancelWhyWindow : RadWindow
    {
        public CancelWhyWindow()
        {
            InitializeComponent();
            Owner = Application.Current.MainWindow;
        }

        /// <summary>
        /// Stays null unless OK was pressed.
        /// </summary>
        public string TxtWhy { get; private set; }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            TxtWhy = txt.Text;
            DialogResult = true;
            this.Close();
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }
    }
}
