/*
 * Drives a paged coupon list for the current user's hotel with a state filter plus enable/disable
 * and delete actions. The constructor selects the default filter through Init and loads page 1;
 * Refresh builds the query from SelectCouponStateItem, fetches 20 rows per page, rewrites each
 * row's EffectiveDate into display text and replaces CouponManagementList, with IsBusy marking the
 * load. Both action methods work on SelectCouponManagementItem, ask for confirmation, call the
 * service and reload page 1 on success. The filter texts in CouponStateList are matched literally
 * in Refresh, so the list and that switch must change together.
 */
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
using GalaSoft.MvvmLight.Command;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Enums;
using MELREVIO.MarketingManagement.ServiceConnect;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.CustomControls;
using ALMERO.Common;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.ObjectModel;
using System;
using System.Linq;
using System.Windows;
namespace MELREVIO.MarketingManagement.ViewModel
{
    public class CouponManagementViewVM : BaseViewModel
    {
        public CouponManagementViewVM()
        {
            Init();
            Refresh(1);
        }

        public void Refresh(int pageIndex)
        {
            // IsBusy is raised before the load and cleared only by the completion delegate passed
            // as LoadData's second argument.
            IsBusy = true;
            AsyncLoadData ld = new AsyncLoadData();
            YMCouponManagement couponModel = new YMCouponManagement();
            ld.LoadData(() =>
                            {
                                #region 查询条件
                                // Maps the selected filter text to DiscountState: the first of the
                                // three CouponStateList entries gives null, the second 0, the
                                // third 1, and any other text also gives null.
                                switch (SelectCouponStateItem)
                                {
                                    case "全部":
                                        couponModel.DiscountState = null;
                                        break;
                                    case "启用":
                                        couponModel.DiscountState = 0;
                                        break;
                                    case "禁用":
                                        couponModel.DiscountState = 1;
                                        break;
                                    default:
                                        couponModel.DiscountState = null;
                                        break;
                                }
                                couponModel.HotelCode = StockUsers.GetStockUser().HotelCode;
                                #endregion

                                #region 赋值操作
                                ObservableCollection<YMCouponManagement> _couponManagementList = new ObservableCollection<YMCouponManagement>();
                                // Page size is fixed at 20 here rather than taken from a shared
                                // constant; the result replaces Page, so paging controls see the
                                // new totals.
                                Page = MarketingConnect.SearchCouponManagementForPage(couponModel, new PageUtil(pageIndex) { Pagesize = 20 });
                                foreach (var dt in Page.List.ToObservableCollection())
                                {
                                    // Relative-validity coupons get a day-range text built from
                                    // SendBeginDays and SendEndDays, with a missing value shown as
                                    // 0; for example 3 and null give "从发券第3天到发券第0天".
                                    if (dt.EffectiveType == (int)EmGAS.EffectiveType.Change)
                                    {
                                        dt.EffectiveDate = "从发券第" + (dt.SendBeginDays == null ? 0 : dt.SendBeginDays) + "天到发券第" + (dt.SendEndDays == null ? 0 : dt.SendEndDays) + "天";
                                    }
                                    else
                                    {
                                        // Fixed-date coupons join the two short dates with " 至 ",
                                        // showing "***" for a missing side; a coupon with only a
                                        // start date reads "<start> 至 ***".
                                        string start = dt.EffectiveBeiginDate == null ? "***" : dt.EffectiveBeiginDate.Value.ToShortDateString();
                                        string end = dt.EffectiveEndDate == null ? "***" : dt.EffectiveEndDate.Value.ToShortDateString();
                                        dt.EffectiveDate = start + " 至 " + end;
                                    }
                                    _couponManagementList.Add(dt);
                                }
                                // Rows are collected in a new collection and assigned once, so the
                                // view gets a single change notification instead of one per row.
                                CouponManagementList = _couponManagementList;
                                #endregion
                            }, () =>
                            {
                                #region 赋值操作 //页面事件在此进行赋值
                                // Runs after the loading delegate and only clears the busy flag.
                                IsBusy = false;
                                #endregion
                            });
        }

        private void Init()
        {
            // Index 1 is the second CouponStateList entry, so the screen opens filtered to
            // DiscountState 0; if the list were shorter, ElementAtOrDefault would give null and
            // the getter would fall back to the first entry.
            SelectCouponStateItem = CouponStateList.ElementAtOrDefault(1);
        }

        public void ExcuteDisableCommand()
        {
            try
            {
                YMCouponManagement upInfo = new YMCouponManagement();
                // SelectCouponManagementItem must be set before this runs; it is dereferenced
                // without a null check.
                upInfo.Id = SelectCouponManagementItem.Id;

                string strMsg = "";
                // Toggles the state: a row at 1 is set to 0, and any other value, including null,
                // is set to 1; strMsg carries the matching label for the prompt and the result
                // message.
                if (SelectCouponManagementItem.DiscountState == 1)
                {
                    upInfo.DiscountState = 0;
                    strMsg = "启用";
                }
                else
                {
                    upInfo.DiscountState = 1;
                    strMsg = "禁用";
                }

                // Nothing is sent unless the dialog returns true; a null result counts as cancel.
                if (MMessageBox.Show(MarketingConstants.TOOLTIPTITLE, "确定" + strMsg + "当前选中项?") != true) return;

                if (MarketingConnect.UpdateCouponManagementByState(upInfo))
                {
                    NotificationShow.ShowSuccessBox(strMsg + MarketingConstants.SUCCESS);
                    // The reload returns to page 1 regardless of the page that was showing.
                    Refresh(1);
                }
                else
                {
                    NotificationShow.ShowSuccessBox(strMsg + MarketingConstants.Failure);
                }
            }
            catch (Exception)
            {
                // The catch rethrows unchanged, so service errors reach the caller as they were.
                throw;
            }
        }

