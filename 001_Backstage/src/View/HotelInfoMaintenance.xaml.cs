/*
 * Backs the hotel information screen, which has two images, the hotel logo and the barcode logo,
 * each held as a byte array on HotelInfoMaintenanceVM. On load, any stored bytes are decoded into
 * the preview Image controls. An upload reads the chosen file, shows it and stores its bytes on
 * the view model, and a delete clears both the preview and the bytes. The phone field's text input
 * is filtered to digits and plus signs.
 */
using Backstage.ViewModel;
using Common.Event;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Win32;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Common;

namespace Backstage.View
{
    /// <summary>
    /// HotelInfoMaintenance.xaml 的交互逻辑
    /// </summary>
    public partial class HotelInfoMaintenance : UserControl
    {
        private HotelInfoMaintenanceVM _vm;

        public HotelInfoMaintenance()
        {
            InitializeComponent();
            if (_vm == null)
            {
                _vm = new HotelInfoMaintenanceVM();
            }
            this.DataContext = _vm;

            // A null array means no image is stored, and the preview is left empty.
            if (_vm.HotelLogo != null)
            {
                ShowHotelIMG(_vm.HotelLogo);
            }
            if (_vm.BarCodeLogo != null)
            {
                ShowBarCodeIMG(_vm.BarCodeLogo);
            }
        }

        /// <summary>
        /// 文本框校验
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThHotelTel_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The class matches any character other than a digit or '+', so Handled becomes true
            // and blocks that input: typing 5 or + goes through, while typing a or - is dropped.
            Regex regex = new Regex("[^0-90+]+"); //正则表达式，只允许输入数字和+
            //确定按下键盘时新字符是否显示
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// 上传酒店Logo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UphotelLogo_Click(object sender, RoutedEventArgs e)
        {
            if (_vm == null)
            {
                _vm = this.DataContext as HotelInfoMaintenanceVM;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            // ShowDialog returns true only when the user confirms a file; on Cancel it returns
            // false and nothing changes.
            if (ofd.ShowDialog().Value == true)
            {
                string uri = ofd.FileName;
                // The preview is loaded from the file path, while the view model gets its own
                // array of the raw file bytes, read next.
                BitmapImage image = new BitmapImage(new Uri(uri));
                hotelLogo.Source = image;

                if (!string.IsNullOrWhiteSpace(uri))
                {
                    byte[] bt = File.ReadAllBytes(uri);
                    _vm.HotelLogo = bt;
                }
            }
        }

        /// <summary>
        /// 删除已上传酒店Logo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteHotelLogo_Click(object sender, RoutedEventArgs e)
        {
            hotelLogo.Source = null;
            // Clearing the bytes as well as the preview keeps the two in step; null is also the
            // value the constructor treats as no image.
            _vm.HotelLogo = null;
        }

        /// <summary>
        /// 将二进制图片显示出来
        /// </summary>
        /// <param name="img"></param>
        private void ShowHotelIMG(byte[] img)
        {
            // The stream is left open because a BitmapImage with the default cache option may
            // still read from it after EndInit.
            MemoryStream ms = new MemoryStream(img);
            ms.Seek(0, SeekOrigin.Begin);

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.StreamSource = ms;
            bitmap.EndInit();
            hotelLogo.Source = bitmap;

        }


        /// <summary>
        /// 上传条码logo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpBarCodeLogo_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors UphotelLogo_Click but writes to the BarCodeLogo image and property.
            if (_vm == null)
            {
                _vm = this.DataContext as HotelInfoMaintenanceVM;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            if (ofd.ShowDialog().Value == true)
            {
                string uri = ofd.FileName;
                BitmapImage image = new BitmapImage(new Uri(uri));
                BarCodeLogo.Source = image;

                if (!string.IsNullOrWhiteSpace(uri))
                {
                    byte[] bt = File.ReadAllBytes(uri);
                    _vm.BarCodeLogo = bt;
                }
            }
        }

        /// <summary>
        /// 删除已上传条码logo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteBarCodeLogo_Click(object sender, RoutedEventArgs e)
        {
            BarCodeLogo.Source = null;
            _vm.BarCodeLogo = null;
        }

        /// <summary>
        /// 将二进制图片显示出来
        /// </summary>
        /// <param name="img"></param>
        private void ShowBarCodeIMG(byte[] img)
        {
            // Same decoding as ShowHotelIMG, but targeting the barcode preview.
            MemoryStream ms = new MemoryStream(img);
            ms.Seek(0, SeekOrigin.Begin);

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.StreamSource = ms;
            bitmap.EndInit();
            BarCodeLogo.Source = bitmap;

        }
    }
}
