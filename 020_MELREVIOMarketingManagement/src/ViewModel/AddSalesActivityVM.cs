/*
 * Backs a WPF dialog for creating or editing a marketing sales activity. The constructor stores
 * the mode, the caller's model and its original coupon send time, then runs Init for default
 * selections and Refresh, which in edit mode refills the bound collections from MarketingConnect:
 * member, member-type and guest relations, coupons, and hotels and business sites. ComfirmCommand
 * runs Validate and writes the selections back into the same SalesActivityModel instance. It
 * rebuilds the relation and business rows, then calls AddSalesActivity or EditSalesActivity. The
 * service's reply text decides the notification shown and whether a Close message is sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using ALMERO.SvcModel.Member;
using ALMERO.SvcModel.Marketing;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.CustomControls;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.CommonWindows.ViewModel;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.User;
using MELREVIO.CommonWindows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class AddSalesActivityVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Mode flag. 1 is a new activity: a serial SaleCode is fetched and AddSalesActivity is
        /// called. 2 is an edit and calls EditSalesActivity. Refresh loads stored data for every
        /// value other than 1. The constructor always overwrites the default.
        /// </summary>
        int _isEdit = 1;
        /// <summary>
        /// CouponSendTime as it stood when the dialog opened. ComfirmFunc compares it with the
        /// current value to tell EditSalesActivity whether the send time changed. Two nulls compare
        /// equal, so an empty time left empty counts as unchanged.
        /// </summary>
        DateTime? sendTime;
        public AddSalesActivityVM(YMSalesActivity saleModel, int isEdit)
        {
            _isEdit = isEdit;
            SalesActivityModel = saleModel;
            sendTime = SalesActivityModel.CouponSendTime;
            // Order matters: the model and sendTime must be set first because both methods read
            // SalesActivityModel. Init runs before Refresh so that Refresh can overwrite the
            // default selections for an existing activity.
            Init();
            Refresh();
        }

        #region 公共方法

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            try
            {
                // New activities (mode 1) keep Init's defaults; any other mode rebuilds the form
                // from the stored model and service data.
                if (_isEdit != 1)
                {
                    // A null gift way or sale type is read as 0, which matches the first entry of
                    // each list: consumption return and normal activity.
                    var gifttype = SalesActivityModel.GiftCouponWay ?? 0;
                    var saleType = SalesActivityModel.SaleType ?? 0;
                    //活动类型
                    if (saleType == 1)
                    {
                        // First throws when nothing matches, so the stored SaleType must be 0 or
                        // 1. Below, the stored AdvanceSendDays must likewise be one of
                        // BirthdayList's values (0 to 10, 15, 20 or 30).
                        SelectActivityTypeItem = ActivityTypeList.Where(x => x.Value == saleType).First();
                        SelectBirthdayItem = BirthdayList.First();
                        IsShowCYHideBtn = System.Windows.Visibility.Collapsed;
                        IsShowSendRangeBtn = System.Windows.Visibility.Collapsed;
                        IsShowGiftCouponBtn = System.Windows.Visibility.Collapsed;
                        IsShowCYBtn = System.Windows.Visibility.Collapsed;
                        IsShowBirthdayBtn = System.Windows.Visibility.Visible;
                        var advanceSendDays = SalesActivityModel.AdvanceSendDays ?? 0;
                        SelectBirthdayItem = BirthdayList.Where(x => x.Value == advanceSendDays).First();
                        IsShowSaleBtn = System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        // Activity gift (1) shows the coupon send time and hides the date and
                        // range controls. For any other way the gift selection stays at Init's
                        // first entry, consumption return (0), and the sale date and send range
                        // controls are shown.
                        if (gifttype == 1)//活动赠送
                        {
                            SelectGiftCouponWayItem = GiftCouponWayList.Where(x => x.Value == 1).First();
                            IsShowCYHideBtn = System.Windows.Visibility.Collapsed;
                            IsShowSendRangeBtn = System.Windows.Visibility.Collapsed;
                            IsShowCouponTimeBtn = System.Windows.Visibility.Visible;
                            IsShowSaleBtn = System.Windows.Visibility.Collapsed;
                            IsShowActivitDate = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            IsShowCouponTimeBtn = System.Windows.Visibility.Collapsed;
                            IsShowSaleBtn = System.Windows.Visibility.Visible;
                            IsShowSendRangeBtn = System.Windows.Visibility.Visible;
                        }
                        SelectActivityTypeItem = ActivityTypeList.Where(x => x.Value == saleType).First();
                    }
                    //目标对象加载
                    var dt = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SelectYMMemberRelateForList(new YMMemberRelate() { SaleCode = SalesActivityModel.SaleCode });
                    // TargetMember 1 means members are targeted. TargetMemberType 1 then means
                    // part members and 2 means by type; any other value falls through to all
                    // members.
                    if (SalesActivityModel.TargetMember == 1)//目标会员
                    {
                        IsMember = true;
                        if (SalesActivityModel.TargetMemberType == 1)//部分会员
                        {
                            IsPartMember = true;
                            IsShowMemberNumberBtn = System.Windows.Visibility.Visible;
                            // A null PartMemberNumber is shown as 0.
                            IsMemberNumber = SalesActivityModel.PartMemberNumber ?? 0;
                            // In the part member case every row is copied, including guest rows.
                            // That is why the guest branch below skips this case, avoiding
                            // duplicate entries.
                            foreach (var item in dt)
                            {
                                var model = new MemberModel();
                                model.Type = item.Type;
                                model.CardNo = item.MemberCard;
                                model.AccNo = item.MemberNo;
                                model.Name = item.CustomerName;
                                model.Tel = item.Tel;
                                model.Birthday = item.MemberBirthday;
                                SelectMemberList.Add(model);
                            }
                        }
                        else if (SalesActivityModel.TargetMemberType == 2)//会员类型
                        {
                            // The full member type list is fetched only to look up each saved
                            // type's Level; a type code missing from it leaves Level null.
                            var memberlist = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SearchMemberTypeForList(new MemberTypeModel());
                            IsTypeMember = true;
                            IsShowMemberNumberBtn = System.Windows.Visibility.Visible;

                            // Rows with a MemberTypeCode are type rows whose CustomerName carries
                            // the type name. This mirrors MemTypeRelateInfoList, which stores
                            // TypeName in CustomerName when saving.
                            dt.Where(m => m.MemberTypeCode != null).ToList().ForEach(m =>
                            {
                                var member = memberlist.FirstOrDefault(x => x.TypeCode == m.MemberTypeCode);
                                var model = new MemberTypeModel()
                                {
                                    TypeCode = m.MemberTypeCode,
                                    TypeName = m.CustomerName,
                                    Level = member?.Level,
                                };
                                SelectMemberTypes.Add(model);

                            });
                        }
                        else
                        {
                            // The IsAllMember setter clears the part and type flags through their
                            // fields.
                            IsAllMember = true;//全部会员
                        }
                    }
                    else
                    {
                        IsMember = false;
                    }

                    // GuestMember 1 marks ordinary guests as targets alongside or instead of
                    // members.
                    if (SalesActivityModel.GuestMember == 1)//目标客人
                    {
                        IsGuest = true;
                        // Guest rows (null MemberTypeCode) are added only when the part member
                        // branch has not already copied all rows. With all members plus guests, no
                        // individual guest rows are loaded.
                        if (!IsMember || IsTypeMember)
                        {
                            foreach (var item in dt.Where(m => m.MemberTypeCode == null))
                            {
                                var model = new MemberModel();
                                model.Type = item.Type;
                                model.CardNo = item.MemberCard;
                                model.AccNo = item.MemberNo;
                                model.Name = item.CustomerName;
                                model.Tel = item.Tel;
                                model.Birthday = item.MemberBirthday;
                                SelectMemberList.Add(model);
                            }
                        }
                    }
                    else
                    {
                        IsGuest = false;
                    }

                    //关联的优惠券
                    SalesRelateList = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SearchYMSalesRelatesForList(new YMSalesRelate() { RelateCode = SalesActivityModel.SaleCode });
                    // Each saved coupon relation becomes a visible entry whose CouponBatchNo comes
                    // from the row's RelateCode; ExecCloseCoupon removes entries by that value.
                    foreach (var item in SalesRelateList)
                    {
                        var model = new CoupnonsSelectionModel()
                        {
                            CouponBatchNo = item.RelateCode,
                            CouponName = item.RelateName
                        };
                        CouponManagementList.Add(model);
                    }
                    //酒店和营业点
                    var sub = new YUSubjectionBusiness()
                    {
                        BusinessCode = SalesActivityModel.SaleCode,
                        BusinessType = 4
                    };
                    // A row whose SiteCode equals its HotelCode is a hotel (type 1), otherwise a
                    // business site (type 2). ComfirmFunc writes hotels back with SiteCode and
                    // HotelCode both set to Code, so a saved hotel reloads as a hotel.
                    var subList = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.SearchSubjectionBusForList(sub).ToList();
                    subList.ForEach(y =>
                    {
                        var info = new HotelAndBusinessModel();
                        //酒店
                        if (y.SiteCode == y.HotelCode)
                        {
                            info.Code = y.HotelCode;
                            info.Name = y.SiteName;
                            info.type = 1;
                        }
                        else
                        {
                            info.Code = y.SiteCode;
                            info.Name = y.SiteName;
                            info.type = 2;
                        }
                        HotelAndBusinessList.Add(info);
                    });
                }
            }
            catch (Exception)
            {

                // Service failures propagate unchanged to the caller, which during construction is
                // the constructor.
                throw;
            }
        }
        /// <summary>
        /// 初始数据
        /// </summary>
        private void Init()
        {
            //生日活动
            IsShowBirthdayBtn = System.Windows.Visibility.Collapsed;
            //会员数量
            IsShowMemberNumberBtn = System.Windows.Visibility.Collapsed;
            // Defaults are the first list entries: normal activity (0) and consumption return (0).
            // Without them the getters would return empty models whose Value is null.
            SelectActivityTypeItem = ActivityTypeList.First();
            SelectGiftCouponWayItem = GiftCouponWayList.First();
        }

        #region 确认
        /// <summary>
        /// 确认
        /// </summary>
        RelayCommand _confirmCommand;
        public RelayCommand ComfirmCommand
        {
            get
            {
                // Created once and cached, unlike the two removal commands below, which build a
                // new command on every get.
                return _confirmCommand ?? (_confirmCommand = new RelayCommand(ComfirmFunc));
            }
        }

        /// <summary>
        /// 确认方法
        /// </summary>
        private void ComfirmFunc()
        {
            //校验
            if (!Validate())
            {
                // Validate has already shown its own warning for the failed check.
                return;
            }

            // SaleCode must be assigned before the business, member and type rows are built below,
            // since each copies SalesActivityModel.SaleCode.
            if (_isEdit == 1)//新增
            {
                SalesActivityModel.SaleCode = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.GetCommonSerialCode("YXCXHD");
            }

            SalesActivityModel.SaleType = SelectActivityTypeItem.Value;//活动类型
            //营业点
            var bus = new List<YUSubjectionBusiness>();

            ///活动类型类型
            if (SelectActivityTypeItem.Value == 1)//生日
            {
                // Birthday activities start with the hotel range on and the site range off. The
                // hotel and site loop below can still switch either flag on, and the final flags
                // are written again after it.
                SalesActivityModel.SendRangePms = 1;
                IsPms = true;
                SalesActivityModel.SendRangeCy = 0;
                IsCy = false;
                // A null birthday selection saves as 0 days before the birthday.
                SalesActivityModel.AdvanceSendDays = SelectBirthdayItem.Value ?? 0;
                if (SalesActivityModel.SaleBeginTime != null && SalesActivityModel.SaleEndTime != null)
                {
                    // The birthday window is the sale window moved earlier by the advance days,
                    // and both ends move equally so its length is kept. Example: 7 advance days
                    // and a sale window from the 20th to the 30th of a month give a birthday
                    // window from the 13th to the 23rd.
                    SalesActivityModel.BirthdayBeiginDate = SalesActivityModel.SaleBeginTime.Value.AddDays(-SalesActivityModel.AdvanceSendDays.Value);
                    SalesActivityModel.BirthdayEndDate = SalesActivityModel.SaleEndTime.Value.AddDays(-SalesActivityModel.AdvanceSendDays.Value);

                    #region 验证是否部分会员生日
                    // Only a part member selection has individual birthdays to check. Members
                    // without a recorded birthday are counted as outside the window.
                    if (IsMember && IsPartMember)
                    {
                        var begin = SalesActivityModel.BirthdayBeiginDate.Value;
                        var end = SalesActivityModel.BirthdayEndDate.Value;
                        var memberList = SelectMemberList.Where(x =>
                          {
                              if (x.Birthday == null)
                              {
                                  return true;
                              }
                              // Only month and day are kept. The birthday is placed in each year
                              // the window covers, so 10 May 1990 is inside if 10 May of any such
                              // year is in the window. 29 February counts as 28 February in other
                              // years.
                              return !BirthdayInRange(x.Birthday.Value, begin, end);
                          }).ToList();
                        // Any member outside the window triggers a yes/no prompt, and anything
                        // other than an explicit true cancels before any service call. Fields
                        // already written to SalesActivityModel above stay changed.
                        if (memberList.Count > 0)
                        {
                            var result = UMessageBox.Show("提示", "有会员生日不在活动日期内！是否继续新增活动？");
                            if (result != true)
                            {
                                return;
                            }
                        }
                    }

                    #endregion

                }
            }
            else
            {
                // The gift way is saved only for normal activities; a birthday activity keeps
                // whatever GiftCouponWay the model already held.
                SalesActivityModel.GiftCouponWay = SelectGiftCouponWayItem.Value;//优惠券赠送方式
            }
            // Each chosen hotel or site becomes a YUSubjectionBusiness row. Hotels use their own
            // code as HotelCode, while sites take the logged-in user's HotelCode. A hotel switches
            // IsPms on and a site switches IsCy on; neither flag is switched off here.
            var dt = HotelAndBusinessList.ToList();
            foreach (var item in dt)
            {
                var info = new YUSubjectionBusiness();
                info.BusinessCode = SalesActivityModel.SaleCode;
                if (item.type == 1)
                {
                    IsPms = true;
                    info.HotelCode = item.Code;
                }
                else
                {
                    info.HotelCode = StockUsers.GetStockUser().HotelCode;
                    IsCy = true;
                }
                info.SiteCode = item.Code;
                info.BusinessType = 4;
                info.Creater = StockUsers.GetStockUser().UserId;
                bus.Add(info);
            }

            // Written after the loop so the stored ranges combine the birthday defaults with the
            // chosen units, as 1 or 0.
            SalesActivityModel.SendRangePms = (short)(IsPms ? 1 : 0);
            SalesActivityModel.SendRangeCy = (short)(IsCy ? 1 : 0);
            SalesActivityModel.BusinessList = bus;
            // Cleared first because both relation builders only append. Without this, a second
            // confirm after a failed or cancelled save would send duplicate rows.
            SalesActivityModel.MemberRelateList.Clear();
            if (IsMember)//目标会员
            {
                // TargetMemberType codes are 0 for all members, 1 for part members and 2 by type.
                // If IsMember is set with none of the three flags, TargetMemberType keeps its
                // previous value.
                if (IsAllMember)//全部会员
                {
                    SalesActivityModel.TargetMemberType = 0;
                }
                else if (IsPartMember)//部分会员
                {
                    SalesActivityModel.TargetMemberType = 1;
                    // SelectMemberList can also hold guest rows, so guests chosen alongside part
                    // members are saved by this call.
                    MemRelateInfoList();
                    SalesActivityModel.PartMemberNumber = IsMemberNumber;
                }
                else if (IsTypeMember)//会员类型
                {
                    SalesActivityModel.TargetMemberType = 2;
                    MemTypeRelateInfoList();
                }

                SalesActivityModel.TargetMember = 1;
            }
            else
            {
                SalesActivityModel.TargetMember = 0;
            }
            // Guests without members save their individual rows. The GuestMember value set here is
            // rewritten with the same value by the general assignment below.
            if (IsGuest && !IsMember)//目标客人
            {
                SalesActivityModel.GuestMember = 1;
                MemRelateInfoList();
            }
            // Type members plus guests save the individual guest rows next to the type rows. All
            // members plus guests save no individual rows.
            if (IsGuest && IsMember && IsTypeMember)//类型会员普通客人保存
            {
                MemRelateInfoList();
            }
            SalesActivityModel.GuestMember = (short)(IsGuest ? 1 : 0);
            // Owner fields are taken from the logged-in user on every save, for edits as well as
            // new activities.
            SalesActivityModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            SalesActivityModel.Creater = StockUsers.GetStockUser().UserId;
            SalesActivityModel.SiteCode = StockUsers.GetStockUser().SiteCode;
            // Validate has already rejected a null or blank name, so Trim always has a string
            // here.
            SalesActivityModel.SaleName = SalesActivityModel.SaleName.Trim();
            SalesActivityModel.SalesRelateList = SalesRelateList;
            SalesActivityModel.BusinessSource = StockUsers.GetStockUser().BusinessSource;

            try
            {
                string result = "";
                if (_isEdit == 1)//新增
                {
                    // SaleState 0 is set only for new activities; an edit keeps the stored state.
                    SalesActivityModel.SaleState = 0;
                    result = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.AddSalesActivity(SalesActivityModel);
                }
                else if (_isEdit == 2)
                {
                    //是否跟改活动发放时间
                    var hasEditSendTime = false;
                    // Compared with the value captured in the constructor, so a time changed and
                    // then restored counts as unchanged.
                    if (sendTime != SalesActivityModel.CouponSendTime)
                    {
                        hasEditSendTime = true;
                    }
                    result = MELREVIO.MarketingManagement.ServiceConnect.MarketingConnect.EditSalesActivity(SalesActivityModel, hasEditSendTime);
                }
                // The service answers with text. Text ending in ERROR2 is shown as a warning, and
                // exactly SUCCESS shows success and closes the dialog. The close is a "Close"
                // message sent only to AddSalesActivity recipients. Any other text is shown as an
                // error and the dialog stays open.
                if (result.EndsWith(MarketingConstants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                }
                else if (result.Equals(MarketingConstants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    Messenger.Default.Send<string, AddSalesActivity>("Close");
                }
                else
                {
                    NotificationShow.ShowErrorBox(result);
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// 会员关联的信息
        /// </summary>
        private List<YMMemberRelate> MemRelateInfoList()
        {
            // Appends one relation row per selected member or guest to the model's list and
            // returns that same list. Type and contact fields are copied from the selection, and
            // HotelCode comes from the logged-in user.
            foreach (var item in SelectMemberList)
            {
                var model = new YMMemberRelate();
                model.SaleCode = SalesActivityModel.SaleCode;
                model.Type = item.Type;
                model.MemberCard = item.CardNo;
                model.MemberNo = item.AccNo;
                model.CustomerName = item.Name;
                model.Tel = item.Tel;
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                model.MemberBirthday = item.Birthday;
                SalesActivityModel.MemberRelateList.Add(model);
            }
            return SalesActivityModel.MemberRelateList;
        }

        private List<YMMemberRelate> MemTypeRelateInfoList()
        {
            // Type rows carry the type code in MemberTypeCode and its name in CustomerName, with
            // Type fixed at 2. Refresh tells these rows apart from individual ones by the non-null
            // MemberTypeCode.
            foreach (var item in SelectMemberTypes)
            {
                var model = new YMMemberRelate();
                model.SaleCode = SalesActivityModel.SaleCode;
                model.Type = 2;
                model.CustomerName = item.TypeName;
                model.HotelCode = StockUsers.GetStockUser().HotelCode;
                model.MemberTypeCode = item.TypeCode;
                SalesActivityModel.MemberRelateList.Add(model);
            }
            return SalesActivityModel.MemberRelateList;
        }

        private static bool BirthdayInRange(DateTime birthday, DateTime begin, DateTime end)
        {
            // Tries the birthday's month and day in each calendar year from begin's year through
            // end's year, comparing dates only. Example: a window from the 20th of one year's last
            // month to the 10th of the next year's first month tests both years. A birthday on the
            // 5th of the first month then matches in the second year, and one on the 15th matches
            // in neither.
            for (var year = begin.Year; year <= end.Year; year++)
            {
                var day = Math.Min(birthday.Day, DateTime.DaysInMonth(year, birthday.Month));
                var date = new DateTime(year, birthday.Month, day);
                if (date >= begin.Date && date <= end.Date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 校验
        /// </summary>
        public bool Validate()
        {
            // A false IsValid stops saving with no message of its own. The checks below run in
            // order and stop at the first failure, each showing one warning.
            if (!IsValid)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(SalesActivityModel.SaleName))
            {
                NotificationShow.ShowWarningBox("活动名称不能为空！");
                return false;
            }
            if (!IsMember && !IsGuest)
            {
                NotificationShow.ShowWarningBox("目标对象不能为空！");
                return false;
            }
            if (CouponManagementList.Count <= 0)
            {
                NotificationShow.ShowWarningBox("优惠券选择项不能为空！");
                return false;
            }
            if (HotelAndBusinessList.Count == 0)
            {
                NotificationShow.ShowWarningBox("酒店或者营业点信息不能为空！");
                return false;
            }
            //消费返券或生日活动需要活动日期
            if (SelectGiftCouponWayItem.Value == 0 || SelectActivityTypeItem.Value == 1)
            {
                if (SalesActivityModel.SaleBeginTime == null || SalesActivityModel.SaleEndTime == null)
                {
                    NotificationShow.ShowWarningBox("活动日期不能为空！");
                    return false;
                }
                // Today's midnight, built by formatting and reparsing the current date. A start on
                // today passes even with a time of day, and any earlier day fails.
                var today = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd"));
                if (SalesActivityModel.SaleBeginTime < today)
                {
                    NotificationShow.ShowWarningBox("活动日期开始日期不能小于当前时间！");
                    return false;
                }
                if (SalesActivityModel.SaleBeginTime > SalesActivityModel.SaleEndTime)
                {
                    NotificationShow.ShowWarningBox("活动结束日期必须大于活动结束时间！");
                    return false;
                }
            }
            //生日活动
            if (SelectActivityTypeItem.Value == 1)
            {
                // Whole days from start to end: a start on the 1st and an end on the 10th give 9,
                // so 9 advance days pass and 10 fail. Value cannot throw, because the date check
                // above already required both dates for birthday activities. A null birthday
                // selection makes the comparison false, so it passes.
                var days = (SalesActivityModel.SaleEndTime - SalesActivityModel.SaleBeginTime).Value.Days;
                if (days < SelectBirthdayItem.Value)
                {
                    NotificationShow.ShowWarningBox("生日前发放天数必须小于活动日期之间的天数！");
                    return false;
                }
            }
            //普通活动的活动赠送
            if (SelectGiftCouponWayItem.Value == 1 && SelectActivityTypeItem.Value == 0)
            {
                if (SalesActivityModel.CouponSendTime == null)
                {
                    NotificationShow.ShowWarningBox("优惠券发放时间不能为空！");
                    return false;
                }
                if (SalesActivityModel.CouponSendTime < DateTime.Now)
                {
                    NotificationShow.ShowWarningBox("优惠券发放时间不能小于当前时间！");
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 删除酒店或营业点
        public RelayCommand<object> CloseUnitCommand
        {
            get
            {
                // Rebuilt on each get; the parameter is the unit's Code.
                return new RelayCommand<object>(ExecCloseUnit, CanExecCloseUnit);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="oo"></param>
        private void ExecCloseUnit(object oo)
        {
            // A null parameter makes ToString throw. Only the first unit with that code is
            // removed. An unknown code gives null, which Remove does not find, so nothing changes.
            string code = oo.ToString();
            var model = HotelAndBusinessList.FirstOrDefault(x => x.Code == code);
            HotelAndBusinessList.Remove(model);
        }
        private bool CanExecCloseUnit(object oo)
        {
            // Removal is always allowed.
            return true;
        }

        public RelayCommand<object> CloseCouponCommand
        {
            get
            {
                return new RelayCommand<object>(ExecCloseCoupon, CanExecCloseCoupon);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="oo"></param>
        private void ExecCloseCoupon(object oo)
        {
            // Same pattern as ExecCloseUnit, matching on CouponBatchNo; this changes only the
            // visible list, not SalesRelateList.
            string code = oo.ToString();
            var model = CouponManagementList.FirstOrDefault(x => x.CouponBatchNo == code);
            CouponManagementList.Remove(model);
        }
        private bool CanExecCloseCoupon(object oo)
        {
            return true;
        }
        #endregion
        #endregion
        #region 公共属性

        private YMSalesActivity _SalesActivityModel;
        /// <summary>
        /// 活动信息
        /// </summary>
        public YMSalesActivity SalesActivityModel
        {
            // Lazily created so bindings never read null. The constructor replaces it with the
            // caller's object, which is then modified in place and sent to the service.
            get { return _SalesActivityModel ?? (_SalesActivityModel = new YMSalesActivity()); }
            set
            {
                _SalesActivityModel = value;
                RaisePropertyChanged(nameof(SalesActivityModel));
            }
        }

        private List<YMSalesRelate> _SalesRelateList;
        /// <summary>
        /// 绑定的优惠券
        /// </summary>
        public List<YMSalesRelate> SalesRelateList
        {
            // Coupon relations loaded by Refresh; ComfirmFunc hands this list to the model as
            // SalesRelateList.
            get { return _SalesRelateList ?? (_SalesRelateList = new List<YMSalesRelate>()); }
            set
            {
                _SalesRelateList = value;
                RaisePropertyChanged(nameof(SalesRelateList));
            }
        }

        private List<YMMemberRelate> _MemRelateList;
        /// <summary>
        /// 指定目标对象绑定的信息
        /// </summary>
        public List<YMMemberRelate> MemRelateList
        {
            get { return _MemRelateList ?? (_MemRelateList = new List<YMMemberRelate>()); }
            set
            {
                _MemRelateList = value;
                RaisePropertyChanged(nameof(MemRelateList));
            }
        }

        private List<MemberModel> _SelectMemberList;
        /// <summary>
        /// 已选的会员信
        /// </summary>
        public List<MemberModel> SelectMemberList
        {
            // Individual members and guests chosen as targets. As a plain List, adding to it
            // raises no collection change notification.
            get { return _SelectMemberList ?? (_SelectMemberList = new List<MemberModel>()); }
            set
            {
                _SelectMemberList = value;
                RaisePropertyChanged(nameof(SelectMemberList));
            }
        }

        private ObservableCollection<MemberTypeModel> _memberTypeList;
        /// <summary>
        /// 已选会员类型集合
        /// </summary>
        public ObservableCollection<MemberTypeModel> SelectMemberTypes
        {
            // Member types chosen for a type-based target. Refresh fills it, and
            // MemTypeRelateInfoList turns each entry into a relation row.
            get { return _memberTypeList ?? (_memberTypeList = new ObservableCollection<MemberTypeModel>()); }
            set
            {
                _memberTypeList = value;
                RaisePropertyChanged(nameof(SelectMemberTypes));
            }
        }

        private ObservableCollection<BusinessSiteInfoModel> _businessSiteInfoList;
        /// <summary>
        /// 营业点信息集合
        /// </summary>
        public ObservableCollection<BusinessSiteInfoModel> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<BusinessSiteInfoModel>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged(nameof(BusinessSiteInfoList));
            }
        }
        private BusinessSiteInfoModel _selectBusinessSiteInfo;
        public BusinessSiteInfoModel SelectBusinessSiteInfo
        {
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new BusinessSiteInfoModel()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged(nameof(SelectBusinessSiteInfo));
            }
        }

        private bool _is_pms;
        /// <summary>
        /// Hotel range flag, stored as SendRangePms 1 or 0; IsCy below is the matching site range
        /// flag.
        /// </summary>
        public bool IsPms
        {
            get { return _is_pms; }
            set
            {
                _is_pms = value;
                RaisePropertyChanged(nameof(IsPms));
            }
        }
        private bool _is_cy;
        public bool IsCy
        {
            get { return _is_cy; }
            set
            {
                _is_cy = value;
                RaisePropertyChanged(nameof(IsCy));
            }
        }

        private bool _isMember;
        /// <summary>
        /// Member and guest target flags; Validate requires at least one of them.
        /// </summary>
        public bool IsMember
        {
            get { return _isMember; }
            set
            {
                _isMember = value;
                RaisePropertyChanged(nameof(IsMember));
            }
        }

        private bool _isGuest;
        public bool IsGuest
        {
            get { return _isGuest; }
            set
            {
                _isGuest = value;
                RaisePropertyChanged(nameof(IsGuest));
            }
        }

        #region  权限
        private bool _IsEnable;
        /// <summary>
        /// 按钮是否允许激活
        /// </summary>
        public bool IsEnable
        {
            get { return _IsEnable; }
            set
            {
                _IsEnable = value;
                RaisePropertyChanged("IsEnabled");
            }
        }
        private Visibility _IsShowCYBtn;
        /// <summary>
        /// 营业点控件显示
        /// </summary>
        public Visibility IsShowCYBtn
        {
            // Visibility fields start as Visible, the enum's default, until Init or Refresh
            // collapses them.
            get { return _IsShowCYBtn; }
            set
            {
                _IsShowCYBtn = value;
                RaisePropertyChanged(nameof(IsShowCYBtn));
            }
        }
        private Visibility _IsShowGiftCouponBtn;
        /// <summary>
        /// 签发时间
        /// </summary>
        public Visibility IsShowGiftCouponBtn
        {
            get { return _IsShowGiftCouponBtn; }
            set
            {
                _IsShowGiftCouponBtn = value;
                RaisePropertyChanged(nameof(IsShowGiftCouponBtn));
            }
        }
        private Visibility _IsShowBirthdayBtn;
        /// <summary>
        /// 生日前多少天发放
        /// </summary>
        public Visibility IsShowBirthdayBtn
        {
            get { return _IsShowBirthdayBtn; }
            set
            {
                _IsShowBirthdayBtn = value;
                RaisePropertyChanged(nameof(IsShowBirthdayBtn));
            }
        }
        private Visibility _IsShowSendRangeBtn;
        /// <summary>
        /// 发放范围
        /// </summary>
        public Visibility IsShowSendRangeBtn
        {
            get { return _IsShowSendRangeBtn; }
            set
            {
                _IsShowSendRangeBtn = value;
                RaisePropertyChanged(nameof(IsShowSendRangeBtn));
            }
        }
        private Visibility _IsShowMemberNumberBtn;
        /// <summary>
        /// 部分会员人数
        /// </summary>
        public Visibility IsShowMemberNumberBtn
        {
            get { return _IsShowMemberNumberBtn; }
            set
            {
                _IsShowMemberNumberBtn = value;
                RaisePropertyChanged(nameof(IsShowMemberNumberBtn));
            }
        }
        private Visibility _IsShowAllMemberBtn;
        /// <summary>
        /// 所有会员
        /// </summary>
        public Visibility IsShowAllMemberBtn
        {
            get { return _IsShowAllMemberBtn; }
            set
            {
                _IsShowAllMemberBtn = value;
                RaisePropertyChanged(nameof(IsShowAllMemberBtn));
            }
        }
        private Visibility _IsShowCYHideBtn;
        /// <summary>
        /// 营业点控件显示
        /// </summary>
        public Visibility IsShowCYHideBtn
        {
            get { return _IsShowCYHideBtn; }
            set
            {
                _IsShowCYHideBtn = value;
                RaisePropertyChanged(nameof(IsShowCYHideBtn));
            }
        }
        private Visibility _IsShowCouponTimeBtn;
        /// <summary>
        /// 优惠券发放时间
        /// </summary>
        public Visibility IsShowCouponTimeBtn
        {
            get { return _IsShowCouponTimeBtn; }
            set
            {
                _IsShowCouponTimeBtn = value;
                RaisePropertyChanged(nameof(IsShowCouponTimeBtn));
            }
        }
        private Visibility _IsShowSaleBtn;
        /// <summary>
        /// 活动时间
        /// </summary>
        public Visibility IsShowSaleBtn
        {
            get { return _IsShowSaleBtn; }
            set
            {
                _IsShowSaleBtn = value;
                RaisePropertyChanged(nameof(IsShowSaleBtn));
            }
        }
        private Visibility _IsShowActivitDate;
        /// <summary>
        /// 活动时间
        /// </summary>
        public Visibility IsShowActivitDate
        {
            get { return _IsShowActivitDate; }
            set
            {
                _IsShowActivitDate = value;
                RaisePropertyChanged(nameof(IsShowActivitDate));
            }
        }
        #endregion

        #region 活动类型

        private ObservableCollection<ActivityTypeModel> _ActivityTypeList;
        /// <summary>
        /// 活动类型集合
        /// </summary>
        public ObservableCollection<ActivityTypeModel> ActivityTypeList
        {
            get
            {
                if (_ActivityTypeList == null)
                {
                    // Value 0 is the normal activity and 1 the birthday activity, the codes
                    // written to SaleType and tested throughout the save and validation logic.
                    _ActivityTypeList = new ObservableCollection<ActivityTypeModel>()
                    {
                       new ActivityTypeModel(){ Value=0,  Name="普通活动"},
                       new ActivityTypeModel(){ Value=1 , Name="生日活动"}
                    };
                }
                return _ActivityTypeList;
            }
            set
            {
                _ActivityTypeList = value;
                RaisePropertyChanged(nameof(ActivityTypeList));
            }
        }

        /// <summary>
        /// 活动类型model
        /// </summary>
        public class ActivityTypeModel
        {
            /// <summary>
            /// 值
            /// </summary>
            public short? Value { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
        }
        private ActivityTypeModel _selectActivityTypeItem;
        public ActivityTypeModel SelectActivityTypeItem
        {
            // An unset selection yields an empty model whose Value is null, not one of the list
            // entries.
            get { return _selectActivityTypeItem ?? (_selectActivityTypeItem = new ActivityTypeModel()); }
            set
            {
                _selectActivityTypeItem = value;
                RaisePropertyChanged(nameof(SelectActivityTypeItem));
            }
        }

        #endregion


        #region 优惠券赠送方式

        private ObservableCollection<GiftCouponWayModel> _GiftCouponWayList;
        /// <summary>
        /// 优惠券赠送方式集合
        /// </summary>
        public ObservableCollection<GiftCouponWayModel> GiftCouponWayList
        {
            get
            {
                if (_GiftCouponWayList == null)
                {
                    // Value 0 is consumption return and 1 is activity gift, the codes stored in
                    // GiftCouponWay.
                    _GiftCouponWayList = new ObservableCollection<GiftCouponWayModel>()
                    {
                       new GiftCouponWayModel(){ Value=0,  Name="消费返券"},
                       new GiftCouponWayModel(){ Value=1 , Name="活动赠送"}
                    };
                }
                return _GiftCouponWayList;
            }
            set
            {
                _GiftCouponWayList = value;
                RaisePropertyChanged(nameof(GiftCouponWayList));
            }
        }

        /// <summary>
        /// 优惠券赠送方式model
        /// </summary>
        public class GiftCouponWayModel
        {
            /// <summary>
            /// 值
            /// </summary>
            public short? Value { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
        }
        private GiftCouponWayModel _selectGiftCouponWayItem;
        public GiftCouponWayModel SelectGiftCouponWayItem
        {
            get { return _selectGiftCouponWayItem ?? (_selectGiftCouponWayItem = new GiftCouponWayModel()); }
            set
            {
                _selectGiftCouponWayItem = value;
                RaisePropertyChanged(nameof(SelectGiftCouponWayItem));
            }
        }

        #endregion

        #region 生日前天数

        private ObservableCollection<BirthdayModel> _BirthdayList;
        /// <summary>
        /// 生日前天数集合
        /// </summary>
        public ObservableCollection<BirthdayModel> BirthdayList
        {
            get
            {
                if (_BirthdayList == null)
                {
                    // Values are days before the birthday; Refresh can only select a stored
                    // AdvanceSendDays that appears in this list.
                    _BirthdayList = new ObservableCollection<BirthdayModel>()
                    {
                       new BirthdayModel(){ Value = 0,Name="生日当天"},
                       new BirthdayModel(){ Value = 1,Name="1"},
                       new BirthdayModel(){ Value=2,Name = "2"},
                       new BirthdayModel(){ Value = 3,Name = "3"},
                       new BirthdayModel(){ Value = 4,Name = "4"},
                       new BirthdayModel(){ Value = 5,Name = "5"},
                       new BirthdayModel(){ Value = 6,Name = "6"},
                       new BirthdayModel(){ Value = 7,Name = "7"},
                       new BirthdayModel(){ Value = 8,Name = "8"},
                       new BirthdayModel(){ Value = 9,Name = "9"},
                       new BirthdayModel(){ Value=10,Name = "10"},
                       new BirthdayModel(){ Value = 15,Name = "15"},
                       new BirthdayModel(){ Value = 20,Name = "20"},
                       new BirthdayModel(){ Value = 30,Name = "30"},

                    };
                }
                return _BirthdayList;
            }
            set
            {
                _BirthdayList = value;
                RaisePropertyChanged(nameof(BirthdayList));
            }
        }

        /// <summary>
        /// 生日前天数model
        /// </summary>
        public class BirthdayModel
        {
            /// <summary>
            /// 值
            /// </summary>
            public short? Value { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
        }
        private BirthdayModel _SelectBirthdayItem;
        public BirthdayModel SelectBirthdayItem
        {
            get { return _SelectBirthdayItem ?? (_SelectBirthdayItem = new BirthdayModel()); }
            set
            {
                _SelectBirthdayItem = value;
                RaisePropertyChanged(nameof(SelectBirthdayItem));
            }
        }

        #endregion
        /// <summary>
        /// 验证效验
        /// </summary>
        private bool _isValid;
        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// 全部会员
        /// </summary>
        private bool _IsAllMember;
        public bool IsAllMember
        {
            get { return _IsAllMember; }
            set
            {
                _IsAllMember = value;
                RaisePropertyChanged(nameof(IsAllMember));
                // Setting true clears the other two target modes through their fields, so only
                // this property raises a change notification. Setting false leaves the others
                // unchanged.
                if (_IsAllMember)
                {
                    _IsPartMember = false;
                    _IsTypeMember = false;
                }

            }
        }
        /// <summary>
        /// 部分会员
        /// </summary>
        private bool _IsPartMember;
        public bool IsPartMember
        {
            get { return _IsPartMember; }
            set
            {
                _IsPartMember = value;
                RaisePropertyChanged(nameof(IsPartMember));
                // Same exclusivity rule as IsAllMember, clearing the all and type flags.
                if (_IsPartMember)
                {
                    _IsAllMember = false;
                    _IsTypeMember = false;
                }


            }
        }
        /// <summary>
        /// 会员类型
        /// </summary>
        private bool _IsTypeMember;
        public bool IsTypeMember
        {
            get { return _IsTypeMember; }
            set
            {
                _IsTypeMember = value;
                RaisePropertyChanged(nameof(IsTypeMember));
                // Same exclusivity rule as IsAllMember, clearing the all and part flags.
                if (_IsTypeMember)
                {
                    _IsAllMember = false;
                    _IsPartMember = false;
                }

            }
        }
        /// <summary>
        /// 部分会员人数
        /// </summary>
        private int? _IsMemberNumber;
        public int? IsMemberNumber
        {
            // Saved as PartMemberNumber only for a part member target; null when never set.
            get { return _IsMemberNumber; }
            set
            {
                _IsMemberNumber = value;
                RaisePropertyChanged(nameof(IsMemberNumber));
            }
        }

        private ObservableCollection<HotelAndBusinessModel> _HotelAndBusinessList;
        /// <summary>
        /// 营业点和酒店集合
        /// </summary>
        public ObservableCollection<HotelAndBusinessModel> HotelAndBusinessList
        {
            // Hotels and sites for the activity. Validate requires at least one, and each entry
            // becomes a YUSubjectionBusiness row on save.
            get { return _HotelAndBusinessList ?? (_HotelAndBusinessList = new ObservableCollection<HotelAndBusinessModel>()); }
            set
            {
                _HotelAndBusinessList = value;
                RaisePropertyChanged(nameof(HotelAndBusinessList));
            }
        }
        /// <summary>
        /// 营业点和酒店model
        /// </summary>
        public class HotelAndBusinessModel
        {
            /// <summary>
            /// 站点类型 1酒店 2营业点
            /// </summary>
            public int? type { get; set; }
            /// <summary>
            /// 编号
            /// </summary>
            public string Code { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
        }
        private ObservableCollection<CoupnonsSelectionModel> _CouponManagementList;
        /// <summary>
        /// 优惠券集合
        /// </summary>
        public ObservableCollection<CoupnonsSelectionModel> CouponManagementList
        {
            // Coupons shown in the dialog. Validate requires at least one, and CloseCouponCommand
            // removes entries by CouponBatchNo.
            get { return _CouponManagementList ?? (_CouponManagementList = new ObservableCollection<CoupnonsSelectionModel>()); }
            set
            {
                _CouponManagementList = value;
                RaisePropertyChanged(nameof(CouponManagementList));
            }
        }
        #endregion
    }
}
