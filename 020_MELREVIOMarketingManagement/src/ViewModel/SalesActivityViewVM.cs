/*
 * Lists a hotel's sales activities 20 rows per page, filtered by type, enabled state and a date
 * range, and lets the user delete the selected activity or switch its state. The constructor runs
 * Init before the first Refresh, because Refresh reads the selected filter labels and the times.
 * Refresh maps the Chinese filter labels to numeric codes and fetches a page through
 * MarketingConnect. It then works out display fields and edit/query flags for each row before
 * replacing SalesActivityList. Delete and state switching ask for confirmation, call the service,
 * show a notification and reload page 1.
 */
namespace MELREVIO.MarketingManagement.ViewModel
{
    using ALMERO.SvcModel.Marketing;
    using ALMERO.SvcModel.PageSplit;
    using GalaSoft.MvvmLight.Command;
    using MELREVIO.Controls.NotificationShowMessage;
    using MELREVIO.MarketingManagement.ServiceConnect;
    using MELREVIO.Shared.BaseModel;
    using MELREVIO.Shared.Thread;
    using MELREVIO.Shared.UserCommon;
    using MELREVIO.Shared.Utils;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class SalesActivityViewVM : BaseViewModel
    {
        /// <summary>
        /// Filter range: Init sets it from today 00:00:00 through 23:59:59, and Refresh sends both
        /// values as the query's sale begin and end times.
        /// </summary>
        private DateTime _BeginTime;
        private DateTime _EndTime;
        private bool _IsBusy;
        private ObservableCollection<string> _ActivityStateList;
        private ObservableCollection<string> _ActivityTypeList;
        /// <summary>
        /// Last page returned by the service; Refresh replaces it on every load.
        /// </summary>
        private DataPage<YMSalesActivity> _page;
        private ObservableCollection<YMSalesActivity> _SalesActivityList;
        private string _selectActivityStateItem;
        private string _selectActivityTypeItem;
        private YMSalesActivity _SelectSalesActivityItem;

        /// <summary>
        /// Init must run first, because Refresh reads the selected type and state labels and the
        /// time range.
        /// </summary>
        public SalesActivityViewVM()
        {
            this.Init();
            this.Refresh(1);
        }

        public DateTime BeginTime
        {
            get
            {
                return this._BeginTime;
            }
            set
            {
                this._BeginTime = value;
                base.RaisePropertyChanged("BeginTime");
            }
        }

        public DateTime EndTime
        {
            get
            {
                return this._EndTime;
            }
            set
            {
                this._EndTime = value;
                base.RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// Deletion is refused when the activity already has any send log for this hotel; otherwise
        /// only Id and HotelCode are sent, and the reply string is compared with
        /// MarketingConstants.SUCCESS.
        /// </summary>
        public void ExcuteDeleteCommand(YMSalesActivity activity)
        {
            try
            {
                if (MMessageBox.Show(MarketingConstants.TOOLTIPTITLE, MarketingConstants.TOOLTIPDEL) == true)
                {
                    YMSendLog sendLogModel = new YMSendLog();
                    sendLogModel.SaleCode = activity.SaleCode;
                    sendLogModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                    // The log search is called with a null page argument, and only the number of
                    // results is checked.
                    if (MarketingConnect.SearchSendLogForPage(sendLogModel, null).List.ToList<YMSendLog>().Count > 0)
                    {
                        // The warning says the activity already has send logs and cannot be
                        // deleted.
                        NotificationShow.ShowWarningBox("该活动已有发放日志，不能删除！");
                    }
                    else
                    {
                        YMSalesActivity model = new YMSalesActivity();
                        model.Id = activity.Id;
                        model.HotelCode = StockUsers.GetStockUser().HotelCode;
                        if (MarketingConnect.DeleteSalesActivity(model).Equals(MarketingConstants.SUCCESS))
                        {
                            NotificationShow.ShowSuccessBox(MarketingConstants.SUCCESS);
                            // After a successful delete the list reloads from page 1 with the
                            // current filters.
                            this.Refresh(1);
                        }
                        else
                        {
                            NotificationShow.ShowErrorBox(MarketingConstants.Failure);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the dialog or the service propagates unchanged.
                throw;
            }
        }

        /// <summary>
        /// Flips the selected activity between the codes Refresh uses for 启用 (enabled, 0) and 禁用
        /// (disabled, 1). State 1 becomes 0 and is worded 启用; any other value, including a null
        /// state, becomes 1 and is worded 禁用. The same word goes into the confirmation question and
        /// the result message.
        /// </summary>
        public void ExcuteDisableCommand()
        {
            try
            {
                // Only the Id is set, so the update carries the new state and nothing else from
                // the row; SelectSalesActivityItem must be non-null here.
                YMSalesActivity activity = new YMSalesActivity
                {
                    Id = this.SelectSalesActivityItem.Id
                };
                string text = "";
                int? saleState = this.SelectSalesActivityItem.SaleState;
                int num = 1;
                // True only when SaleState holds a value and that value is 1.
                if ((saleState.GetValueOrDefault() == num) && saleState.HasValue)
                {
                    activity.SaleState = 0;
                    text = "启用";
                }
                else
                {
                    activity.SaleState = 1;
                    text = "禁用";
                }
                if (MMessageBox.Show(MarketingConstants.TOOLTIPTITLE, "确定" + text + "当前选中项?") == true)
                {
                    if (MarketingConnect.UpdateSalesActivityByState(activity))
                    {
                        NotificationShow.ShowSuccessBox(text + MarketingConstants.SUCCESS);
                        this.Refresh(1);
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(text + MarketingConstants.Failure);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void Init()
        {
            // Today's date at midnight; EndTime is one second before tomorrow's midnight, which is
            // 23:59:59 today.
            this.BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            this.EndTime = DateTime.Now.Date.AddDays(1.0).AddSeconds(-1.0);
            // Index 0 of the type list is 全部 (all) and index 1 of the state list is 启用, so the
            // first load shows enabled activities of every type.
            this.SelectActivityTypeItem = this.ActivityTypeList.ElementAtOrDefault<string>(0);
            this.SelectActivityStateItem = this.ActivityStateList.ElementAtOrDefault<string>(1);
        }

        /// <summary>
        /// The first delegate given to AsyncLoadData builds the query, loads the page and rebuilds
        /// SalesActivityList; the second delegate clears IsBusy.
        /// </summary>
        public void Refresh(int pageIndex)
        {
            this.IsBusy = true;
            new AsyncLoadData().LoadData(()=>
                 {
                     YMSalesActivity salesActivity = new YMSalesActivity();
                string selectActivityTypeItem = this.SelectActivityTypeItem;
                // Type labels map to SaleType as follows: 普通活动 (ordinary) becomes 0, 生日活动
                // (birthday) becomes 1, and 全部 or any other text becomes null, which leaves type
                // unfiltered.
                switch (selectActivityTypeItem)
                {
                    case "全部":
                        salesActivity.SaleType = null;
                        break;

                    case "普通活动":
                        salesActivity.SaleType = 0;
                        break;

                    case "生日活动":
                        salesActivity.SaleType = 1;
                        break;

                    default:
                        salesActivity.SaleType = null;
                        break;
                }
                selectActivityTypeItem = this.SelectActivityStateItem;
                // State labels map the same way: 启用 becomes 0, 禁用 becomes 1, and anything else
                // becomes null.
                switch (selectActivityTypeItem)
                {
                    case "全部":
                        salesActivity.SaleState = null;
                        break;

                    case "启用":
                        salesActivity.SaleState = 0;
                        break;

                    case "禁用":
                        salesActivity.SaleState = 1;
                        break;

                    default:
                        salesActivity.SaleState = null;
                        break;
                }
                salesActivity.SaleBeginTime = new DateTime?(this.BeginTime);
                salesActivity.SaleEndTime = new DateTime?(this.EndTime);
                salesActivity.HotelCode = StockUsers.GetStockUser().HotelCode;
                ObservableCollection<YMSalesActivity> list = new ObservableCollection<YMSalesActivity>();
                // Each call asks for 20 rows of the requested page, and the returned page is kept
                // in Page.
                this.Page = MarketingConnect.SearchSalesActivityForPage(salesActivity, new PageUtil(pageIndex) { Pagesize = 20 });
                foreach (YMSalesActivity activity in this.Page.List.ToObservableCollection<YMSalesActivity>())
                {
                    // Decides whether a row can still be edited (IsEditState) or only viewed
                    // (IsQueryState); every branch sets the two flags to opposite values.
                    if (activity.SaleType == 1)
                    {
                        // A birthday activity locks once its start minus its advance sending days
                        // has passed. For example, an activity starting on the 10th with 3 advance
                        // days locks from the 7th at the start's time of day.
                        if (activity.SaleBeginTime.Value.AddDays(-activity.AdvanceSendDays.Value) < DateTime.Now)
                        {
                            activity.IsQueryState = true;
                            activity.IsEditState = false;
                        }
                        else
                        {
                            activity.IsQueryState = false;
                            activity.IsEditState = true;
                        }
                    }
                    else if (activity.GiftCouponWay == 1)
                    {
                        // When GiftCouponWay is 1, the row stays editable only while
                        // CouponSendTime is still in the future.
                        if (activity.CouponSendTime > DateTime.Now)
                        {
                            activity.IsEditState = true;
                            activity.IsQueryState = false;
                        }
                        else
                        {
                            activity.IsQueryState = true;
                            activity.IsEditState = false;
                        }
                    }
                    else
                    {
                        // Other activities lock once their start is before today's midnight, so an
                        // activity starting today stays editable all day. A null SaleBeginTime
                        // makes the lifted comparison false and leaves the row editable.
                        if (activity.SaleBeginTime < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                        {
                            activity.IsQueryState = true;
                            activity.IsEditState = false;
                        }
                        else
                        {
                            activity.IsQueryState = false;
                            activity.IsEditState = true;
                        }
                    }
                    // A row that has already been sent at least once is locked, whatever the
                    // branches above decided.
                    if (activity.SendCount > 0)
                    {
                        activity.IsQueryState = true;
                        activity.IsEditState = false;
                    }
                    // Shows the range as "begin 至 end" (至 meaning "to"), with *** in place of a
                    // missing date.
                    activity.EffectiveDate = (activity.SaleBeginTime == null ? "***" : ((DateTime) activity.SaleBeginTime).ToShortDateString()) + " 至 " + ((activity.SaleEndTime == null) ? "***" : ((DateTime)activity.SaleEndTime).ToShortDateString());
                    // Gift-way labels: birthday coupon for SaleType 1; activity gift for SaleType
                    // 0 with GiftCouponWay 1, whose range is blanked to "*** 至 ***";
                    // consumption-return coupon otherwise, including a null SaleType.
                    if (activity.SaleType == 1)
                    {
                        activity.GiftWay = "生日送券";
                    }
                    else if (activity.SaleType == 0 && activity.GiftCouponWay == 1)
                    {
                        activity.GiftWay = "活动赠送";
                        activity.EffectiveDate = "*** 至 ***";
                    }
                    else
                    {
                        activity.GiftWay = "消费返券";
                    }
                    list.Add(activity);
                }
                // The whole collection is swapped in at once, so bindings get one property-change
                // notification rather than one per row.
                this.SalesActivityList = list;
                     },
                        ()=>
                {
                    this.IsBusy = false;
                }
            );
        }

        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                // Notifies only when the value actually changes.
                if (this._IsBusy != value)
                {
                    this._IsBusy = value;
                    base.RaisePropertyChanged("IsBusy");
                }
            }
        }

        public DataPage<YMSalesActivity> Page
        {
            get
            {
                // Never returns null; an empty page is created on the first read.
                return this._page ?? (this._page = new DataPage<YMSalesActivity>());
            }
            set
            {
                this._page = value;
                base.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// Built lazily with 全部, 启用, 禁用 in that order. Init picks entries by index and Refresh
        /// matches these exact strings, so reordering or renaming them affects both.
        /// </summary>
        public ObservableCollection<string> ActivityStateList
        {
            get
            {
                if (this._ActivityStateList == null)
                {
                    this._ActivityStateList = new ObservableCollection<string>();
                    this._ActivityStateList.Add("全部");
                    this._ActivityStateList.Add("启用");
                    this._ActivityStateList.Add("禁用");
                }
                return this._ActivityStateList;
            }
            set
            {
                this._ActivityStateList = value;
                base.RaisePropertyChanged("ActivityStateList");
            }
        }

        /// <summary>
        /// Lazily holds 全部, 普通活动, 生日活动; these labels must match the cases of the type switch in
        /// Refresh.
        /// </summary>
        public ObservableCollection<string> ActivityTypeList
        {
            get
            {
                if (this._ActivityTypeList == null)
                {
                    this._ActivityTypeList = new ObservableCollection<string>();
                    this._ActivityTypeList.Add("全部");
                    this._ActivityTypeList.Add("普通活动");
                    this._ActivityTypeList.Add("生日活动");
                }
                return this._ActivityTypeList;
            }
            set
            {
                this._ActivityTypeList = value;
                base.RaisePropertyChanged("ActivityTypeList");
            }
        }

        public ObservableCollection<YMSalesActivity> SalesActivityList
        {
            get
            {
                return this._SalesActivityList ?? (this._SalesActivityList = new ObservableCollection<YMSalesActivity>());
            }
            set
            {
                this._SalesActivityList = value;
                base.RaisePropertyChanged("SalesActivityList");
            }
        }

        public string SelectActivityStateItem
        {
            get
            {
                // Falls back to the first label, 全部, when nothing has been selected.
                return this._selectActivityStateItem ?? (this._selectActivityStateItem = this.ActivityStateList.First<string>());
            }
            set
            {
                this._selectActivityStateItem = value;
                base.RaisePropertyChanged("SelectActivityStateItem");
            }
        }

        public string SelectActivityTypeItem
        {
            get
            {
                return this._selectActivityTypeItem ?? (this._selectActivityTypeItem = this.ActivityTypeList.First<string>());
            }
            set
            {
                this._selectActivityTypeItem = value;
                base.RaisePropertyChanged("SelectActivityTypeItem");
            }
        }

        /// <summary>
        /// The row that ExcuteDisableCommand acts on.
        /// </summary>
        public YMSalesActivity SelectSalesActivityItem
        {
            get
            {
                return this._SelectSalesActivityItem;
            }
            set
            {
                this._SelectSalesActivityItem = value;
                base.RaisePropertyChanged("SelectSalesActivityItem");
            }
        }
    }
}
