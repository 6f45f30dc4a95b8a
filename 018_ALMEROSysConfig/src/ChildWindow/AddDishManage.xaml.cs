/*
 * Runs the dialog that adds or edits a dish, using AddDishManageVM. The Recommendation and
 * DishTaste counts live in two star-rating list boxes, recommendationlist and tastelist. InitDish
 * selects the stored number of items when the window opens, and ListMouseDown reselects items on a
 * star click. SaveClick and ContinueAddClick write the selected counts back to the dish before
 * calling Save, and ContinueAddClick then resets the form for another dish. Other handlers load a
 * photo, derive a short name, show or hide the out-of-warehouse section, check the unit's length,
 * clear the member price, and reload dish types when the business changes.
 */
using ALMERO.Common;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.User;
using ALMERO.SysConfig.ViewModel;
using MELREVIO.Controls.NotificationShowMessage;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.WPFHelper;


namespace ALMERO.SysConfig.ChildWindow
{
    public partial class AddDishManage : MetroWindow
    {
        private AddDishManageVM _vm;
        /// <summary>
        /// Set to true after any successful save, including through ContinueAddClick, so the opener
        /// sees the save even if the window is later cancelled.
        /// </summary>
        public bool result = false;
        public AddDishManage(DishModel dish, bool isAdd)
        {
            this.InitializeComponent();
            this.Owner = System.Windows.Application.Current.MainWindow;
            if (!isAdd)
            {
                this.Title = "修改菜品";
            }
            _vm = new AddDishManageVM(dish, isAdd);
            this.DataContext = _vm;
            InitDish();
        }

        private void InitDish()
        {
            int? Recommendation = _vm.Dish.Recommendation;
            int? DishTaste = _vm.Dish.DishTaste;
            int? IsOutWarehouse = _vm.Dish.IsOutwarehouse;
            // The out-of-warehouse section is shown only when the stored flag is 1. Otherwise it
            // keeps the view model's starting visibility.
            if (IsOutWarehouse == 1)
            {
                _vm.OutWarehouseVisbility = Visibility.Visible;
            }
            // Adding the strings "0" up to "N-1" marks N stars. For example, Recommendation 3 adds
            // "0", "1" and "2". A null count makes i < null false, so nothing is selected.
            for (int i = 0; i < Recommendation; i++)
            {
                recommendationlist.SelectedItems.Add(i.ToString());
            }
            for (int i = 0; i < DishTaste; i++)
            {
                tastelist.SelectedItems.Add(i.ToString());
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //导入菜品图片
        private void AddDishPhoto_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "图片(*.jpg;*.png;*.gif;*.bmp;*.jpeg)|*.jpg;*.png;*.gif;*.bmp;*.jpeg";
            fileDialog.Title = "打开图像文件";
            bool? fileresult = fileDialog.ShowDialog();
            // Cancelling the file dialog gives false, so nothing changes.
            if (fileresult.Value)
            {
                string fileName = fileDialog.FileName;
                BitmapImage image = new BitmapImage(new Uri(fileName));
                image.CacheOption = BitmapCacheOption.OnLoad;//完全加载后关闭文件
                if (!string.IsNullOrWhiteSpace(fileName))
                {
                    byte[] dishPhotoBytes = System.IO.File.ReadAllBytes(fileName);
                    // Files over 204800 bytes (200 × 1024) stop here with an advisory message,
                    // leaving both the preview and the stored bytes unchanged. A 250 KB file, for
                    // example, is rejected.
                    if (dishPhotoBytes.Length > 204800)
                    {
                        NotificationShow.ShowInformationBox("菜品大小建议为200kb以内");
                        return;
                    }
                    // The preview image and the raw bytes are set together, so the shown photo
                    // matches the bytes kept on the dish.
                    _vm.DishPhoto = image;
                    _vm.Dish.DishPhotoByte = dishPhotoBytes;
                }
            }
        }



        private void SaveClick(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                // The rating is the count of selected items, which InitDish and ListMouseDown keep
                // as the first N entries.
                int recommendation = recommendationlist.SelectedItems.Count;
                int dishtaste = tastelist.SelectedItems.Count;
                _vm.Dish.Recommendation = recommendation;
                _vm.Dish.DishTaste = dishtaste;
                // Only a true result from Save sets result and closes the window. On false the
                // window stays open with the entered values.
                if (_vm.Save())
                {
                    result = true;
                    this.Close();
                }
            }
        }

