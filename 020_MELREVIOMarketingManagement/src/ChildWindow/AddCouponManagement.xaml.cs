/*
 * Drives the coupon dialog used to add, edit or view a coupon. The constructor builds
 * AddCouponManagementVM from the coupon and mode, then locks or hides controls for edit mode (2)
 * and view mode (3). Each Select*_Click handler seeds a picker dialog with the entries of one kind
 * already in the view model's CouponRelateList. When that picker returns flag 1, the handler swaps
 * in the new picks and updates the matching count. The remaining handlers keep the view model's
 * visibility flags and dependent fields consistent as checkboxes, combo boxes and the amount text
 * change. A "Close" message sets result and closes.
 */
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Server.Models.Depot;
using MELREVIO.Server.Models.Room;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.Food;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// AddCouponManagement.xaml 的交互逻辑
    /// </summary>
    public partial class AddCouponManagement : MetroWindow
    {
        /// <summary>
        /// Created once in the constructor; every handler reads and writes the same view model
        /// instance that serves as DataContext.
        /// </summary>
        AddCouponManagementVM _vm;
        /// <summary>
        /// Stays false when the window is closed through Cancel or the title bar, so the caller can
        /// tell a completed save from an abandoned one.
        /// </summary>
        public bool result = false;
        /// <summary>
        /// isEdit 2 means edit and 3 means view; any other value skips both branches and leaves the
        /// XAML title and control states untouched.
        /// </summary>
        public AddCouponManagement(YMCouponManagement coupon, int isEdit)
        {
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            _vm = new AddCouponManagementVM(coupon, isEdit);
            this.DataContext = _vm;

            // Edit mode freezes the delivery kind, import, coupon type and amount, leaving the
            // remaining fields editable.
            if (isEdit == 2)
            {
                this.Title = "修改优惠券";
                IsElectronCheck.IsEnabled = false;
                IsPaperCheck.IsEnabled = false;
                btnImport.IsEnabled = false;


                selectType.IsEnabled = false;

                // For coupon type 1 this repeats the layout that SelectType_Changed applies when
                // type 1 is picked, because that handler does not run for the initial selection.
                if (_vm.CouponManagementModel.CouponType==1)
                {
                    checkbox.IsEnabled = false;
                    IsCyCheck.Visibility = Visibility.Collapsed;
                    _vm.IsShowMinimumBtn = Visibility.Collapsed;
                    _vm.IsShowNoUseBtn = Visibility.Visible;
                }
                txtAmount.IsEnabled = false;
            }
            else if (isEdit == 3)
            {
                // View mode hides btnValidation as well, but unlike edit mode it does not disable
                // txtAmount.
                this.Title = "查看优惠券";
                btnValidation.Visibility = Visibility.Collapsed;
                IsElectronCheck.IsEnabled = false;
                IsPaperCheck.IsEnabled = false;
                btnImport.IsEnabled = false;


                selectType.IsEnabled = false;

                if (_vm.CouponManagementModel.CouponType == 1)
                {
                    checkbox.IsEnabled = false;
                    IsCyCheck.Visibility = Visibility.Collapsed;
                    _vm.IsShowMinimumBtn = Visibility.Collapsed;
                    _vm.IsShowNoUseBtn = Visibility.Visible;
                }
            }
            // Only "Close" closes this window and marks the result as true.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "Close")
                {
                    result = true;
                    this.Close();
                }
            });
        }

        private void SelectDish_Click(object sender, RoutedEventArgs e)
        {
            // Only dish relations are copied, each marked checked, so the picker opens with the
            // coupon's current dishes already ticked.
            List<SelectDishInfoModel> DishNumberList = new List<SelectDishInfoModel>();
            foreach (var x in _vm.CouponRelateList)
            {
                if (x.CouponType == (int)ALMERO.SvcModel.Food.MenuType.dish)
                {
                    SelectDishInfoModel model = new SelectDishInfoModel();
                    model.DishNumber = x.Code;
                    model.DishName = x.Name;
                    model.SiteCode = x.SiteCode;
                    model.IsChecked = true;
                    DishNumberList.Add(model);
                }
            }
            var sv = new SelectDishView(DishNumberList);
            sv.ShowDialog();
            // Any flag other than 1 leaves CouponRelateList and the counts unchanged.
            if (sv._vm.flag == 1)
            {
                // Removing every dish relation before re-adding the selection means dishes
                // unticked in the picker disappear and the others are not duplicated; for example,
                // picking 3 dishes leaves exactly 3 dish entries and sets NoUseDishs to 3.
                _vm.CouponRelateList.RemoveAll(x => x.CouponType == (int)ALMERO.SvcModel.Food.MenuType.dish);
                _vm.CouponManagementModel.NoUseDishs = sv._vm.SelectDishList.Count();
                foreach (var x in sv._vm.SelectDishList)
                {
                    YMCouponRelate model = new YMCouponRelate();
                    model.Code = x.DishNumber;
                    model.Name = x.DishName;
                    model.CouponType = (short)ALMERO.SvcModel.Food.MenuType.dish;
                    // Dish relations take the site code carried by each picked dish, whereas goods
                    // and rooms use the current stock user's site code.
                    model.SiteCode = x.SiteCode;
                    _vm.CouponRelateList.Add(model);
                }
            }
        }
        private void SelectGoods_Click(object sender, RoutedEventArgs e)
        {
            // Same seed, pick and replace cycle as SelectDish_Click, applied to relations of the
            // Goods type.
            List<TWCommodity> CommodityCodeList = new List<TWCommodity>();
            foreach (var x in _vm.CouponRelateList)
            {
                if (x.CouponType == (int)CouponMenuType.Goods)
                {
                    TWCommodity model = new TWCommodity();
                    model.CommodityCode = x.Code;
                    model.CommodityName = x.Name;
                    model.IsChecked = true;
                    CommodityCodeList.Add(model);
                }
            }
            var sg = new SelectGoodsView(CommodityCodeList);
            sg.ShowDialog();
            if (sg._vm.flag == 1)
            {
                // Replacing rather than appending keeps NoUseGoods equal to the number of goods
                // relations in the list.
                _vm.CouponRelateList.RemoveAll(x => x.CouponType == (int)CouponMenuType.Goods);
                _vm.CouponManagementModel.NoUseGoods = sg._vm.SelectGoodsList.Count();
                foreach (var x in sg._vm.SelectGoodsList)
                {
                    YMCouponRelate model = new YMCouponRelate();
                    model.Code = x.CommodityCode;
                    model.Name = x.CommodityName;
                    model.CouponType = (short)CouponMenuType.Goods;
                    model.SiteCode = StockUsers.GetStockUser().SiteCode;
                    _vm.CouponRelateList.Add(model);
                }
            }
        }
        /// <summary>
        /// IsChecked is nullable: only an explicit false hides the related section, so an
        /// indeterminate (null) state shows it just as true does.
        /// </summary>
        private void CheckCY_Click(object sender, RoutedEventArgs e)
        {
            if (IsCyCheck.IsChecked==false)
            {
                _vm.IsShowCYBtn = Visibility.Collapsed;
            }
            else
            {
                _vm.IsShowCYBtn = Visibility.Visible;
            }
        }
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void SelectRoom_Click(object sender, RoutedEventArgs e)
        {
            // Existing room relations are found by the literal type value 3 and pre-checked in the
            // room type picker.
            List<TRRoomType> RoomTypeCodeList = new List<TRRoomType>();
            foreach (var x in _vm.CouponRelateList)
            {
                if (x.CouponType == 3)
                {
                    TRRoomType model = new TRRoomType();
                    model.RoomTypeCode = x.Code;
                    model.RoomTypeTitle = x.Name;
                    model.IsChecked = true;
                    RoomTypeCodeList.Add(model);
                }
            }
            var sr = new SelectRoomsView(RoomTypeCodeList);
            sr.ShowDialog();
            if (sr._vm.flag == 1)
            {
                // As with dishes and goods, all room relations are dropped and rebuilt from the
                // selection, and NoUseRooms is set to the new count.
                _vm.CouponRelateList.RemoveAll(x => x.CouponType == (int)CouponMenuType.Room);
                _vm.CouponManagementModel.NoUseRooms = sr._vm.SelectRoomsList.Count();
                foreach (var x in sr._vm.SelectRoomsList)
                {
                    YMCouponRelate model = new YMCouponRelate();
                    model.Code = x.RoomTypeCode;
                    model.Name = x.RoomTypeTitle;
                    model.CouponType = (short)CouponMenuType.Room;
                    model.SiteCode = StockUsers.GetStockUser().SiteCode;
                    _vm.CouponRelateList.Add(model);
                }
            }
        }

        /// <summary>
        /// Checking electronic resets the amount to 0, hides the amount section, unlocks txtAmount
        /// and labels the action button "保存" (Save). Unchecking only shows the amount section again
        /// and leaves the text box and label as they were.
        /// </summary>
        private void CheckElectron_Click(object sender, RoutedEventArgs e)
        {
            if (IsElectronCheck.IsChecked==true)
            {
                _vm.CouponManagementModel.Amount = 0;
                _vm.IsShowAmountBtn = Visibility.Collapsed;
                txtAmount.IsEnabled = true;
                btnValidation.Content = "保存";
            }
            else
            {
                _vm.IsShowAmountBtn = Visibility.Visible;
            }
        }
        /// <summary>
        /// Paper mode mirrors the electronic case: the amount is reset to 0, txtAmount is locked,
        /// the amount section is shown and the button reads "派发" (Distribute).
        /// </summary>
        private void CheckPaper_Click(object sender, RoutedEventArgs e)
        {
            if (IsPaperCheck.IsChecked == true)
            {
                _vm.CouponManagementModel.Amount = 0;
                _vm.IsShowAmountBtn = Visibility.Visible;
                txtAmount.IsEnabled = false;
                btnValidation.Content = "派发";
            }
            else
            {
                _vm.IsShowAmountBtn = Visibility.Collapsed;
            }
        }
        private void SelectType_Changed(object sender, SelectionChangedEventArgs e)
        {
            // The first selection made by binding has no removed items, so the layout is only
            // reworked when the user replaces an earlier choice.
            if (e.RemovedItems.Count > 0)
            {
                var selecttype = selectType.SelectedItem as AddCouponManagementVM.CouponTypeModel;
                if (selecttype == null)
                {
                    return;
                }
                // Type 1 hides the minimum-spend and IsCy parts, shows the no-use and check-in-way
                // parts, and zeroes the send day offsets.
                if (selecttype.Value == 1)
                {
                    _vm.IsShowHideCouponBtn = Visibility.Collapsed;
                    _vm.IsShowNoUseBtn = Visibility.Visible;
                    _vm.IsShowCheckInWayBtn = Visibility.Visible;

                    //iscy
                    _vm.IsShowCYBtn = Visibility.Collapsed;
                    IsCyCheck.Visibility = Visibility.Collapsed;
                    _vm.IsCy = false;
                    checkbox.IsEnabled = false;
                    _vm.IsShowMinimumBtn = Visibility.Collapsed;
                    _vm.IsShowEffectiveTypeBtn = Visibility.Visible;
                    _vm.IsShowDuiEffectiveTypeBtn = Visibility.Collapsed;
                    _vm.CouponManagementModel.SendBeginDays = 0;
                    _vm.CouponManagementModel.SendEndDays = 0;
                }
                else
                {
                    // Every other type shows the minimum-spend section with its limit reset to 0,
                    // turns IsCy on and hides the no-use section.
                    _vm.IsShowMinimumBtn = Visibility.Visible;
                    _vm.CouponManagementModel.MinimumLimitMoney = 0;
                    _vm.IsShowCheckInWayBtn = Visibility.Collapsed;

                    _vm.IsShowCYBtn = Visibility.Visible;
                    IsCyCheck.Visibility = Visibility.Visible;
                    _vm.IsCy = true;
                    checkbox.IsEnabled = true;
                    _vm.IsShowNoUseBtn = Visibility.Collapsed;
                }
            }
        }
        private void ExpirationReminde_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking zeroes the reminder days and locks the box; checking unlocks it and
            // starts from a default of 7 days.
            if (CheckRemindeName.IsChecked==false)
            {
                txtRemindeDays.IsEnabled = false;
                _vm.ExpRemindeDays = 0;
            }
            else
            {
                txtRemindeDays.IsEnabled = true;
                _vm.ExpRemindeDays = 7;
            }
        }
        private void SelectEffectiveType_Changed(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                var selectEffectiveType = this.selectEffectiveType.SelectedItem as AddCouponManagementVM.EffectiveType;
                if (selectEffectiveType == null)
                {
                    return;
                }
                // Effective type 1 switches to the relative day offsets and clears the fixed
                // BeginTime and EndTime. Any other value does the reverse and zeroes SendBeginDays
                // and SendEndDays, so only one scheme carries values.
                if (selectEffectiveType.Value == 1)
                {
                    _vm.IsShowEffectiveTypeBtn = Visibility.Collapsed;
                    _vm.IsShowDuiEffectiveTypeBtn = Visibility.Visible;

                    _vm.BeginTime = null;
                    _vm.EndTime = null;
                }
                else
                {
                    _vm.IsShowEffectiveTypeBtn = Visibility.Visible;
                    _vm.IsShowDuiEffectiveTypeBtn = Visibility.Collapsed;
                    _vm.CouponManagementModel.SendBeginDays = 0;
                    _vm.CouponManagementModel.SendEndDays = 0;
                }
            }
        }
        /// <summary>
        /// Reads MinimumLimitMoney from the model rather than from the text box, and does nothing
        /// for coupon type 1.
        /// </summary>
        private void txtChanged_Click(object sender, TextChangedEventArgs e)
        {
            if (_vm.CouponManagementModel.CouponType == 1)
            {
                return;
            }
            // With a limit of 0 the hide-coupon and no-use sections are hidden, and with 50 they
            // are shown. With -5 neither is touched and a warning reading "请输入正整数！" (enter a
            // positive integer) appears.
            if (_vm.CouponManagementModel.MinimumLimitMoney == 0)
            {
                _vm.IsShowHideCouponBtn = Visibility.Collapsed;
                _vm.IsShowNoUseBtn = Visibility.Collapsed;
            }
            else if (_vm.CouponManagementModel.MinimumLimitMoney > 0)
            {
                _vm.IsShowHideCouponBtn = Visibility.Visible;
                _vm.IsShowNoUseBtn = Visibility.Visible;
            }
            else
            {
                NotificationShow.ShowWarningBox("请输入正整数！");
                return;
            }
        }
    }
}
