/*
 * Code-behind for a window that creates, edits or shows a sales activity, with an
 * AddSalesActivityVM as its data context. The constructor builds the view model from the passed
 * model and mode, then sets control visibility from the stored gift coupon way, then the mode,
 * then the sale type; later checks override earlier ones. The activity type and gift coupon way
 * handlers switch the layout and then empty every picked list through IsEnabledMethod. Click
 * handlers open modal pickers and, once confirmed, write the picked members, coupons, member
 * types, hotels or business sites back into the view model's lists. Any string sent through the
 * default messenger closes the window.
 */
using ALMERO.SvcModel.Member;
using MELREVIO.CommonWindows.View;
using MELREVIO.CommonWindows.ViewModel;
using MELREVIO.MarketingManagement.ViewModel;
using MELREVIO.Shared.UserCommon;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GalaSoft.MvvmLight.Messaging;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Hotel;


namespace MELREVIO.MarketingManagement.ChildWindow
{
    /// <summary>
    /// AddSalesActivity.xaml 的交互逻辑
    /// </summary>
    public partial class AddSalesActivity : MetroWindow
    {
        /// <summary>
        /// View model shared by every handler. It is created once in the constructor and is also
        /// the DataContext, so bound controls and this code-behind read and write the same lists
        /// and flags.
        /// </summary>
        AddSalesActivityVM _vm;
        /// <summary>
        /// Stays false unless the messenger delivers exactly "Close", so the opener can tell that
        /// message apart from other ways the window was shut.
        /// </summary>
        public bool result = false;

        /// <summary>
        /// 新增、修改销售活动
        /// </summary>
        /// <param name="saleModel"></param>
        /// <param name="isEdit">1.新增，2.修改，3.查看</param>
        public AddSalesActivity(YMSalesActivity saleModel,int isEdit)
        {
            // InitializeComponent must run first so the named controls used below exist.
            InitializeComponent();
            this.Owner = Application.Current.MainWindow;
            // The view model is built before any visibility work because the blocks below read
            // SalesActivityModel and write the view model's IsShow flags.
            _vm = new AddSalesActivityVM(saleModel,isEdit);
            this.DataContext = _vm;

            // 关闭窗口
            Messenger.Default.Register<string>(this, msg =>
            {
                // Any string message closes the window; only the exact text "Close" also sets
                // result to true.
                if (msg == "Close")
                    result = true;
                this.Close();
            });


            #region 界面初始化处理

            // A null GiftCouponWay counts as 0. Way 1 hides the send-range, activity date and
            // IsShowCYBtn controls and the guest label, and shows the coupon time button, the
            // hotel picker and the import button. Any other way shows the guest controls and the
            // business site picker instead.
            if ((_vm.SalesActivityModel.GiftCouponWay ?? 0) == 1)
            {
                _vm.IsShowSendRangeBtn = Visibility.Collapsed;
                _vm.IsShowActivitDate = Visibility.Collapsed;
                _vm.IsShowCouponTimeBtn = Visibility.Visible;
                _vm.IsShowCYBtn = Visibility.Collapsed;
                stpBusinessName.Visibility = Visibility.Collapsed;
                stpHotelName.Visibility = Visibility.Visible;
                ImportBtn.Visibility = Visibility.Visible;
                lblGuest.Visibility = Visibility.Collapsed;
            }
            else
            {
                _vm.IsShowCouponTimeBtn = Visibility.Collapsed;
                lblGuest.Visibility = Visibility.Visible;
                ImportBtn.Visibility = Visibility.Collapsed;
                IsGuestCheck.Visibility = Visibility.Visible;
                stpBusinessName.Visibility = Visibility.Visible;
                stpHotelName.Visibility = Visibility.Collapsed;
            }
            // Mode 1 keeps the XAML title and control state. Modes 2 and 3 retitle the window and
            // lock the activity type through IsMemberIsEnabled; mode 3 also disables import and
            // hides the validation button.
            if (isEdit == 2)
            {
                this.Title = "修改活动";
                ImportBtn.IsEnabled = true;
                IsMemberIsEnabled();
            }
            else if (isEdit == 3)
            {
                this.Title = "查看活动";
                ImportBtn.IsEnabled = false;
                btnValidation.Visibility = Visibility.Collapsed;
                IsMemberIsEnabled();
            }
            // Runs after the gift coupon way block, so a stored SaleType of 1 wins: it hides
            // import and the guest checkbox and forces the hotel picker, even when the way was 0.
            if ((_vm.SalesActivityModel.SaleType ?? 0) == 1)
            {
                ImportBtn.Visibility = Visibility.Collapsed;
                IsGuestCheck.Visibility = Visibility.Collapsed;
                stpBusinessName.Visibility = Visibility.Collapsed;
                stpHotelName.Visibility = Visibility.Visible;
            }
            #endregion
        }

