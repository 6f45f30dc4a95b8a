// 补写：首次提交缺少此窗口（BatchDownloadPic，MainGuest 的“下载图片”打开，无参构造）。
// 照单个客人的 ConfirmPassword 写出批量版：同样先校验密码、选保存目录，再按页取全部客人档案，
// 把有证件照的客人照片逐个存为 “姓名-证件号.jpg”。
using System.IO;
using System.Linq;
using System.Windows;
using Common.Event;
using MELREVIO.Client.Services.ServiceConnect;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.Models.Utils;
using Microsoft.Win32;
using Telerik.Windows.Controls;

namespace GuestInformation.ChildWindow
{
    /// <summary>
    /// 批量下载客人证件照
    /// </summary>
    public partial class BatchDownloadPic : RadWindow
    {
        /// <summary>
        /// Holds the path chosen in SetSavePath. UploadPicture uses it as a folder, not as a file
        /// name.
        /// </summary>
        private string filePath;

        public BatchDownloadPic()
        {
            InitializeComponent();
            Owner = (System.Windows.Controls.ContentControl)Application.Current.MainWindow;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // The button stays disabled for the whole run so a second click can't start another
            // download. Each early return re-enables it, and on success the window closes instead.
            btn.IsEnabled = false;
            // Leading and trailing spaces in the entered password are ignored before the
            // comparison.
            if (PwdBoxTb.Password.Trim() != "PASSWORD_PLACEHOLDER")
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "密码错误" });
                btn.IsEnabled = true;
                return;
            }
            // A false result means the dialog was cancelled, so nothing is fetched.
            if (!SetSavePath())
            {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "下载失败" });
                btn.IsEnabled = true;
                return;
            }
            // Pages are 1-based and hold 1000 rows. An empty TUGuest is passed as the filter. With
            // 2300 guests, pages 1 and 2 are full, page 3 returns 300 rows, and the loop stops.
            int pageIndex = 1;
            while (true)
            {
                var page = UserConnect.SearchUGuestPage(new TUGuest(), new PageUtil(1) { PageIndex = pageIndex, Pagesize = 1000 });
                foreach (TUGuest guest in page.List)
                {
                    // Files are named Name-CertNo. Guests without picture bytes are skipped inside
                    // UploadPicture.
                    UploadPicture(guest.Picture, guest.Name + "-" + guest.CertNo);
                }
                if (page.List.Count < 1000)
                {
                    break;
                }
                pageIndex++;
            }
            CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs { Message = "下载成功" });
            Close();
        }

        /// <summary>
        /// 选择保存目录（所选路径作为目录使用），取消时返回 false
        /// </summary>
        private bool SetSavePath()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dialog.RestoreDirectory = true;
            dialog.FileName = "CertPicture";
            dialog.FilterIndex = 2;
            if (dialog.ShowDialog() == true)
            {
                // The chosen name, "CertPicture" by default, later becomes a directory. The filter
                // settings only affect what the dialog lists.
                filePath = dialog.FileName;
                return true;
            }
            return false;
        }

        private void UploadPicture(byte[] array, string name)
        {
            if (array != null && array.Length > 0)
            {
                // The folder is created when the first picture is written. FileMode.Create
                // overwrites an existing file, so two guests with the same name and certificate
                // number leave only the last picture.
                if (!Directory.Exists(filePath))
                    Directory.CreateDirectory(filePath);
                using (FileStream stream = new FileStream(filePath + @"\" + name + ".jpg", FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
                {
                    stream.Write(array, 0, array.Count());
                }
            }
        }
    }
}
