/*
 * Window for viewing or replacing a photo held as bytes in PhotoByte. The constructor seeds
 * PhotoByte with the old bytes, fills the name label, and shows the existing image. In view-only
 * mode it also hides the add and save buttons. Adding loads an image file of at most 1 MB, shows
 * it and replaces PhotoByte. Save sets DialogResult to true and closes, and ShowImg turns a byte
 * array into a fully loaded BitmapImage.
 */
using Common.Event;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.IO;

namespace Common.CommonView
{
    /// <summary>
    /// SignatureModeWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SignatureModeWindow
    {
        /// <summary>
        /// 调用后获取的数据
        /// </summary>
        public byte[] PhotoByte { get; private set; }

        /// <param name="isEdit">是不是在编辑状态</param>
        /// <param name="OldBytes">旧的数据</param>
        public SignatureModeWindow(bool isEdit = true, byte[] OldBytes = null, string UnitName="")
        {
            InitializeComponent();
            PhotoByte = OldBytes;
            _name.Content = UnitName;
            Init();
            if(!isEdit)
            {
                _addBtn.Visibility = Visibility.Hidden;
                _saveBtn.Visibility = Visibility.Hidden;
            }
        }

        private void Init()
        {
            // Without old bytes the image stays empty. This check keeps ShowImg from being called
            // with null, which MemoryStream rejects.
            if (PhotoByte == null)
            {
                return;
            }
            _Photo.Source = ShowImg(PhotoByte);
        }

        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            ofd.Title = "打开图像文件";
            var res = ofd.ShowDialog();
            if (res != null && (bool)res)
            {
                var path = ofd.FileName;
                var bi = new System.Windows.Media.Imaging.BitmapImage(new Uri(path));
                bi.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                if (!string.IsNullOrWhiteSpace(path))
                {
                    var data = System.IO.File.ReadAllBytes(path);
                    // The limit is 1,048,576 bytes. A file of exactly that size is accepted, while
                    // one byte more shows the warning and keeps the previous image and bytes.
                    if (data.Length > 1024*1024*1)
                    {
                        CustomShowMessage.ShowMessage(null,new EventHandlerArgs(){Message = "图片大小建议为1mb以内！" });
                        return;
                    }
                    _Photo.Source = bi;
                    // PhotoByte changes as soon as a file is accepted, even if the window is later
                    // closed without Save, so DialogResult is what marks a confirmed change.
                    PhotoByte = data;
                }               
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 展示图片
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        public static System.Windows.Media.Imaging.BitmapImage ShowImg(byte[] img)
        {
            MemoryStream ms = new System.IO.MemoryStream(img);
            ms.Seek(0, SeekOrigin.Begin);
            BitmapImage bimg = new BitmapImage();
            // OnLoad makes EndInit read the whole stream, so the image stays usable without the
            // MemoryStream afterwards.
            bimg.CacheOption = BitmapCacheOption.OnLoad;
            bimg.BeginInit();
            bimg.StreamSource = ms;
            bimg.EndInit();
            return bimg;
        }

    }
}