        private void ContinueAddClick(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                int recommendation = recommendationlist.SelectedItems.Count;
                int dishtaste = tastelist.SelectedItems.Count;
                _vm.Dish.Recommendation = recommendation;
                _vm.Dish.DishTaste = dishtaste;
                if (_vm.Save())
                {
                    result = true;
                    // Resets the form for the next dish: clears the stars, blanks the name and
                    // short name, sets the price to 0, takes a fresh number from GetNearNumber,
                    // clears the selected character, and puts the view model in add mode. Other
                    // fields of the same Dish object keep their values into the next entry.
                    recommendationlist.SelectedItems.Clear();
                    tastelist.SelectedItems.Clear();
                    _vm.Dish.DishName = string.Empty;
                    _vm.Dish.Price = 0;
                    _vm.Dish.DishNumber = _vm.GetNearNumber();
                    _vm.Dish.ShortName = null;
                    _vm.SelctedCharacter = null;
                    _vm._isAdd = true;
                    // The title goes back to the add caption even if the window opened in edit
                    // mode.
                    this.Title = "新增菜品";
                }
            }
        }

        private void OutwarehouseClick(object sender, RoutedEventArgs e)
        {
            if (IsOutWarehouse.IsChecked == true)
            {
                _vm.OutWarehouseVisbility = Visibility.Visible;
            }
            else
            {
                _vm.OutWarehouseVisbility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 获取缩写
        /// </summary>
        private void GetShortNameClick(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            if (!string.IsNullOrWhiteSpace(tb.Text))
            {
                var pingyingHelper = new GetPingyin();
                // Unlike the cooking-method dialog, the converted short name is not cut to four
                // characters here.
                txtShort.Text = pingyingHelper.Convert(tb.Text, false);


            }
        }

        private void ListMouseDown(object sender, MouseButtonEventArgs e)
        {
            int selectIndex = 0;
            // Only a click on the star shape itself counts; the ListBoxItem and ListBox are found
            // by walking up from it, and a click elsewhere (e.g. the item's padding) is ignored.
            var star = e.OriginalSource as System.Windows.Shapes.Path;
            ListBoxItem border = star == null ? null : VisualHelper.GetParentObject<ListBoxItem>(star);
            ListBox parentList = border == null ? null : VisualHelper.GetParentObject<ListBox>(border);
            if (parentList == null)
            {
                return;
            }
            // The list's Name decides which rating to update. Clicking the star at index k selects
            // k items. For example, the star at index 2 selects "0" and "1", and the first star
            // clears the rating.
            var allName = parentList.Name;
            if (allName == "recommendationlist")
            {
                selectIndex = recommendationlist.ItemContainerGenerator.IndexFromContainer(border);
                recommendationlist.SelectedItems.Clear();
                for (int i = 0; i < selectIndex; i++)
                {
                    recommendationlist.SelectedItems.Add(i.ToString());
                }
            }
            if (allName == "tastelist")
            {
                selectIndex = tastelist.ItemContainerGenerator.IndexFromContainer(border);
                tastelist.SelectedItems.Clear();
                for (int i = 0; i < selectIndex; i++)
                {
                    tastelist.SelectedItems.Add(i.ToString());
                }
            }
        }

        /// <summary>
        /// 表单验证
        /// </summary>
        /// <returns></returns>
        public bool Validation()
        {
            bool result = false;
            if (this.bg.BindingGroup.HasValidationError)
            {
                var bindexpress = this.bg.BindingGroup.BindingExpressions.FirstOrDefault(x => x.HasValidationError);
                if (bindexpress != null)
                {
                    (bindexpress.Target as FrameworkElement).Focus();
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }
            return result;
        }


        private void UnitChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectItem = _vm.SelectedOutUnit;
            // Nothing happens if no unit is selected or the unit has no UnitCode.
            if (selectItem == null|| selectItem.UnitCode==null)
            {
                return;
            }
            // The unit's Ratio is copied only while OutNumber is empty, so a value the user typed
            // is never overwritten. Picking a unit with Ratio 10 fills in 10 once.
            if (!_vm.Dish.OutNumber.HasValue)
            {
                _vm.Dish.OutNumber = selectItem.Ratio;
            }
        }

        private void unitClick(object sender, RoutedEventArgs e)
        {
            var ratio = sender as ComboBox;
            if (ratio.Text != null)
            {
                // The limit counts bytes in the system default encoding, not characters. Four
                // single-byte letters pass, but where each Chinese character takes two bytes only
                // two fit. On rejection the text is cleared and _isUnValidateUnit is set on the
                // view model.
                if (System.Text.Encoding.Default.GetBytes(ratio.Text).Length>4)
                {
                    NotificationShow.ShowWarningBox("菜品单位不允许超过4个字符！");
                    ratio.Text = null;
                    _vm._isUnValidateUnit = true;
                }
            }
        }

        private void memberPrice_Checked(object sender, RoutedEventArgs e)
        {
            // Unchecking sets MemberPrice to null. Checking leaves any existing value in place.
            if (!memberPrice.IsChecked.Value)
            {
                _vm.Dish.MemberPrice = null;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // As in the area dialog, a change that removed nothing is skipped. Otherwise the view
            // model reloads dish types for the chosen business.
            if (e.RemovedItems.Count > 0)
            {
                var realValue = selectBusinessSite.SelectedItem as YUSubjectionBusiness;
                if (realValue == null)
                {
                    return;
                }
                _vm.SelectBusinessByDishType(realValue);
            }
        }

    }
}
