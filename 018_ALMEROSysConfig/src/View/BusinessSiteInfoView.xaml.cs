/*
 * A modal window for adding or editing a business site, including a logo and a photo. The
 * constructor builds BusinessSiteInfoVM from the given model and edit flag and makes the window
 * owned by the application's main window. It also subscribes to string messages so that a "Close"
 * message shuts the window. The upload handlers read the chosen file and reject any file over
 * 52250 bytes. Otherwise they put the preview image on the view model and the raw bytes on
 * AddSite. The delete handlers clear those same fields.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.Dining;
using ALMERO.SysConfig.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using MahApps.Metro.Controls;
namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// BusinessSiteInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessSiteInfoView : MetroWindow
    {
        BusinessSiteInfoVM _vm = null;
        bool _isEdit = false;
        public BusinessSiteInfoView(BusinessSiteInfoModel businessSite, bool isEdit)
        {
            InitializeComponent();
            // With an owner set, the window stays above the main window.
            this.Owner = System.Windows.Application.Current.MainWindow;
            _isEdit = isEdit;
            _vm = new BusinessSiteInfoVM(businessSite, isEdit);
            this.DataContext = _vm;
            // Only edit mode changes the title, so add mode keeps the title set in XAML.
            if (isEdit)
            {
                this.Title = "修改营业点";
            }
            // This window is the recipient, so any string sent as "Close" through the default
            // Messenger closes it, and every other string is ignored.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "Close")
                    this.Close();
            });
        }

        private void UpSiteLogo_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            openFileDialog.Title = "打开图像文件";

            // ShowDialog returns bool?, and its Value is false when the user cancels, so nothing
            // changes in that case.
            if (openFileDialog.ShowDialog().Value)
            {
                //显示图片
                string tmp = openFileDialog.FileName;
                // For a path such as C:\pics\logo.png, the last backslash is at index 7, so
                // Substring(8, 8) gives "logo.png". With no backslash, the index is -1 and the
                // whole string is kept.
                int indexTmp = tmp.LastIndexOf("\\");
                string fileName = tmp.Substring(indexTmp + 1, tmp.Length - indexTmp - 1);
                BitmapImage bsUrl = new BitmapImage(new Uri(openFileDialog.FileName));

                bsUrl.CacheOption = BitmapCacheOption.OnLoad;
                var fileUrl = openFileDialog.FileName;//获取图片路径
                if (!string.IsNullOrWhiteSpace(fileUrl))
                {
                    // The whole file is read so that its byte count can be checked and the same
                    // bytes stored on the model.
                    byte[] files = File.ReadAllBytes(fileUrl);
                    // A 60000-byte file is rejected with a notice, while a file of exactly 52250
                    // bytes passes.
                    if (files.Length > 52250)
                    {
                        NotificationShow.ShowInformationBox("Logo大小建议为50kb以内！");
                        return;
                    }
                    // These fields are set only after the size check, so a rejected file leaves
                    // the previous logo in place.
                    _vm.LogoSource = bsUrl;
                    _vm.AddSite.LogByte = files;
                    _vm.AddSite.ImageName = fileName;
                }
            }
        }

        private void DeleteSiteLogo_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm.LogoSource = null;
            _vm.AddSite.LogByte = null;
            _vm.AddSite.ImageName = null;
            // Log is cleared too, along with the preview, the bytes and the name.
            _vm.AddSite.Log = null;
        }

        private void UpSitePhoto_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            openFileDialog.Title = "打开图像文件";

            if (openFileDialog.ShowDialog().Value)
            {
                //显示图片
                string tmp = openFileDialog.FileName;
                BitmapImage bsUrl = new BitmapImage(new Uri(openFileDialog.FileName));

                bsUrl.CacheOption = BitmapCacheOption.OnLoad;
                var fileUrl = openFileDialog.FileName;//获取图片路径
                if (!string.IsNullOrWhiteSpace(fileUrl))
                {
                    byte[] files = File.ReadAllBytes(fileUrl);
                    // The photo uses the same byte limit as the logo, but no file name is recorded
                    // for it.
                    if (files.Length > 52250)
                    {
                        NotificationShow.ShowInformationBox("Photo大小建议为50kb以内！");
                        return;
                    }
                    _vm.PhotoSource = bsUrl;
                    _vm.AddSite.PhotoByte = files;
                }
            }
        }

        private void DeleteSitePhoto_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _vm.PhotoSource = null;
            _vm.AddSite.PhotoByte = null;
        }
        /// <summary>
        /// Closes the window directly, without calling the view model.
        /// </summary>
        private void Cancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
