/*
 * Backs the dialog that creates or edits a coupon batch: it loads a YMCouponManagement record into
 * bindable properties, lets the user change them, and writes them back before saving through
 * MarketingConnect. The constructor runs Init to set add-mode defaults and then Refresh, which
 * unpacks the record's bit-packed weekdays and check-in ways into checkboxes, loads the hotel's
 * sites and ticks the selected ones. ComfirmCommand runs Validate, and ComfirmFunc then packs the
 * checkboxes back, gets a batch number in add mode, and builds the electronic code list or takes
 * the imported paper list. It also attaches site bindings and calls the add or edit service
 * according to the mode value. ImportCommand fills the paper code list and its count from a child
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight.Command;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.Shared.BaseModel;
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.Dining;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using GalaSoft.MvvmLight.Messaging;

using MELREVIO.MarketingManagement.ChildWindow;
using MELREVIO.MarketingManagement.ServiceConnect;
using System.Windows.Controls;
using System.Windows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    /// <summary>
    /// View model for the coupon batch dialog; its IsValid flag gates Validate. ComfirmFunc changes
    /// the CouponManagementModel instance in place before the service call, so the object passed to
    /// the constructor is modified even when the save is rejected.
    /// </summary>
    public class AddCouponManagementVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// 是否编辑  1 不是 true
        /// </summary>
        public int _isEdit;
        #region

        /// <summary>
        /// Both commands are created on the first read of ComfirmCommand or ImportCommand and then
        /// reused.
        /// </summary>
        private RelayCommand _confirmCommand;
        private RelayCommand _importCommand;
        private YMCouponManagement _couponManagementModel;
        private List<YMCouponRelate> _CouponRelateList;
        private List<YMCoupon> _YMCouponList;
        /// <summary>
        /// These start as Visible, but Init collapses five of them before Refresh decides which to
        /// show again; IsShowCYBtn, IsShowEffectiveTypeBtn and IsShowMinimumBtn stay Visible until
        /// Refresh changes one of the first two, and nothing here changes IsShowMinimumBtn.
        /// </summary>
        private Visibility _IsShowCYBtn = Visibility.Visible;
        private Visibility _IsShowAmountBtn = Visibility.Visible;
        private Visibility _IsShowHideCouponBtn = Visibility.Visible;
        private Visibility _IsShowCheckInWayBtn = Visibility.Visible;
        private Visibility _IsShowNoUseBtn = Visibility.Visible;
        private Visibility _IsShowEffectiveTypeBtn = Visibility.Visible;
        private Visibility _IsShowDuiEffectiveTypeBtn = Visibility.Visible;
        private Visibility _IsShowMinimumBtn = Visibility.Visible;
        private ObservableCollection<BusinessSiteInfoModel> _businessSiteInfoList;
        private BusinessSiteInfoModel _selectBusinessSiteInfo;
        /// <summary>
        /// One flag per weekday checkbox; Refresh fills them from EffectiveWeek and ComfirmFunc
        /// packs them back into it, with Sunday as bit 1 up to Saturday as bit 64.
        /// </summary>
        private bool _isFriday;
        private bool _isModay;
        private bool _isSaturday;
        private bool _isSunday;
        private bool _isThusday;
        private bool _isTuesday;
        private bool _isWendsday;
        private bool _isValid;
        /// <summary>
        /// Date range for the fixed validity type; Validate requires both dates when
        /// SelectEffectiveTypeItem.Value is 0 and rejects a start later than the end.
        /// </summary>
        private DateTime? _beginTime;
        private DateTime? _endTime;
        private bool _isAllDayRoom;
        private bool _isHourRoom;
        private bool _isSpecialRoom;
        /// <summary>
        /// Redemption scope flags: IsPms adds one binding keyed by the hotel code, IsCy adds one
        /// binding per ticked site, and Validate requires at least one of them to be set.
        /// </summary>
        private bool _is_pms;
        private bool _is_cy;
        /// <summary>
        /// Electronic and paper code flags. Each setter clears the other flag when it is set to
        /// true, and ComfirmFunc uses IsElectronCoupon to choose between generated and imported
        /// codes.
        /// </summary>
        private bool _isElectronCoupon;
        private bool _isPaperCoupon;

        //代金券 房券
        private ObservableCollection<CouponTypeModel> _couponTypeList;
        private CouponTypeModel _selectCouponTypeItem;

        //固定有效期 /相对有效期
        private ObservableCollection<EffectiveType> _EffectiveTypeList;
        private EffectiveType _SelectEffectiveTypeItem;

        //优惠券到期提醒
        private bool _isExpirationReminde;
        /// <summary>
        /// Defaults to 7 days for a new batch; outside add mode Refresh replaces it with the stored
        /// ExpirationRemindeDays, which may be null and then fails Validate for the fixed validity
        /// type.
        /// </summary>
        private int? _ExpRemindeDays = 7;
        private bool _IsEnable;
        #endregion

        /// <summary>
        /// isEdit selects the mode used throughout: 1 keeps the defaults, generates a batch number
        /// and calls AddCouponManagement, and 2 loads the stored values and calls
        /// EditCouponManagement. The model is assigned first because Refresh reads it.
        /// </summary>
        public AddCouponManagementVM(YMCouponManagement couponManagement, int isEdit)
        {
            _isEdit = isEdit;

            this.CouponManagementModel = couponManagement;

            // Init must run before Refresh: it sets the add-mode defaults and the first list
            // entries, and Refresh then overrides only the values the record carries.
            Init();

            this.Refresh(couponManagement);
        }

        public void Refresh(YMCouponManagement couponManagement)
        {
            try
            {
                // A null EffectiveWeek becomes 0x7F, the sum of the seven bits 1 to 64 that
                // ComfirmFunc writes, so every day starts checked; the value is narrowed to byte
                // before the flags cast.
                MarketingConstants.DayOfWeek week = (MarketingConstants.DayOfWeek)(byte)(couponManagement.EffectiveWeek ?? 0x7F);
                //SUN 星期日
                this.IsSunday = week.HasFlag(MarketingConstants.DayOfWeek.Sunday);
                this.IsModay = week.HasFlag(MarketingConstants.DayOfWeek.Monday);
                this.IsTuesday = week.HasFlag(MarketingConstants.DayOfWeek.Tuesday);
                this.IsWendsday = week.HasFlag(MarketingConstants.DayOfWeek.Wendsday);
                this.IsThusday = week.HasFlag(MarketingConstants.DayOfWeek.Thusday);
                this.IsFriday = week.HasFlag(MarketingConstants.DayOfWeek.Friday);
                this.IsSaturday = week.HasFlag(MarketingConstants.DayOfWeek.Saturday);
                // Only room coupons (type 1) restore the check-in way and change the type
                // selector; for any other type the voucher entry chosen by Init stays selected.
                if (CouponManagementModel.CouponType == 1)
                {
                    {
                        // A null CheckInWay becomes 7, the sum of bits 1, 2 and 4 that ComfirmFunc
                        // writes for all-day, hourly and special rooms, so all three start
                        // checked.
                        var CheckInWay = (MarketingConstants.CheckInWay)(byte)(couponManagement.CheckInWay ?? 7);
                        this.IsAllDayRoom = CheckInWay.HasFlag(MarketingConstants.CheckInWay.IsAllDayRoom);
                        this.IsHourRoom = CheckInWay.HasFlag(MarketingConstants.CheckInWay.IsHourRoom);
                        this.IsSpecialRoom = CheckInWay.HasFlag(MarketingConstants.CheckInWay.IsSpecialRoom);

                        this.IsShowCheckInWayBtn = Visibility.Visible;
                        // First throws if no CouponTypeList entry has the stored value; with the
                        // built-in list, value 1 matches the room coupon entry.
                        this.SelectCouponTypeItem = CouponTypeList.Where(x => x.Value == CouponManagementModel.CouponType).First();
                    }
                }

                //编辑状态下为增加的优惠券有效时间赋 0
                if (this._isEdit == 1)
                {
                    // In add mode both send-day counts start at 0, whatever the passed record
                    // holds.
                    this.CouponManagementModel.SendBeginDays = 0;
                    this.CouponManagementModel.SendEndDays = 0;
                }

                // A null minimum spend becomes 0, so the later > 0 test and the saved record never
                // see null.
                CouponManagementModel.MinimumLimitMoney = CouponManagementModel.MinimumLimitMoney == null ? 0 : CouponManagementModel.MinimumLimitMoney;
                //非编辑状态
                if (this._isEdit != 1)
                {
                    // Stored 0/1 flags are mapped onto checkboxes here; any stored value other
                    // than 1 counts as off.
                    if (CouponManagementModel.ExpirationReminde == 1)
                    {
                        this.IsExpirationReminde = true;
                    }
                    else
                    {
                        this.IsExpirationReminde = false;
                    }
                    this.ExpRemindeDays = CouponManagementModel.ExpirationRemindeDays;

                    // This branch only shows the two buttons; a zero minimum leaves them collapsed
                    // as Init set them.
                    if (CouponManagementModel.MinimumLimitMoney > 0)
                    {
                        this.IsShowHideCouponBtn = Visibility.Visible;
                        this.IsShowNoUseBtn = Visibility.Visible;
                    }

                    this.BeginTime = CouponManagementModel.EffectiveBeiginDate;
                    this.EndTime = CouponManagementModel.EffectiveEndDate;
                    // IsShowCYBtn is collapsed only when the stored CY scope is off; in add mode
                    // it stays Visible.
                    if (CouponManagementModel.VerificateRangeCy == 1)
                    {
                        this.IsCy = true;
                    }
                    else
                    {
                        this.IsCy = false;
                        this.IsShowCYBtn = Visibility.Collapsed;
                    }

                    if (CouponManagementModel.VerificateRangePms == 1)
                    {
                        this.IsPms = true;
                    }
                    else
                    {
                        this.IsPms = false;
                    }

                    // CouponProperty 1 is paper and any other value is electronic; setting one
                    // flag clears the other through the setters.
                    if (CouponManagementModel.CouponProperty == 1)
                    {
                        this.IsPaperCoupon = true;
                        this.IsShowAmountBtn = Visibility.Visible;
                    }
                    else
                    {
                        this.IsElectronCoupon = true;
                    }

                    // EffectiveType 1 selects the relative validity entry and swaps which of the
                    // two validity button groups is visible; otherwise the fixed entry chosen by
                    // Init stays selected.
                    if (CouponManagementModel.EffectiveType == 1)
                    {
                        this.SelectEffectiveTypeItem = EffectiveTypeList.Where(x => x.Value == CouponManagementModel.EffectiveType).First();
                        this.IsShowDuiEffectiveTypeBtn = Visibility.Visible;
                        this.IsShowEffectiveTypeBtn = Visibility.Collapsed;
                    }
                    else
                    {
                        this.IsShowDuiEffectiveTypeBtn = Visibility.Collapsed;
                        this.IsShowEffectiveTypeBtn = Visibility.Visible;
                    }
                    // Existing range relations are reloaded by batch number only outside add mode;
                    // in add mode the list stays empty from its getter, and ComfirmFunc later
                    // stamps every item with the final batch number.
                    this.CouponRelateList = MarketingConnect.SearchCouponRelateForList(new YMCouponRelate
                    {
                        CouponBatchNo = this.CouponManagementModel.CouponBatchNo
                    });
                }

                //酒店站点列表
                this.BusinessSiteInfoList = MarketingConnect.SearchBusinessSite(new BusinessSiteInfoModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    IsDelete = 0,
                    State = 1
                });

                // The site list, queried for the current hotel with IsDelete 0 and State 1, is
                // loaded in both modes; edit mode ticks only the sites that already have a
                // binding, and add mode ticks all of them.
                if (_isEdit != 1)
                {
                    //已选站点 初始化
                    if (this.BusinessSiteInfoList != null && this.BusinessSiteInfoList.Count > 0)
                    {
                        // Bindings are looked up with BusinessType 3 and the batch number as
                        // BusinessCode, which is the same key ComfirmFunc writes.
                        MarketingConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                        {
                            BusinessCode = CouponManagementModel.CouponBatchNo,
                            BusinessType = 3,
                            HotelCode = StockUsers.GetStockUser().HotelCode
                        }).ToList().ForEach(y =>
                        {
                            // Bindings whose SiteCode matches no loaded site are skipped, so the
                            // hotel-level binding written for PMS scope is ignored unless a site
                            // has the same code.
                            var siteInfo = this.BusinessSiteInfoList.Where(z => z.SiteCode == y.SiteCode).FirstOrDefault();
                            if (siteInfo != null)
                            {
                                siteInfo.IsSelected = true;
                            }
                        });
                    }
                }
                else
                {
                    foreach (var siteInfo in this.BusinessSiteInfoList)
                    {
                        siteInfo.IsSelected = true;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Add-mode defaults: both scopes, electronic codes and the expiry reminder are on, the
        /// optional button groups are hidden, and the first entry of each selector list is chosen
        /// (voucher and fixed validity).
        /// </summary>
        private void Init()
        {
            IsCy = true;
            IsPms = true;
            IsElectronCoupon = true;
            IsExpirationReminde = true;

            IsShowHideCouponBtn = Visibility.Collapsed;
            IsShowNoUseBtn = Visibility.Collapsed;
            IsShowAmountBtn = Visibility.Collapsed;
            IsShowCheckInWayBtn = Visibility.Collapsed;
            IsShowDuiEffectiveTypeBtn = Visibility.Collapsed;

            // Reading these lists builds their two built-in entries on first access, so First
            // always has an entry to return here.
            SelectCouponTypeItem = CouponTypeList.First();
            SelectEffectiveTypeItem = EffectiveTypeList.First();
        }

        #region 验证
        /// <summary>
        /// Checks run in order and stop at the first failure after showing one warning box;
        /// ComfirmFunc continues only when this returns true.
        /// </summary>
        public bool Validate()
        {
            // IsValid starts false and changes only through its setter, so saving stays blocked
            // until it is set true; this check shows no message.
            if (!IsValid)
                return false;

            if (string.IsNullOrWhiteSpace(CouponManagementModel.CouponName))
            {
                NotificationShow.ShowWarningBox("名称不能为空！");
                return false;
            }
            // Amount is the number of codes to generate, or the count of imported paper codes, so
            // it must be positive.
            if (CouponManagementModel.Amount <= 0)
            {
                NotificationShow.ShowWarningBox("数量不能为零！");
                return false;
            }
            // At least one weekday is required, so EffectiveWeek is never saved as 0.
            if (!IsSunday && !IsModay && !IsTuesday && !IsWendsday && !IsThusday && !IsFriday && !IsSaturday)
            {
                NotificationShow.ShowWarningBox("至少选择一个有效星期！");
                return false;
            }
            // Value 0 is the fixed validity type, which needs both dates because ComfirmFunc
            // derives the reminder time from EndTime.
            if (SelectEffectiveTypeItem.Value == 0 && (BeginTime == null || EndTime == null))
            {
                NotificationShow.ShowWarningBox("有效日期不能为空！");
                return false;
            }
            // ComfirmFunc also reads ExpRemindeDays.Value for the fixed type.
            if (SelectEffectiveTypeItem.Value == 0 && ExpRemindeDays == null)
            {
                NotificationShow.ShowWarningBox("到期提醒天数不能为空！");
                return false;
            }
            // The order check runs for either validity type whenever both dates are set; equal
            // dates pass.
            if (BeginTime != null && EndTime != null)
            {
                if (BeginTime > EndTime)
                {
                    NotificationShow.ShowWarningBox("有效日期终止日期必须大于起始日期！");
                    return false;
                }
            }

            // With both scopes off ComfirmFunc would write no binding at all, so this is rejected.
            if (!IsPms && !IsCy)
            {
                NotificationShow.ShowWarningBox("核销范围不能为空！");
                return false;
            }

            // Check-in way is required only for room coupons; vouchers skip it, and ComfirmFunc
            // leaves CheckInWay untouched for them.
            if (SelectCouponTypeItem.Value == 1 && !IsAllDayRoom && !IsHourRoom && !IsSpecialRoom)
            {
                NotificationShow.ShowWarningBox("入住方式不允许为空！");
                return false;
            }

            return true;
        }

        #endregion

        #region 保存-确定

        #region RelayCommand 创建页
        /// <summary>
        /// 保存
        /// </summary>
        public RelayCommand ComfirmCommand
        {
            get
            {
                // RelayCommand gets no can-execute predicate, so the command is always enabled and
                // invalid input is caught by Validate inside ComfirmFunc.
                return this._confirmCommand ?? (this._confirmCommand = new RelayCommand(ComfirmFunc));
            }
        }

        #endregion
        #region 执行方法
        /// <summary>
        /// Copies view state onto CouponManagementModel, builds its code, binding and relation
        /// lists, then calls the add or edit service. The steps are ordered so the batch number
        /// exists before anything copies it.
        /// </summary>
        private void ComfirmFunc()
        {
            if (!Validate())
                return;
            // Packs the weekday checkboxes into bits: Monday and Friday give 2 + 32 = 34, and all
            // seven days give 127.
            CouponManagementModel.EffectiveWeek = (short)((IsSunday ? 1 : 0) + (IsModay ? 2 : 0) + (IsTuesday ? 4 : 0) + (IsWendsday ? 8 : 0) + (IsThusday ? 16 : 0) + (IsFriday ? 32 : 0) + (IsSaturday ? 64 : 0));
            CouponManagementModel.CouponType = SelectCouponTypeItem.Value;
            if (SelectCouponTypeItem.Value == 1)
            {
                // Same packing for check-in ways: all-day plus hourly rooms give 1 + 2 = 3.
                CouponManagementModel.CheckInWay = (short)((IsAllDayRoom ? 1 : 0) + (IsHourRoom ? 2 : 0) + (IsSpecialRoom ? 4 : 0));
            }
            // Hotel, creator and site come from the current user on every save, so an edited batch
            // takes the values of whoever saves it.
            CouponManagementModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            CouponManagementModel.Creater = StockUsers.GetStockUser().UserId;
            CouponManagementModel.SiteCode = StockUsers.GetStockUser().SiteCode;
            CouponManagementModel.VerificateRangePms = (short)(IsPms ? 1 : 0);
            CouponManagementModel.VerificateRangeCy = (short)(IsCy ? 1 : 0);
            if (IsExpirationReminde)
            {
                CouponManagementModel.ExpirationReminde = 1;
            }
            else
            {
                CouponManagementModel.ExpirationReminde = 0;
            }
            // Dates and reminder days are copied for both validity types; only the fixed type also
            // sets ExpirationRemindeTime.
            CouponManagementModel.EffectiveBeiginDate = BeginTime;
            CouponManagementModel.EffectiveEndDate = EndTime;
            CouponManagementModel.ExpirationRemindeDays = ExpRemindeDays;
            if (SelectEffectiveTypeItem.Value == 1)
            {
                CouponManagementModel.EffectiveType = 1;
            }
            else
            {
                CouponManagementModel.EffectiveType = 0;
                // The reminder time is EndTime minus ExpRemindeDays. For example, an end date of
                // the 20th with 7 days gives the 13th. Validate ensures ExpRemindeDays has a value here.
                CouponManagementModel.ExpirationRemindeTime = EndTime.Value.AddDays(-ExpRemindeDays.Value);
            }
            //编辑状态 ，根据优惠劵类型生成对应的编码
            if (this._isEdit == 1)
            {
                // A new batch number is fetched only in add mode, and it is fetched before the
                // steps below because the code list, the bindings and the relations all copy
                // CouponBatchNo.
                if (SelectCouponTypeItem.Value == 0)//代金劵 D
                {
                    CouponManagementModel.CouponBatchNo = MarketingConnect.GetCouponSerialCode("D");
                }
                else if (SelectCouponTypeItem.Value == 1)//房劵 F
                {
                    CouponManagementModel.CouponBatchNo = MarketingConnect.GetCouponSerialCode("F");
                }
            }

            // Electronic batches get freshly generated codes; paper batches send the list imported
            // through ImportCommand, which is empty if nothing was imported.
            if (IsElectronCoupon)
            {
                CouponManagementModel.CouponProperty = 0;
                CouponManagementModel.CouponList = getCouponList();
            }
            else
            {
                CouponManagementModel.CouponProperty = 1;
                CouponManagementModel.CouponList = YMCouponList;
            }

            // Each binding uses BusinessType 3 with the batch number as BusinessCode, the key
            // Refresh reads back.
            List<YUSubjectionBusiness> businessList = new List<YUSubjectionBusiness>();
            if (IsCy)
            {
                // CY scope writes one binding for each ticked site.
                foreach (var siteInfo in this.BusinessSiteInfoList)
                {
                    if (siteInfo.IsSelected == true)
                    {
                        YUSubjectionBusiness business = new YUSubjectionBusiness();
                        business.BusinessCode = CouponManagementModel.CouponBatchNo;
                        business.BusinessType = 3;
                        business.SiteCode = siteInfo.SiteCode;
                        business.HotelCode = StockUsers.GetStockUser().HotelCode;
                        business.Creater = StockUsers.GetStockUser().UserId;
                        businessList.Add(business);
                    }
                }
            }
            // PMS scope writes a single binding whose SiteCode is the hotel code rather than a
            // site code.
            if (IsPms)
            {
                YUSubjectionBusiness business = new YUSubjectionBusiness();
                business.BusinessCode = CouponManagementModel.CouponBatchNo;
                business.BusinessType = 3;
                business.SiteCode = StockUsers.GetStockUser().HotelCode;
                business.HotelCode = StockUsers.GetStockUser().HotelCode;
                business.Creater = StockUsers.GetStockUser().UserId;
                businessList.Add(business);
            }
            CouponManagementModel.BusinessList = businessList;
            // Relations loaded by Refresh are stamped again so they carry the batch number being
            // saved.
            foreach (var couponRelate in this.CouponRelateList)
            {
                couponRelate.CouponBatchNo = CouponManagementModel.CouponBatchNo;
            }
            CouponManagementModel.CouponRelateList = this.CouponRelateList;
            CouponManagementModel.BusinessSource = StockUsers.GetStockUser().BusinessSource;


            try
            {
                String result = "";

                // Add mode also resets DiscountState to 0 before the record is sent.
                if (this._isEdit == 1)
                {
                    CouponManagementModel.DiscountState = 0;
                    result = MarketingConnect.AddCouponManagement(CouponManagementModel);
                }
                // Edit mode sends the record with the batch number it already had.
                if (this._isEdit == 2)
                {
                    result = MarketingConnect.EditCouponManagement(CouponManagementModel);
                }

                // The service answers with a string: one ending in MarketingConstants.ERROR2 is
                // shown as a warning, an exact SUCCESS as a success, and anything else as an
                // error.
                if (result.EndsWith(MarketingConstants.ERROR2))
                {
                    NotificationShow.ShowWarningBox(result);
                }
                else if (result.Equals(MarketingConstants.SUCCESS))
                {
                    NotificationShow.ShowSuccessBox(result);
                    // Only after success is the "Close" message sent, addressed through MVVM Light
                    // to recipients of type AddCouponManagement; on any other result no message is
                    // sent and the entered values remain.
                    Messenger.Default.Send<string, AddCouponManagement>("Close");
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
        /// 电子劵优惠劵列表
        /// </summary>
        /// <returns></returns>
        private List<YMCoupon> getCouponList()
        {
            // The code prefix is the five characters that follow the first character of the batch
            // number; an empty batch number gives an empty prefix.
            string couponNo = "";
            if (!string.IsNullOrWhiteSpace(CouponManagementModel.CouponBatchNo))
            {
                couponNo = CouponManagementModel.CouponBatchNo.Substring(1, 5);
            }
            List<YMCoupon> result = new List<YMCoupon>();
            HashSet<string> usedNos = new HashSet<string>();
            // Each code is the prefix plus a four-digit number from 1000 to 9999 drawn from a
            // cryptographic generator, which gives 9000 possible suffixes per batch.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                // One code is made per unit of Amount, each with Amount 1 and State 0.
                for (int i = 0; i < CouponManagementModel.Amount; i++)
                {
                    YMCoupon ymCoupon = new YMCoupon();
                    ymCoupon.CouponBatchNo = CouponManagementModel.CouponBatchNo;
                    string no;
                    do
                    {
                        // usedNos.Add returns false for a repeat, and the loop then draws again,
                        // but only while fewer than 9000 distinct codes exist, which keeps the
                        // loop finite.
                        no = couponNo + NextRandom(rng, 1000, 10000).ToString();
                    } while (!usedNos.Add(no) && usedNos.Count < 10000 - 1000);
                    ymCoupon.CouponNo = no;
                    ymCoupon.Amount = 1;
                    ymCoupon.State = 0;
                    result.Add(ymCoupon);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a uniform integer in [minValue, maxValue) by drawing 32-bit random values and
        /// rejecting some of them; maxValue must be greater than minValue.
        /// </summary>
        private static int NextRandom(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            uint range = (uint)(maxValue - minValue);
            // limit is the largest multiple of range that fits in a uint; draws at or above it are
            // rejected so every remainder is equally likely. For range 9000, uint.MaxValue % 9000
            // is 5295, so limit is 4294962000.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            // Example: a draw of 12345 gives 12345 % 9000 = 3345, plus 1000 returns 4345.
            return (int)(minValue + value % range);
        }
        #endregion

        #endregion

        #region 导入
        public RelayCommand ImportCommand
        {
            get
            {
                return this._importCommand ?? (this._importCommand = new RelayCommand(ImportFunc));
            }
        }
        /// <summary>
        /// Opens the import dialog modally; ShowDialog blocks until the dialog closes.
        /// </summary>
        public void ImportFunc()
        {
            try
            {
                ImportCouponView importCouponView = new ImportCouponView();
                importCouponView.ShowDialog();
                // Only a successful import replaces the paper code list, and Amount is set to its
                // count so that Validate's positive check applies to the imported codes.
                if (importCouponView.ViewModel.IsImported)
                {
                    this.YMCouponList = importCouponView.ViewModel.CouponList;
                    this.CouponManagementModel.Amount = importCouponView.ViewModel.CouponList.Count();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region 字段 属性

        public YMCouponManagement CouponManagementModel
        {
            // Never returns null: reading it before assignment creates an empty model.
            get { return this._couponManagementModel ?? (this._couponManagementModel = new YMCouponManagement()); }
            set
            {
                this._couponManagementModel = value;
                RaisePropertyChanged("CouponManagementModel");
            }
        }

        /// <summary>
        /// 优惠劵适应范围 集团ID/门店ID列表，集团ID为成功发行的集团劵
        /// </summary>
        public List<YMCouponRelate> CouponRelateList
        {
            // Created on first read, so ComfirmFunc can loop over it even in add mode, where
            // Refresh does not load it.
            get { return this._CouponRelateList ?? (this._CouponRelateList = new List<YMCouponRelate>()); }
            set
            {
                this._CouponRelateList = value;
                RaisePropertyChanged("CouponRelateList");
            }
        }

        /// <summary>
        /// 优惠劵 电子码列表
        /// </summary>
        public List<YMCoupon> YMCouponList
        {
            // Created empty on first read and sent as the paper code list when nothing was
            // imported.
            get { return this._YMCouponList ?? (this._YMCouponList = new List<YMCoupon>()); }
            set
            {
                this._YMCouponList = value;
                RaisePropertyChanged("YMCouponList");
            }
        }


        /// <summary>
        /// Each Visibility setter raises change notification on every set, even when the value is
        /// unchanged.
        /// </summary>
        public Visibility IsShowCYBtn
        {
            get
            {
                return _IsShowCYBtn;
            }
            set
            {
                _IsShowCYBtn = value;
                RaisePropertyChanged("IsShowCYBtn");
            }
        }
        public Visibility IsShowAmountBtn
        {
            get
            {
                return _IsShowAmountBtn;
            }
            set
            {
                _IsShowAmountBtn = value;
                RaisePropertyChanged("IsShowAmountBtn");
            }
        }
        public Visibility IsShowHideCouponBtn
        {
            get
            {
                return _IsShowHideCouponBtn;
            }
            set
            {
                _IsShowHideCouponBtn = value;
                RaisePropertyChanged("IsShowHideCouponBtn");
            }
        }
        public Visibility IsShowCheckInWayBtn
        {
            get
            {
                return _IsShowCheckInWayBtn;
            }
            set
            {
                _IsShowCheckInWayBtn = value;
                RaisePropertyChanged("IsShowCheckInWayBtn");
            }
        }
        public Visibility IsShowNoUseBtn
        {
            get
            {
                return _IsShowNoUseBtn;
            }
            set
            {
                _IsShowNoUseBtn = value;
                RaisePropertyChanged("IsShowNoUseBtn");
            }
        }
        public Visibility IsShowEffectiveTypeBtn
        {
            get
            {
                return _IsShowEffectiveTypeBtn;
            }
            set
            {
                _IsShowEffectiveTypeBtn = value;
                RaisePropertyChanged("IsShowEffectiveTypeBtn");
            }
        }
        public Visibility IsShowDuiEffectiveTypeBtn
        {
            get
            {
                return _IsShowDuiEffectiveTypeBtn;
            }
            set
            {
                _IsShowDuiEffectiveTypeBtn = value;
                RaisePropertyChanged("IsShowDuiEffectiveTypeBtn");
            }
        }
        public Visibility IsShowMinimumBtn
        {
            get
            {
                return _IsShowMinimumBtn;
            }
            set
            {
                _IsShowMinimumBtn = value;
                RaisePropertyChanged("IsShowMinimumBtn");
            }
        }

        /// <summary>
        /// 酒店站点列表
        /// </summary>
        public ObservableCollection<BusinessSiteInfoModel> BusinessSiteInfoList
        {
            get
            {
                // Never null on read; Refresh replaces it with the service result.
                return _businessSiteInfoList ??
                       (_businessSiteInfoList = new ObservableCollection<BusinessSiteInfoModel>());
            }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }


        /// <summary>
        /// 选中的酒店站点
        /// </summary>
        public BusinessSiteInfoModel SelectBusinessSiteInfo
        {
            get
            {
                // Falls back to a new empty site model instead of returning null.
                return _selectBusinessSiteInfo ??
                       (_selectBusinessSiteInfo = new BusinessSiteInfoModel());
            }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }

        /// <summary>
        /// 是否勾选 周五
        /// </summary>
        public bool IsFriday
        {
            get
            {
                return _isFriday;
            }
            set
            {
                _isFriday = value;
                RaisePropertyChanged("IsFriday");
            }
        }

        /// <summary>
        /// 是否勾选 周一
        /// </summary>
        public bool IsModay
        {
            get
            {
                return _isModay;
            }
            set
            {
                _isModay = value;
                RaisePropertyChanged("IsModay");
            }
        }

        /// <summary>
        /// 是否勾选 周六
        /// </summary>
        public bool IsSaturday
        {
            get
            {
                return _isSaturday;
            }
            set
            {
                _isSaturday = value;
                RaisePropertyChanged("IsSaturday");
            }
        }

        /// <summary>
        /// 是否勾选 周日
        /// </summary>
        public bool IsSunday
        {
            get
            {
                return _isSunday;
            }
            set
            {
                _isSunday = value;
                RaisePropertyChanged("IsSunday");
            }
        }

        /// <summary>
        /// 是否勾选 周四
        /// </summary>
        public bool IsThusday
        {
            get
            {
                return _isThusday;
            }
            set
            {
                _isThusday = value;
                RaisePropertyChanged("IsThusday");
            }
        }

        /// <summary>
        /// 是否勾选 周二
        /// </summary>
        public bool IsTuesday
        {
            get
            {
                return _isTuesday;
            }
            set
            {
                _isTuesday = value;
                RaisePropertyChanged("IsTuesday");
            }
        }

        /// <summary>
        /// 是否勾选 周三
        /// </summary>
        public bool IsWendsday
        {
            get
            {
                return _isWendsday;
            }
            set
            {
                _isWendsday = value;
                RaisePropertyChanged("IsWendsday");
            }
        }

        #region 验证相关

        /// <summary>
        /// Checked first by Validate; it stays false until it is set through this setter.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
                RaisePropertyChanged("IsValid");
            }
        }
        /// <summary>
        /// 优惠券开始时间
        /// </summary>
        public DateTime? BeginTime
        {
            get
            {
                return _beginTime;
            }
            set
            {
                _beginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        /// <summary>
        /// 优惠券失效时间
        /// </summary>
        public DateTime? EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 是否勾选 全日房
        /// </summary>
        public bool IsAllDayRoom
        {
            get
            {
                return _isAllDayRoom;
            }
            set
            {
                _isAllDayRoom = value;
                RaisePropertyChanged("IsAllDayRoom");
            }
        }

        /// <summary>
        /// 是否勾选 钟点房
        /// </summary>
        public bool IsHourRoom
        {
            get
            {
                return _isHourRoom;
            }
            set
            {
                _isHourRoom = value;
                RaisePropertyChanged("IsHourRoom");
            }
        }

        /// <summary>
        /// 是否勾选 特惠房
        /// </summary>
        public bool IsSpecialRoom
        {
            get
            {
                return _isSpecialRoom;
            }
            set
            {
                _isSpecialRoom = value;
                RaisePropertyChanged("IsSpecialRoom");
            }
        }

        /// <summary>
        /// 核销范围 PMS
        /// </summary>
        public bool IsPms
        {
            get { return _is_pms; }
            set
            {
                _is_pms = value;
                RaisePropertyChanged("IsPms");
            }
        }

        /// <summary>
        /// 核销范围 CY
        /// </summary>
        public bool IsCy
        {
            get { return _is_cy; }
            set
            {
                _is_cy = value;
                RaisePropertyChanged("IsCy");
            }
        }

        /// <summary>
        /// 电子码
        /// </summary>
        public bool IsElectronCoupon
        {
            get
            {
                return _isElectronCoupon;
            }
            set
            {
                _isElectronCoupon = value;
                RaisePropertyChanged("IsElectronCoupon");
                // Setting true clears IsPaperCoupon; that nested setter finds its own value false
                // and does not call back into this one.
                if (IsElectronCoupon)
                {
                    IsPaperCoupon = false;
                }
            }
        }

        /// <summary>
        /// 纸质码
        /// </summary>
        public bool IsPaperCoupon
        {
            get
            {
                return _isPaperCoupon;
            }
            set
            {
                _isPaperCoupon = value;
                RaisePropertyChanged("IsPaperCoupon");
                // Setting true clears IsElectronCoupon; that nested setter finds its own value
                // false and does not call back into this one.
                if (IsPaperCoupon)
                {
                    IsElectronCoupon = false;
                }
            }
        }

        #endregion

        #region 优惠券种类

        /// <summary>
        /// 优惠券种类列表
        /// </summary>
        public ObservableCollection<CouponTypeModel> CouponTypeList
        {
            get
            {
                if (_couponTypeList == null)
                {
                    // Built once on first read: value 0 is the voucher and 1 the room coupon, the
                    // values that Validate, Refresh and ComfirmFunc compare against.
                    _couponTypeList = new ObservableCollection<CouponTypeModel>
                    {
                        new CouponTypeModel{
                            Value=0,
                            Name="代金券"
                        },new CouponTypeModel{
                            Value=1,
                            Name="房券"
                        }
                    };
                }
                return _couponTypeList;
            }
            set
            {
                _couponTypeList = value;
                RaisePropertyChanged("CouponTypeList");
            }
        }

        /// <summary>
        /// 优惠券种类选择列表
        /// </summary>
        public CouponTypeModel SelectCouponTypeItem
        {
            get
            {
                // Falls back to a new entry with a null Value instead of returning null; a null
                // Value equals neither 0 nor 1 in the checks that follow.
                return _selectCouponTypeItem ??
                       (_selectCouponTypeItem = new CouponTypeModel());
            }
            set
            {
                _selectCouponTypeItem = value;
                RaisePropertyChanged("SelectCouponTypeItem");
            }
        }

        #endregion

        /// <summary>
        /// Selector item for the coupon type; ComfirmFunc copies Value into CouponType on save.
        /// </summary>
        public class CouponTypeModel
        {
            /// <summary>
            /// 值
            /// </summary>
            public short? Value { get; set; }
            /// <summary>
            /// 描述
            /// </summary>
            public string Name { get; set; }
        }

        #region 有效时间类型

        /// <summary>
        /// 有效时间类型列表
        /// </summary>
        public ObservableCollection<EffectiveType> EffectiveTypeList
        {
            get
            {
                if (_EffectiveTypeList == null)
                {
                    // Built once on first read: 0 is fixed validity and 1 is relative validity,
                    // matching the EffectiveType values Refresh and ComfirmFunc use.
                    _EffectiveTypeList = new ObservableCollection<EffectiveType>
                    {
                        new EffectiveType{
                            Value=0,
                            Name="固定有效期"
                        },new EffectiveType{
                            Value=1,
                            Name="相对有效期"
                        }
                    };
                }
                return _EffectiveTypeList;
            }
            set
            {
                _EffectiveTypeList = value;
                RaisePropertyChanged("EffectiveTypeList");
            }
        }

        /// <summary>
        /// 有效时间类型列表选择列表
        /// </summary>
        public EffectiveType SelectEffectiveTypeItem
        {
            get
            {
                // Falls back to a new entry with a null Value instead of returning null.
                return _SelectEffectiveTypeItem ??
                       (_SelectEffectiveTypeItem = new EffectiveType());
            }
            set
            {
                _SelectEffectiveTypeItem = value;
                RaisePropertyChanged("SelectEffectiveTypeItem");
            }
        }
        #endregion

        /// <summary>
        /// Selector item for the validity type; its Value decides EffectiveType on save.
        /// </summary>
        public class EffectiveType
        {
            /// <summary>
            /// 值
            /// </summary>
            public short? Value { get; set; }
            /// <summary>
            /// 描述
            /// </summary>
            public string Name { get; set; }
        }

        /// <summary>
        /// 优惠券到期提醒
        /// </summary>
        public bool IsExpirationReminde
        {
            get
            {
                return this._isExpirationReminde;
            }
            set
            {
                this._isExpirationReminde = value;
                this.RaisePropertyChanged("IsExpirationReminde");
            }
        }

        /// <summary>
        /// 优惠券到期提醒 距离失效的天数
        /// </summary>
        public int? ExpRemindeDays
        {
            get
            {
                return this._ExpRemindeDays;
            }
            set
            {
                this._ExpRemindeDays = value;
                this.RaisePropertyChanged("ExpRemindeDays");
            }
        }

        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool IsEnable
        {
            get
            {
                return _IsEnable;
            }
            set
            {
                this._IsEnable = value;
                this.RaisePropertyChanged("IsEnable");
            }
        }
        #endregion
    }
}
