/*
 * Shows an exception's details in a window whose text the user can copy to the clipboard or
 * dismiss.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.Controls.NotificationShowMessage
{
    public partial class ErrorWnd : MahApps.Metro.Controls.MetroWindow
    {
        public ErrorWnd(Exception ex)
        {
            InitializeComponent();

            string str = "";
            if (ex.InnerException != null)
            {
                str = ex.InnerException.Message;
            }
            // The parts are joined without separators, so a message "A" with inner message "B"
            // shows "AB" followed directly by the stack trace.
            this.txt.Text = ex.Message + str + ex.StackTrace;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            if (this.txt.Text != "")
            { 
                Clipboard.SetDataObject(this.txt.Text);

                NotificationShow.ShowSuccessBox("复制成功！");
            }
        }
    }
}
