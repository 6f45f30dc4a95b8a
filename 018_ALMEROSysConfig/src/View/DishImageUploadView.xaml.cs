/*
 * Code-behind for the dish image page: it builds a DishImageUploadVM as DataContext, and the site
 * selector, query button and pager each call its Refresh. The upload button reads the chosen image
 * file, rejects oversized files, and passes a DishModel for the selected dish to
 * UploadDishImageMethed. Hovering a thumbnail enlarges it, and leaving restores it. The dish used
 * for the upload comes from the view model's SeletDishItem, so a row must be selected there before
 * uploading.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ALMERO.SvcModel.User;
using ALMERO.SvcModel.Food;
using System.IO;
using ALMERO.Common;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.CustomControls;

namespace ALMERO.SysConfig.View
{
    /// <summary>
    /// DishImageUploadView.xaml 的交互逻辑
    /// </summary>
    public partial class DishImageUploadView : UserControl
    {

        #region 私有属性
        private DishImageUploadVM _vm;
        #endregion

        /// <summary>
        /// 商品图片界面
        /// </summary>
        public DishImageUploadView()
        {
            InitializeComponent();
            _vm = new DishImageUploadVM();
            this.DataContext = _vm;
        }

        //下拉框点击事件
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // WPF leaves RemovedItems empty when a combo box gets its first selection with nothing
            // selected before, so the view model is only updated and reloaded when the user
            // switches from an existing site to another.
            if (e.RemovedItems.Count > 0)
            {
                // The site must be stored on the view model before Refresh, because Refresh
                // reloads from Constants.PageIndex using that stored site.
                _vm.SelectBusinessSiteInfo = selectBusiness.SelectedItem as YUSubjectionBusiness;
                _vm.Refresh(Constants.PageIndex);
            }
        }

        //查询事件按钮
        private void ShelveClick(object sender, RoutedEventArgs e)
        {
            _vm.Refresh(Constants.PageIndex);
        }

        //图片上传点击事件
        private void UploadImage_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();//定义一个文件对话框实例
            dialog.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";//设置筛选文件类型
            dialog.Title = "打开图像文件";
            // The upload only continues when the dialog returns true, that is when the user
            // confirmed a file.
            if ((bool)dialog.ShowDialog())
            {
                string fileName = dialog.FileName;
                // The file name is taken as everything after the last backslash, e.g.
                // "C:\img\a.png" gives index 6 and Substring(7, 5), which is "a.png".
                int index = fileName.LastIndexOf("\\");
                string imageName = fileName.Substring(index + 1, fileName.Length - index - 1);
                Uri uri = new Uri(fileName);
                BitmapImage bitmap = new BitmapImage(uri);//实例化一个Bitmap类
                bitmap.CacheOption = BitmapCacheOption.OnLoad;//加载时立即缓存整个图像
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    byte[] ImageBytes = File.ReadAllBytes(fileName);
                    // Files larger than 52250 bytes stop here with an information message and
                    // nothing is sent.
                    if (ImageBytes.Length > 52250)
                    {
                        NotificationShow.ShowInformationBox("Logo大小建议为50kb以内！");
                        return;
                    }
                    // Only the dish Id, image bytes, image name and current hotel code carry
                    // values. Every other listed field is set to null explicitly, so the upload
                    // model holds nothing but the image data for that dish.
                    DishModel model = new DishModel
                    {
                        Id = _vm.SeletDishItem.Id,
                        DishPhotoByte = ImageBytes,
                        DishImageName = imageName,
                        HotelCode = User.GetUser().HotelCode,
                        Price = null,
                        SerialNo = null,
                        Costprice = null,
                        IsDiscount = null,
                        IsGiving = null,
                        IsOutwarehouse = null,
                        OutNumber = null,
                        DishTaste = null,
                        MemberPrice = null,
                        Recommendation = null
                    };
                    _vm.UploadDishImageMethed(model);
                }
            }
        }

        //分页控件改变事件
        private void pageChanged(object sender, PageChangedEventArgs e)
        {
            // The pager reports the page it moved to, so that index is passed straight to Refresh
            // instead of resetting to Constants.PageIndex.
            _vm.Refresh(e.CurrentPageIndex);
        }

        //图片缩小动画
        private void Image_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The sender is the hovered Image. A fresh ScaleTransform at 1 replaces the enlarged
            // one set on mouse enter.
            Image img = sender as Image;
            ScaleTransform scale = new ScaleTransform();
            scale.ScaleX = 1;
            scale.ScaleY = 1;
            img.RenderTransform = scale;
        }

        //图片放大动画
        private void Image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image img = sender as Image;
            ScaleTransform scale = new ScaleTransform();
            // Scaling by 1.5 through RenderTransform enlarges the thumbnail on screen without
            // changing its layout slot, so neighbouring rows do not move.
            scale.ScaleX = 1.5;
            scale.ScaleY = 1.5;
            img.RenderTransform = scale;
        }
    }
}
