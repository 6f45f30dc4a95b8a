/*
 * Puts a download of a guest's certificate picture behind a password. When the password matches,
 * it asks the user for a save location and writes the guest's picture bytes as a JPEG named from
 * the guest's name and certificate number. SetSavePath stores the chosen path in fields that
 * UploadPicture then reads, so it has to run first. While a click is handled the button is
 * disabled, and every outcome except success re-enables it; on success the window closes.
 */
using System.IO;
using System.Windows;
using Common.Event;
using MELREVIO.Server.Models.User;
using Microsoft.Win32;
using Telerik.Windows.Controls;
using System.Linq;

namespace GuestInformation.ChildWindow
{
    public partial class ConfirmPassword : RadWindow
    {
        private string filePath;
        private string fileName;
        TUGuest Guest = new TUGuest();
        public ConfirmPassword(TUGuest guest)
        {
            InitializeComponent();
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
            Guest = guest;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            btn.IsEnabled = false;
            // The entry is trimmed before the comparison, so leading or trailing spaces are
            // ignored; a mismatch shows an error and leaves the window open.
            if(PwdBoxTb.Password.Trim() != "PASSWORD_PLACEHOLDER")
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "密码错误" });
                btn.IsEnabled = true;
                return;
            }
            // Because && short-circuits, the save dialog opens only when a picture exists; a
            // missing picture and a cancelled dialog both end in the failure message.
            if (Guest.Picture != null && SetSavePath())
            {
                // For a guest named A with certificate number 123 this gives A-123, written as
                // A-123.jpg.
                string filename = Guest.Name + "-" + Guest.CertNo;
                UploadPicture(Guest.Picture, filename);
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "下载成功" });
                Close();
            }
            else
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "下载失败"});
                btn.IsEnabled = true;
            }
            btn.IsEnabled = true;
        }

        public bool SetSavePath()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dialog.RestoreDirectory = true;
            dialog.FileName = "CertPicture";
            dialog.FilterIndex = 2;
            if (dialog.ShowDialog() == true)
            {
                filePath = dialog.FileName;
                fileName = dialog.SafeFileName;
                return true;
            }

            return false;
        }

        private void UploadPicture(byte[] array, string name)
        {
            if (array != null)
            {
                string path = filePath;
                // The path chosen in the dialog is used as a folder: it is created if absent and
                // the JPEG is written inside it.
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                string file = name + ".jpg";
                // FileMode.Create replaces any existing file of the same name.
                FileStream stream = new FileStream(path + @"\" + file, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                stream.Write(array, 0, array.Count());
                stream.Close();
            }
        }
    }
}