        public void ExcuteDeleteCommand()
        {
            try
            {
                YMCouponManagement upInfo = new YMCouponManagement();
                upInfo.Id = SelectCouponManagementItem.Id;
                // Confirmation comes before the usage check, so the user may confirm and still be
                // refused afterwards.
                if (MMessageBox.Show(MarketingConstants.TOOLTIPTITLE, MarketingConstants.TOOLTIPDEL) != true) return;
                // Looks up sales-relate records whose RelateNo is this coupon's batch number and
                // whose type is Coupon; any match blocks the delete.
                var salesInfoList = MarketingConnect.SearchYMSalesRelatesForList(new YMSalesRelate() { RelateNo = SelectCouponManagementItem.CouponBatchNo, ReleteType = (short?)EmGAS.SalesRelateType.Coupon }).ToList();
                if (salesInfoList.Count > 0)
                {
                    NotificationShow.ShowWarningBox("该优惠券有促销活动正在使用！");
                    return;
                }

                // The delete request carries only the Id.
                if (MarketingConnect.DeleteCouponManagement(upInfo))
                {
                    NotificationShow.ShowSuccessBox(MarketingConstants.SUCCESS);
                    Refresh(1);
                }
                else
                {
                    NotificationShow.ShowSuccessBox(MarketingConstants.Failure);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region 属性

        /// <summary>
        /// 优惠券创建状态
        /// </summary>
        private ObservableCollection<string> _CouponStateList;
        public ObservableCollection<string> CouponStateList
        {
            get
            {
                // Built once on first read with three entries; their order matters because Init
                // picks index 1, SelectCouponStateItem falls back to the first, and Refresh
                // matches the texts.
                if (_CouponStateList == null)
                {
                    _CouponStateList = new ObservableCollection<string>();
                    _CouponStateList.Add("全部");
                    _CouponStateList.Add("启用");
                    _CouponStateList.Add("禁用");
                }
                return _CouponStateList;
            }
            set
            {
                _CouponStateList = value;
                RaisePropertyChanged("CouponStateList");
            }
        }

        /// <summary>
        /// 选中优惠券创建状态项
        /// </summary>
        private string _selectCouponStateItem;
        public string SelectCouponStateItem
        {
            get
            {
                // While CouponStateList has entries this never returns null: an unset value falls
                // back to the first entry and is stored.
                return _selectCouponStateItem ?? (_selectCouponStateItem = CouponStateList.First());
            }
            set
            {
                _selectCouponStateItem = value;
                RaisePropertyChanged("SelectCouponStateItem");
            }
        }

        /// <summary>
        /// 检查当前的异步线程是否还在运行
        /// </summary>
        private bool _IsBusy = false;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Notifies only on an actual change, so assigning the same value again raises
                // nothing.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        private DataPage<YMCouponManagement> _page;
        public DataPage<YMCouponManagement> Page
        {
            // A lazily created empty page gives bindings an object before the first query returns.
            get { return _page ?? (_page = new DataPage<YMCouponManagement>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 列表数据
        /// </summary>
        private ObservableCollection<YMCouponManagement> _CouponManagementList;
        public ObservableCollection<YMCouponManagement> CouponManagementList
        {
            get { return _CouponManagementList ?? (_CouponManagementList = new ObservableCollection<YMCouponManagement>()); }
            set
            {
                _CouponManagementList = value;
                RaisePropertyChanged("CouponManagementList");
            }
        }


        private YMCouponManagement _SelectCouponManagementItem;
        public YMCouponManagement SelectCouponManagementItem
        {
            get
            { return _SelectCouponManagementItem; }
            set
            {
                _SelectCouponManagementItem = value;
                RaisePropertyChanged("SelectCouponManagementItem");
            }
        }

        /// <summary>
        /// 按钮的可见性
        /// </summary>
        private Visibility _IsShowAmountBtn;
        /// <summary>
        /// Unassigned, these visibility fields hold default(Visibility), which is Visible, so the
        /// buttons show unless something sets them.
        /// </summary>
        public Visibility IsShowAmountBtn
        {
            get
            { return _IsShowAmountBtn; }
            set
            {
                _IsShowAmountBtn = value;
                RaisePropertyChanged("IsShowAmountBtn");
            }
        }

        private Visibility _IsShowEditBtn;
        public Visibility IsShowEditBtn
        {
            get
            { return _IsShowEditBtn; }
            set
            {
                _IsShowEditBtn = value;
                RaisePropertyChanged("IsShowEditBtn");
            }
        }
        private Visibility _IsShowQueryBtn;
        public Visibility IsShowQueryBtn
        {
            get
            { return _IsShowQueryBtn; }
            set
            {
                _IsShowQueryBtn = value;
                RaisePropertyChanged("IsShowQueryBtn");
            }
        }

        #endregion
    }
}