        /// <summary>
        /// 会员谁用是否禁用
        /// </summary>
        private void IsMemberIsEnabled()
        {
            // Used only in modes 2 and 3: the activity type combo is locked, and the member scope
            // checkboxes and picker buttons are set to match the scope already stored in the view
            // model. With IsMember true, IsTypeMember enables only the member type button and
            // IsPartMember enables only the member button. If none of the three scope flags is
            // true, both buttons keep their XAML state.
            selectActivityType.IsEnabled = false;
            if (_vm.IsMember == true)
            {
                IsAllCheck.IsEnabled = true;
                IsTypeCheck.IsEnabled = true;
                IsPartCheck.IsEnabled = true;
                if (_vm.IsAllMember == true)
                {
                    btnSelectMemberType.IsEnabled = false;
                    btnSelectMember.IsEnabled = false;
                }
                else if (_vm.IsTypeMember == true)
                {
                    btnSelectMemberType.IsEnabled = true;
                    btnSelectMember.IsEnabled = false;
                }
                else if (_vm.IsPartMember == true)
                {
                    btnSelectMemberType.IsEnabled = false;
                    btnSelectMember.IsEnabled = true;
                }
            }
            else
            {
                // Without member scope, every scope checkbox is disabled and unchecked, and both
                // picker buttons are disabled.
                IsAllCheck.IsEnabled = false;
                IsTypeCheck.IsEnabled = false;
                IsPartCheck.IsEnabled = false;
                btnSelectMemberType.IsEnabled = false;
                btnSelectMember.IsEnabled = false;
                IsAllCheck.IsChecked = false;
                IsTypeCheck.IsChecked = false;
                IsPartCheck.IsChecked = false;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching result, so the opener still sees false.
            this.Close();
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectMember_Click(object sender, RoutedEventArgs e)
        {
            // Filter model for the member picker. Only SaleType and the birthday range are filled,
            // and only for activity type 1; for any other type the model stays blank.
            YMSalesActivity activityModel = new YMSalesActivity();
            // A null SaleType means the stored activity has no type yet. If the combo shows type
            // 1, the sale begin and end dates are passed as the birthday range.
            if (_vm.SalesActivityModel.SaleType == null)
            {
                if (_vm.SelectActivityTypeItem.Value == 1)
                {
                    DateTime? sBeginTime = _vm.SalesActivityModel.SaleBeginTime;
                    DateTime? sEndTime = _vm.SalesActivityModel.SaleEndTime;
                    activityModel.SaleType = 1;
                    activityModel.BirthdayBeiginDate = sBeginTime;
                    activityModel.BirthdayEndDate = sEndTime;
                }
            }
            // A stored SaleType of 1 passes the saved birthday range instead. This branch and the
            // one above cannot both run, since one needs null and the other needs 1.
            if (_vm.SalesActivityModel.SaleType == 1)
            {
                activityModel.BirthdayBeiginDate = _vm.SalesActivityModel.BirthdayBeiginDate;
                activityModel.BirthdayEndDate = _vm.SalesActivityModel.BirthdayEndDate;
                activityModel.SaleType = 1;
            }

            SelectMembersView v;
            short activityType = _vm.SelectActivityTypeItem.Value ?? 0;
            short giftCouponWay = _vm.SelectGiftCouponWayItem.Value ?? 0;
            // Null Values count as 0. With activity type 0 and gift coupon way 0, the picker opens
            // without a hotel list. Any other pair passes true plus the quoted hotel codes from
            // WhereHotelCode, which is null when HotelAndBusinessList is empty.
            if (activityType == 0 && giftCouponWay == 0)
            {
                // Only Type 1 entries, the ones this picker produced earlier, are handed over as
                // the preselection; imported guests with Type 0 are left out.
                v = new SelectMembersView(activityModel, _vm.SelectMemberList.Where(x => x.Type == 1).ToList());
            }
            else
            {
                v = new SelectMembersView(activityModel, _vm.SelectMemberList.Where(x => x.Type == 1).ToList(), true, WhereHotelCode());
            }

            v.ShowDialog();
            if (v.DialogResult == true)
            {
                // Replaces only picked members; imported guests with Type 0 stay. Example: 3
                // imported guests plus 2 old picks, followed by 4 new picks, leaves 7 entries and
                // sets IsMemberNumber to 4.
                _vm.SelectMemberList.RemoveAll(x => x.Type == 1);
                foreach (MemberModel item in v._VM.SelectMemberList)
                {
                    item.Type = 1;
                    _vm.SelectMemberList.Add(item);
                }
                _vm.IsMemberNumber = v._VM.SelectMemberList.Count;
            }
        }

        /// <summary>
        /// Builds a single-quoted, comma-separated list of the hotel codes (type 1) in
        /// HotelAndBusinessList. For example, codes H1 and H2 give 'H1','H2'. An empty list gives
        /// null. A list that holds only business sites still returns a string, not null.
        /// </summary>
        private string WhereHotelCode()
        {
            if (_vm.HotelAndBusinessList.Count > 0)
            {
                List<string> hotelList = new List<string>();
                foreach (var item in _vm.HotelAndBusinessList)
                {
                    if (item.type == 1)
                    {
                        hotelList.Add(item.Code);
                    }
                }
                return "'" + String.Join("','", hotelList) + "'";
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 选择销售券
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectCoupon_Click(object sender, RoutedEventArgs e)
        {
            // The current coupon relations are mapped into selection models, with each sent
            // amount, and passed to the dialog as the current selection.
            var models = new List<CoupnonsSelectionModel>();
            foreach (var item in _vm.SalesRelateList)
            {
                var model = new CoupnonsSelectionModel();
                model.CouponBatchNo = item.RelateNo;
                model.CouponName = item.RelateName;
                model.SendAmount = item.Amount;

                models.Add(model);
            }

            // Opens the multi-select general coupon dialog with the current stock user's hotel
            // code.
            var dialog = SelectCouponsDialog.CreateDialog(SelectCouponsDialog.DialogType.MultiGeneral, StockUsers.GetStockUser().HotelCode, models);

            dialog.Owner = Application.Current.MainWindow;

            dialog.ShowDialog();

            // Only a true State changes anything. SalesRelateList and CouponManagementList are
            // cleared and refilled together, one entry each per picked coupon, so they stay in
            // step. Relations are marked ReleteType 2.
            if (dialog.ViewModel.State)
            {
                _vm.SalesRelateList.Clear();
                _vm.CouponManagementList.Clear();
                foreach (var item in dialog.ViewModel.Result)
                {
                    var model = new YMSalesRelate();
                    model.RelateNo = item.CouponBatchNo;
                    model.RelateName = item.CouponName;
                    model.ReleteType = 2;
                    model.Amount = item.SendAmount;
                    _vm.SalesRelateList.Add(model);
                    _vm.CouponManagementList.Add(new CoupnonsSelectionModel() { CouponBatchNo = item.CouponBatchNo, CouponName = item.CouponName });
                }
            }
        }

        /// <summary>
        /// 导入客户按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Import_Click(object sender, RoutedEventArgs e)
        {
            // Opened without an owner, unlike the coupon dialog above.
            ImportGuestView view = new ImportGuestView();
            view.ShowDialog();
            if (view.ViewModel.IsImported == true)
            {
                // Mirrors SelectMember_Click: imported guests replace only Type 0 entries and keep
                // picked members with Type 1. IsMemberNumber is not updated here.
                _vm.SelectMemberList.RemoveAll(x => x.Type == 0);
                foreach (MemberModel item in view.ViewModel.MemberRelateList)
                {
                    item.Type = 0;
                    _vm.SelectMemberList.Add(item);
                }
            }
        }

        /// <summary>
        /// 勾选客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckGuest_Click(object sender, RoutedEventArgs e)
        {
            // With gift coupon way 1, the checkbox only drives the import button. Checked shows
            // and enables it; unchecked disables it but leaves it visible. IsGuest is not changed
            // in this branch.
            if (_vm.SelectGiftCouponWayItem.Value == 1)
            {
                if (IsGuestCheck.IsChecked == true)
                {
                    ImportBtn.Visibility = Visibility.Visible;
                    ImportBtn.IsEnabled = true;
                }
                else
                {
                    ImportBtn.IsEnabled = false;
                }
            }
            else
            {
                // For any other way, the import button is hidden and IsGuest mirrors the checkbox;
                // an unchecked or indeterminate box counts as false.
                ImportBtn.Visibility = Visibility.Collapsed;
                if (IsGuestCheck.IsChecked == true)
                {
                    _vm.IsGuest = true;
                }
                else
                {
                    _vm.IsGuest = false;
                }
            }
        }

        /// <summary>
        /// 活动类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectActivityType_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Skips selections that replaced nothing, so setting a first value does not run
            // IsEnabledMethod and empty the lists the view model loaded.
            if (e.RemovedItems.Count > 0)
            {
                AddSalesActivityVM.ActivityTypeModel model = selectActivityType.SelectedItem as AddSalesActivityVM.ActivityTypeModel;
                if (model == null) return;
                // Type 1 shows the activity date and birthday controls, hides the coupon, sale,
                // send-range, IsShowCYBtn and guest controls, and forces the hotel picker. It also
                // zeroes ConsumeMoney, clears CouponSendTime and sets IsGuest to false.
                if (model.Value == 1)
                {
                    _vm.IsShowActivitDate = Visibility.Visible;
                    ImportBtn.Visibility = Visibility.Collapsed;
                    _vm.IsShowCouponTimeBtn = Visibility.Collapsed;
                    _vm.IsShowSaleBtn = Visibility.Collapsed;
                    _vm.IsShowGiftCouponBtn = Visibility.Collapsed;
                    _vm.IsShowBirthdayBtn = Visibility.Visible;
                    _vm.IsShowCYBtn = Visibility.Collapsed;
                    _vm.IsShowSendRangeBtn = Visibility.Collapsed;
                    IsGuestCheck.Visibility = Visibility.Collapsed;
                    _vm.SalesActivityModel.ConsumeMoney = 0;
                    _vm.SalesActivityModel.CouponSendTime = null;
                    stpBusinessName.Visibility = Visibility.Collapsed;
                    stpHotelName.Visibility = Visibility.Visible;
                    _vm.IsGuest = false;
                }
                else
                {
                    _vm.IsShowGiftCouponBtn = Visibility.Visible;
                    _vm.IsShowBirthdayBtn = Visibility.Collapsed;
                    // For other types, the layout follows the current gift coupon way and mostly
                    // matches the way 0 and way 1 layouts set in SelectGiftCouponWay_Changed.
                    if (_vm.SelectGiftCouponWayItem.Value == 0)
                    {
                        _vm.IsShowSendRangeBtn = Visibility.Visible;
                        _vm.IsShowCYBtn = Visibility.Visible;
                        stpBusinessName.Visibility = Visibility.Visible;
                        stpHotelName.Visibility = Visibility.Collapsed;
                        _vm.IsShowSaleBtn = Visibility.Visible;
                        _vm.IsShowCouponTimeBtn = Visibility.Collapsed;
                    }
                    else
                    {
                        _vm.IsShowSendRangeBtn = Visibility.Collapsed;
                        _vm.IsShowCYBtn = Visibility.Collapsed;
                        _vm.IsShowActivitDate = Visibility.Collapsed;
                        stpBusinessName.Visibility = Visibility.Collapsed;
                        stpHotelName.Visibility = Visibility.Visible;
                        _vm.IsShowCouponTimeBtn = Visibility.Visible;
                        ImportBtn.Visibility = Visibility.Visible;
                    }
                    _vm.IsShowCYHideBtn = Visibility.Visible;
                    IsGuestCheck.Visibility = Visibility.Visible;
                }
                // Every real type change clears all picked hotels, sites, coupons, member types
                // and members, and resets the member scope controls.
                IsEnabledMethod();
            }
        }

        /// <summary>
        /// 礼券方式改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectGiftCouponWay_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Same guard as the activity type handler: a selection that replaced nothing leaves
            // the lists untouched.
            if (e.RemovedItems.Count > 0)
            {
                AddSalesActivityVM.GiftCouponWayModel model = selectGiftCouponWay.SelectedItem as AddSalesActivityVM.GiftCouponWayModel;
                if (model == null) return;
                // Way 1 hides the send-range, IsShowCYBtn, activity date and sale controls, shows
                // coupon time, the hotel picker and import, and zeroes ConsumeMoney. Way 0
                // reverses that and clears CouponSendTime instead. Both branches reset IsMember
                // and IsGuest before IsEnabledMethod empties the lists.
                if (model.Value == 1)
                {
                    _vm.IsShowSendRangeBtn = Visibility.Collapsed;
                    _vm.IsShowCYBtn = Visibility.Collapsed;
                    _vm.SalesActivityModel.ConsumeMoney = 0;
                    _vm.IsMember = false;
                    _vm.IsGuest = false;
                    _vm.IsShowActivitDate = Visibility.Collapsed;
                    _vm.IsShowCouponTimeBtn = Visibility.Visible;
                    _vm.IsShowSaleBtn = Visibility.Collapsed;
                    stpBusinessName.Visibility = Visibility.Collapsed;
                    stpHotelName.Visibility = Visibility.Visible;
                    ImportBtn.Visibility = Visibility.Visible;
                    lblGuest.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _vm.IsShowSendRangeBtn = Visibility.Visible;
                    _vm.IsShowCYBtn = Visibility.Visible;
                    _vm.IsShowCYHideBtn = Visibility.Visible;
                    _vm.SalesActivityModel.CouponSendTime = null;
                    _vm.IsMember = false;
                    _vm.IsGuest = false;
                    _vm.IsShowActivitDate = Visibility.Visible;
                    _vm.IsShowCouponTimeBtn = Visibility.Collapsed;
                    _vm.IsShowSaleBtn = Visibility.Visible;
                    stpBusinessName.Visibility = Visibility.Visible;
                    stpHotelName.Visibility = Visibility.Collapsed;
                    ImportBtn.Visibility = Visibility.Collapsed;
                    lblGuest.Visibility = Visibility.Visible;
                }
                IsEnabledMethod();
            }
        }

        /// <summary>
        /// 针对UI处理
        /// </summary>
        private void IsEnabledMethod()
        {
            // Resets the member scope controls to unchecked and disabled, then empties every
            // selection list in the view model, so no pick made under the old type or way carries
            // over.
            IsAllCheck.IsEnabled = false;
            IsTypeCheck.IsEnabled = false;
            IsPartCheck.IsEnabled = false;
            btnSelectMemberType.IsEnabled = false;
            btnSelectMember.IsEnabled = false;
            IsAllCheck.IsChecked = false;
            IsTypeCheck.IsChecked = false;
            IsPartCheck.IsChecked = false;
            IsMemberCheck.IsChecked = false;
            _vm.HotelAndBusinessList.Clear();
            _vm.CouponManagementList.Clear();
            _vm.SelectMemberTypes.Clear();
            _vm.SelectMemberList.Clear();
            _vm.SalesRelateList.Clear();
        }

        /// <summary>
        /// 选择会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckMember_Click(object sender, RoutedEventArgs e)
        {
            // Checking member scope ticks All members by default and enables the three scope
            // checkboxes; the picker buttons are not touched in this branch. Unchecking disables
            // and clears the checkboxes and disables both buttons.
            if (IsMemberCheck.IsChecked == true)
            {
                IsAllCheck.IsChecked = true;
                IsAllCheck.IsEnabled = true;
                IsTypeCheck.IsEnabled = true;
                IsPartCheck.IsEnabled = true;
            }
            else
            {
                IsAllCheck.IsEnabled = false;
                IsTypeCheck.IsEnabled = false;
                IsPartCheck.IsEnabled = false;
                btnSelectMemberType.IsEnabled = false;
                btnSelectMember.IsEnabled = false;
                IsAllCheck.IsChecked = false;
                IsTypeCheck.IsChecked = false;
                IsPartCheck.IsChecked = false;
            }
        }

        /// <summary>
        /// 会员类型选择click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckType_Click(object sender, RoutedEventArgs e)
        {
            // Checking Type enables only the member type button. Unchecking enables the member
            // button instead, whatever the other checkboxes show.
            if (IsTypeCheck.IsChecked == true)
            {
                btnSelectMemberType.IsEnabled = true;
                btnSelectMember.IsEnabled = false;
            }
            else
            {
                btnSelectMemberType.IsEnabled = false;
                btnSelectMember.IsEnabled = true;
            }
        }

        /// <summary>
        /// 部分会员click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckPart_Click(object sender, RoutedEventArgs e)
        {
            // Checking Part enables only the member button. Unchecking enables the member type
            // button instead.
            if (IsPartCheck.IsChecked == true)
            {
                btnSelectMember.IsEnabled = true;
                btnSelectMemberType.IsEnabled = false;
            }
            else
            {
                btnSelectMember.IsEnabled = false;
                btnSelectMemberType.IsEnabled = true;
            }
        }

        /// <summary>
        /// 全部会员click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckAll_Click(object sender, RoutedEventArgs e)
        {
            // Checking All disables both picker buttons; unchecking changes nothing here.
            if (IsAllCheck.IsChecked == true)
            {
                btnSelectMemberType.IsEnabled = false;
                btnSelectMember.IsEnabled = false;
            }
        }

        /// <summary>
        /// 会员类型按钮click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectMemberType_Click(object sender, RoutedEventArgs e)
        {
            // The current member types are passed as the preselection. On OK, the whole list is
            // replaced by the dialog's selection, not merged.
            SelectMemberTypeView view = new SelectMemberTypeView(_vm.SelectMemberTypes);
            view.ShowDialog();
            if (view.DialogResult == true)
            {
                _vm.SelectMemberTypes = view._VM.SelectedMemberTypeList;
            }
        }

        /// <summary>
        /// 选择店点点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectBusiness_OnClick(object sender, RoutedEventArgs e)
        {
            // Only business sites (type 2) are passed to the picker as the preselection.
            List<BusinessSiteInfoModel> businessList = new List<BusinessSiteInfoModel>();
            foreach (AddSalesActivityVM.HotelAndBusinessModel item in _vm.HotelAndBusinessList)
            {
                if (item.type == 2)
                {
                    BusinessSiteInfoModel business = new BusinessSiteInfoModel();
                    business.SiteCode = item.Code;
                    business.SiteName = item.Name;
                    businessList.Add(business);
                }
            }
            SelectBusinessSiteView view = new SelectBusinessSiteView(businessList);
            view.ShowDialog();
            // Only flag 1 applies the result. The whole list, hotels included, is then rebuilt
            // from it: a site whose SiteCode equals its HotelCode is stored as a hotel (type 1),
            // and any other as a site (type 2). Example: sites (H1, H1) and (S7, H1) become hotel
            // H1 and site S7.
            if (view._vm.flag == 1)
            {
                _vm.HotelAndBusinessList.Clear();
                foreach (BusinessSiteInfoModel item in view._vm.SelectBusinessList.ToList())
                {
                    if (item.SiteCode == item.HotelCode)
                    {
                        _vm.HotelAndBusinessList.Add(new AddSalesActivityVM.HotelAndBusinessModel() { type = 1, Code = item.SiteCode, Name = item.SiteName });
                    }
                    else
                    {
                        _vm.HotelAndBusinessList.Add(new AddSalesActivityVM.HotelAndBusinessModel() { type = 2, Code = item.SiteCode, Name = item.SiteName });
                    }
                }
            }
        }

        /// <summary>
        /// 选择酒店点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectHotel_OnClick(object sender, RoutedEventArgs e)
        {
            // Only hotels (type 1) are passed to the picker as the preselection.
            List<HHotel> hotelList = new List<HHotel>();
            foreach (AddSalesActivityVM.HotelAndBusinessModel item in _vm.HotelAndBusinessList)
            {
                if (item.type == 1)
                {
                    HHotel hotel = new HHotel();
                    hotel.HotelCode = item.Code;
                    hotel.Name = item.Name;
                    hotelList.Add(hotel);
                }
            }
            SelectHotelView view = new SelectHotelView(hotelList);
            view.ShowDialog();
            // With flag 1, the list is cleared, which also drops any business sites, and refilled
            // with the picked hotels as type 1.
            if (view._vm.flag == 1)
            {
                _vm.HotelAndBusinessList.Clear();
                foreach (HHotel item in view._vm.SelectHotelsList.ToList())
                {
                    _vm.HotelAndBusinessList.Add(new AddSalesActivityVM.HotelAndBusinessModel() { type = 1, Code = item.HotelCode, Name = item.Name });
                }
            }
        }
    }
}
