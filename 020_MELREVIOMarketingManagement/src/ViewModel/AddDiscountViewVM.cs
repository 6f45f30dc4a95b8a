/*
 * Adds or edits a discount. The constructor loads the discount and turns its weekday mask into
 * seven checkbox flags. It then loads the user's business sites, picks the discount-type label and
 * loads the dish categories for the selected site. SiteSelectionChangedCommand reloads those
 * categories when the site changes. SaveCommand runs Validate, which checks the form and, for a
 * plan discount, fills Discount.DiscountDetailList. Save then writes the flags, dates, type and
 * site back into Discount and calls the insert or update service, reporting the result through a
 * notification box and a Messenger string that tells the view to close or re-activate.
 */
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.User;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Controls.ValidationRules;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class AddDiscountViewVM : BaseViewModel, IValidationExceptionHandler
    {
        /// <summary>
        /// Chooses insert or update in Save. The constructor writes this field directly, so no
        /// IsAdd change notification is raised at construction.
        /// </summary>
        private bool _isAdd;
        /// <summary>
        /// Set only by Save: true when the service returns SUCCESS, false for any other result. It
        /// is a plain field and raises no change notification.
        /// </summary>
        public bool IsSuccess;

        /// <summary>
        /// 场地编号选择改变命令
        /// </summary>
        private RelayCommand _SiteSelectionChangedCommand;
        public ICommand SiteSelectionChangedCommand
        {
            get
            {
                // The command is created on first read and then reused; its parameter is ignored.
                return _SiteSelectionChangedCommand ?? (_SiteSelectionChangedCommand = new RelayCommand(pamar =>
                {
                    this.SiteSelectionChangedCommandFun();
                }));
            }
        }

        /// <summary>
        /// 场地编号选择改变方法
        /// </summary>
        public void SiteSelectionChangedCommandFun()
        {
            // Queries the dish categories for the newly selected site and the current discount
            // code. The SelectBusinessSiteInfo getter never returns null, so reading SiteCode
            // cannot fail here.
            ObservableCollection<DiscountDishTypeAndDishModel> tempList = MarketingConnect.SelectDishTypeAndDishForList(new DiscountModel
            {
                SiteCode = SelectBusinessSiteInfo.SiteCode,
                DiscountCode = Discount.DiscountCode
            });
            // Categories with no dishes are dropped. The whole collection is replaced, so per-dish
            // rates typed into the previous list are not carried over.
            DishTypeAndDishList = tempList.Where(x => x.DishList.Count > 0).ToObservableCollection();
        }

        /// <summary>
        /// 保存命令对象
        /// </summary>
        private RelayCommand _SaveCommand;

        public ICommand SaveCommand
        {
            get
            {
                return _SaveCommand ?? (_SaveCommand = new RelayCommand(pamar =>
                {
                    this.Save();
                }));
            }
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        public void Save()
        {
            // Validate must run before anything is written. For a plan discount it also fills
            // Discount.DiscountDetailList, which the service call below sends.
            if (!Validate())
            {
                Messenger.Default.Send<string>("AddDiscountViewActivate");
                return;
            }
            // Each ticked day adds one bit, from Sunday=1 up to Saturday=64. For example, Monday,
            // Wednesday and Friday give 2+8+32=42, and all seven days give 127.
            Discount.ValidWeek = (short?)((IsSunday ? 1 : 0) + (IsModay ? 2 : 0) + (IsTuesday ? 4 : 0) + (IsWendsday ? 8 : 0) + (IsThusday ? 16 : 0) + (IsFriday ? 32 : 0) + (IsSaturday ? 64 : 0));
            // An empty picker is stored as MinTime or MaxTime, the same bounds IsDayInDate uses
            // for an open range.
            Discount.BeginTime = BeginTime != null ? BeginTime.GetValueOrDefault() : MarketingConstants.MinTime;
            Discount.EndTime = EndTime != null ? EndTime.GetValueOrDefault() : MarketingConstants.MaxTime;
            // Only the exact label 全单折扣 maps to 0; every other label maps to 1. This must match
            // the mapping in Validate.
            Discount.DiscountType = SelectedDiscountType.Equals("全单折扣") ? 0 : 1;
            // The site codes are copied only when the selection is an entry of
            // BusinessSiteInfoList. Otherwise, for example with the empty placeholder the getter
            // creates, the discount keeps its existing HotelCode and SiteCode.
            if (BusinessSiteInfoList.Contains(SelectBusinessSiteInfo))
            {
                Discount.HotelCode = SelectBusinessSiteInfo.HotelCode;
                Discount.SiteCode = SelectBusinessSiteInfo.SiteCode;
            }
            // Validate has already rejected null or blank names, so Trim is not called on null
            // here.
            Discount.DiscountName = Discount.DiscountName.Trim();
            string results;
            if (_isAdd)
            {
                // A new record gets State 0 and records the current stock user and the current
                // time as its creator.
                Discount.State = 0;
                Discount.Creator = StockUsers.GetStockUser().UserId;
                Discount.CreateTime = DateTime.Now;
                results = MarketingConnect.InsertDiscount(this.Discount);
            }
            else
            {
                // An edit records only the modifier and update time; the creation fields stay as
                // loaded.
                Discount.Modifier = StockUsers.GetStockUser().UserId;
                Discount.UpdateTime = DateTime.Now;
                results = MarketingConnect.UpdateDiscount(this.Discount);
            }
            // Only a result equal to MarketingConstants.SUCCESS counts as success. Any other
            // string is shown as the warning text itself.
            if (results.Equals(MarketingConstants.SUCCESS))
            {
                IsSuccess = true;
                NotificationShow.ShowSuccessBox(results);
                // The view listens for these plain strings: close after success, re-activate after
                // a failed save or a failed validation.
                Messenger.Default.Send<string>("AddDiscountViewClose");
            }
            else
            {
                IsSuccess = false;
                NotificationShow.ShowWarningBox(results);
                Messenger.Default.Send<string>("AddDiscountViewActivate");
            }
        }

        /// <summary>
        /// 验证方法
        /// </summary>
        /// <returns>验证结果</returns>
        public bool Validate()
        {
            // Checks run in this order and stop at the first failure, each with its own warning.
            // The IsValid check alone returns without a message.
            if (!IsValid)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(Discount.DiscountName))
            {
                NotificationShow.ShowWarningBox("折扣名称不能为空！");
                return false;
            }
            if (!IsSunday && !IsModay && !IsTuesday && !IsWendsday && !IsThusday && !IsFriday && !IsSaturday)
            {
                NotificationShow.ShowWarningBox("至少选择一个有效星期！");
                return false;
            }
            // The order check runs only when both ends are set, and equal times pass.
            if (BeginTime != null && EndTime != null)
            {
                if (BeginTime > EndTime)
                {
                    NotificationShow.ShowWarningBox("有效时间终止时间必须在起始时间后！");
                    return false;
                }
            }
            // Rejects a range that contains none of the ticked weekdays, for example Monday to
            // Wednesday with only Friday ticked.
            if (!IsDayInDate())
            {
                NotificationShow.ShowWarningBox("有效星期不在设置的日期范围内！");
                return false;
            }
            // Checks the type derived from SelectedDiscountType, the same way Save derives it
            // after validation has passed.
            int discountType = SelectedDiscountType.Equals("全单折扣") ? 0 : 1;
            if (discountType == 0)
            {
                // A whole-order discount needs only Discount.DiscountRate; the per-dish list is
                // not checked for this type.
                if (Discount.DiscountRate == null)
                {
                    NotificationShow.ShowWarningBox("折扣率不能为空！");
                    return false;
                }
            }
            if (discountType == 1)
            {
                // Gathers every dish in every category that has a rate; dishes left blank are
                // skipped.
                List<DiscountDetailModel> discountDetailList = new List<DiscountDetailModel>();
                foreach (var item in DishTypeAndDishList)
                {
                    var discountDetailListSub = item.DishList.Where(x => x.DiscountRate != null).ToList();
                    if (discountDetailListSub != null && discountDetailListSub.Count > 0)
                    {
                        discountDetailList.AddRange(discountDetailListSub);
                    }
                }
                if (discountDetailList.Count == 0)
                {
                    NotificationShow.ShowWarningBox("至少设置一个菜品折扣");
                    return false;
                }
                // Save depends on this side effect. The list is rebuilt on every call, so entries
                // from an earlier failed attempt are not kept.
                Discount.DiscountDetailList = discountDetailList.ToObservableCollection();
            }
            return true;
        }

        #region 是否在日期范围内
        /// <summary>
        /// 判断当前条件选择的星期几是否存在设置的日期范围中
        /// </summary>
        /// <returns></returns>
        public bool IsDayInDate()
        {
            bool flag = false;
            // Steps one day at a time from the start bound to the end bound and stops at the first
            // day whose weekday is ticked. Each step keeps BeginTime's time of day. So for Mon
            // 10:00 to Tue 09:00 only Monday is tested, because Tue 10:00 is past the end. For an
            // open start the loop begins at MinTime, and Validate has already required one ticked
            // day, so a match comes within seven steps.
            for (DateTime date = BeginTime ?? MarketingConstants.MinTime; date <= (EndTime ?? MarketingConstants.MaxTime); date = date.AddDays(1))
            {
                if (IsInsertDate(date.DayOfWeek.ToString()))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Maps an English day name, as produced by DayOfWeek.ToString(), to its checkbox flag. Any
        /// other string returns false.
        /// </summary>
        public bool IsInsertDate(string dayofweek)
        {
            bool flag = false;
            switch (dayofweek)
            {
                case "Monday":
                    if (IsModay)
                    {
                        flag = true;
                    }
                    break;
                case "Tuesday":
                    if (IsTuesday)
                    {
                        flag = true;
                    }
                    break;
                case "Wednesday":
                    if (IsWendsday)
                    {
                        flag = true;
                    }
                    break;
                case "Thursday":
                    if (IsThusday)
                    {
                        flag = true;
                    }
                    break;
                case "Friday":
                    if (IsFriday)
                    {
                        flag = true;
                    }
                    break;
                case "Saturday":
                    if (IsSaturday)
                    {
                        flag = true;
                    }
                    break;
                case "Sunday":
                    if (IsSunday)
                    {
                        flag = true;
                    }
                    break;
            }
            return flag;
        }

        #endregion

        #region 输入验证Property
        /// <summary>
        /// 界面中输入验证结果
        /// </summary>
        private bool _isValid;

        /// <summary>
        /// Validate checks this first, so a false value blocks saving before any other rule is
        /// tested.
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

        #endregion

        /// <summary>
        /// 最外层菜品类别-菜品List
        /// </summary>
        private ObservableCollection<DiscountDishTypeAndDishModel> _dishTypeAndDishList;

        public bool IsAdd
        {
            get
            {
                return _isAdd;
            }
            set
            {
                _isAdd = value;
                RaisePropertyChanged("IsAdd");
            }
        }

        public ObservableCollection<DiscountDishTypeAndDishModel> DishTypeAndDishList
        {
            get
            {
                // Never returns null: an empty collection is created on first read, so Validate's
                // loop works before any load.
                return _dishTypeAndDishList ?? (_dishTypeAndDishList = new ObservableCollection<DiscountDishTypeAndDishModel>());
            }
            set
            {
                _dishTypeAndDishList = value;
                RaisePropertyChanged("DishTypeAndDishList");
            }
        }

        /// <summary>
        /// 折扣实体
        /// </summary>
        private DiscountModel _discount;

        public DiscountModel Discount
        {
            get
            {
                // Never returns null: an empty DiscountModel is created on first read. This also
                // holds after the edit-mode reload assigns null.
                return _discount ?? (_discount = new DiscountModel());
            }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
            }
        }

        #region 显示隐藏Property

        /// <summary>
        /// 菜品折扣详细界面Visibility
        /// </summary>
        private Visibility _discountDishDetailVisibility;

        /// <summary>
        /// 折扣率界面Visibility
        /// </summary>
        private Visibility _discountRateVisibility;

        /// <summary>
        /// Neither visibility is assigned in this class, so both keep the default Visibility value,
        /// Visible, unless set from outside.
        /// </summary>
        public Visibility DiscountDishDetaiVisibility
        {
            get
            {
                return _discountDishDetailVisibility;
            }
            set
            {
                _discountDishDetailVisibility = value;
                RaisePropertyChanged("DiscountDishDetaiVisibility");
            }
        }

        public Visibility DiscountRateVisibility
        {
            get
            {
                return _discountRateVisibility;
            }
            set
            {
                _discountRateVisibility = value;
                RaisePropertyChanged("DiscountRateVisibility");
            }
        }

        #endregion

        #region 控件数据赋值Propert

        /// <summary>
        /// 有效时段--开始时间
        /// </summary>
        private DateTime? _beginTime;

        /// <summary>
        /// 有效时段--结束时间
        /// </summary>
        private DateTime? _endTime;

        /// <summary>
        /// 折扣类型List
        /// </summary>
        private List<string> _dishcountTypeList;

        /// <summary>
        /// 选择折扣类型
        /// </summary>
        private string _selectedDiscountType;
        /// <summary>
        /// 餐厅信息集合
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;

        /// <summary>
        /// 选择餐厅信息
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;

        /// <summary>
        /// 场地编号List
        /// </summary>
        private List<string> _siteCodeList;

        /// <summary>
        /// 有效星期(周五)
        /// </summary>
        private bool _isFriday;

        /// <summary>
        /// 有效星期(周一)
        /// </summary>
        private bool _isModay;

        /// <summary>
        /// 有效星期(周六)
        /// </summary>
        private bool _isSaturday;

        /// <summary>
        /// 有效星期(周日)
        /// </summary>
        private bool _isSunday;

        /// <summary>
        /// 有效星期(周四)
        /// </summary>
        private bool _isThusday;

        /// <summary>
        /// 有效星期(周二)
        /// </summary>
        private bool _isTuesday;

        /// <summary>
        /// 有效星期(周三)
        /// </summary>
        private bool _isWendsday;
        /// <summary>
        /// Null means no start bound; Save stores MarketingConstants.MinTime in its place.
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
        /// Null means no end bound; Save stores MarketingConstants.MaxTime in its place.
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
        /// Holds the two labels set by the constructor. Save and Validate compare
        /// SelectedDiscountType against the first label, so its text must stay the same in all
        /// three places.
        /// </summary>
        public List<string> DishcountTypeList
        {
            get
            {
                return _dishcountTypeList ?? (_dishcountTypeList = new List<string>());
            }
            set
            {
                _dishcountTypeList = value;
                RaisePropertyChanged("DishcountTypeList");
            }
        }
        public string SelectedDiscountType
        {
            get
            {
                return _selectedDiscountType;
            }
            set
            {
                _selectedDiscountType = value;
                RaisePropertyChanged("SelectedDiscountType");
            }
        }
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get
            {
                return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>());
            }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }

        /// <summary>
        /// The getter substitutes a new empty instance when none is selected, so callers can read
        /// SiteCode without a null check. That placeholder is not an entry of BusinessSiteInfoList.
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            get
            {
                return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness());
            }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        public List<string> SiteCodeList
        {
            get
            {
                // The first read assigns through the setter, so it raises a SiteCodeList change
                // notification.
                return this._siteCodeList ?? (this.SiteCodeList = new List<string>());
            }
            set
            {
                this._siteCodeList = value;
                this.RaisePropertyChanged("SiteCodeList");
            }
        }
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
        #endregion
        /// <summary>
        /// 添加折扣界面构造函数
        /// </summary>
        /// <param name="discountModel">需要更新的实体信息</param>
        /// <param name="isAdd">是否是添加操作(false:编辑操作,true:添加操作)</param>
        public AddDiscountViewVM(DiscountModel discountModel, bool isAdd)
        {
            try
            {
                // The weekday flags below come from the passed-in model. In edit mode Discount is
                // later replaced by a fresh copy from the service, but the flags are not read
                // again from that copy.
                Discount = discountModel;
                // A null ValidWeek becomes 127, which equals the mask Save writes when all seven
                // days are ticked. The value is narrowed through byte before becoming the flags
                // enum.
                MarketingConstants.DayOfWeek week = (MarketingConstants.DayOfWeek)(byte)((discountModel.ValidWeek == null) ? 127 : discountModel.ValidWeek);
                IsSunday = week.HasFlag(MarketingConstants.DayOfWeek.Sunday);
                IsModay = week.HasFlag(MarketingConstants.DayOfWeek.Monday);
                IsTuesday = week.HasFlag(MarketingConstants.DayOfWeek.Tuesday);
                IsWendsday = week.HasFlag(MarketingConstants.DayOfWeek.Wendsday);
                IsThusday = week.HasFlag(MarketingConstants.DayOfWeek.Thusday);
                IsFriday = week.HasFlag(MarketingConstants.DayOfWeek.Friday);
                IsSaturday = week.HasFlag(MarketingConstants.DayOfWeek.Saturday);
                _isAdd = isAdd;
                DishcountTypeList = new List<string>()
                {
                    "全单折扣",
                    "方案折扣"
                };
                // Loads business sites filtered by the current user's id and hotel code. The list
                // is assigned only when the result is not empty.
                ObservableCollection<YUSubjectionBusiness> tempCollection = MarketingConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness()
                {
                    BusinessCode = StockUsers.GetStockUser().UserId,
                    BusinessType = 1,
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    State = 1
                });
                if (_isAdd)
                {
                    if (tempCollection.Any())
                    {
                        BusinessSiteInfoList = tempCollection;
                        // Preselects the user's own site. If none matches, FirstOrDefault yields
                        // null and the getter later substitutes the empty placeholder.
                        SelectBusinessSiteInfo = tempCollection.Where(x => x.SiteCode == StockUsers.GetStockUser().SiteCode).FirstOrDefault();
                    }
                    this.SelectedDiscountType = "全单折扣";
                    // The passed-in model is also set to type 0, matching the preselected
                    // whole-order label.
                    discountModel.DiscountType = 0;
                }
                else
                {
                    // Edit mode reloads the discount by Id, replacing the passed-in model. If the
                    // service finds no match, Discount becomes null and the getter supplies an
                    // empty model.
                    this.Discount = MarketingConnect.SelectDiscountForList(new DiscountModel
                    {
                        Id = discountModel.Id
                    }, null).List.FirstOrDefault();
                    // The site list and selection are set only when the discount's own site is
                    // among the user's sites. Otherwise both stay empty, and Save leaves the site
                    // codes unchanged.
                    if (tempCollection.Any())
                    {
                        var siteCodeTemp = tempCollection.Where(x => x.SiteCode == Discount.SiteCode).FirstOrDefault();
                        if (siteCodeTemp != null)
                        {
                            BusinessSiteInfoList = tempCollection;
                            SelectBusinessSiteInfo = siteCodeTemp;
                        }
                    }
                    // Start and end times come from the reloaded discount, so stored MinTime or
                    // MaxTime bounds appear as real dates rather than as empty pickers.
                    BeginTime = Discount.BeginTime;
                    EndTime = Discount.EndTime;
                    // The type label is taken from the passed-in model, not from the reloaded one.
                    // A value other than 0 or 1 leaves SelectedDiscountType null.
                    if (discountModel.DiscountType == 0)
                    {
                        this.SelectedDiscountType = "全单折扣";
                    }
                    if (discountModel.DiscountType == 1)
                    {
                        this.SelectedDiscountType = "方案折扣";
                    }
                }
                // Loads dish categories for the chosen site using the passed-in model's
                // DiscountCode. Empty categories are dropped, just as in
                // SiteSelectionChangedCommandFun.
                ObservableCollection<DiscountDishTypeAndDishModel> tempList = MarketingConnect.SelectDishTypeAndDishForList(new DiscountModel
                {
                    SiteCode = SelectBusinessSiteInfo.SiteCode,
                    DiscountCode = discountModel.DiscountCode
                });
                DishTypeAndDishList = tempList.Where(x => x.DishList.Count > 0).ToObservableCollection();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
