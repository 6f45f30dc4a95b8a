/*
 * Builds the filters for a search of unit receipts from WPF-bound pickers and runs it through
 * ServiceConnect.SelectUnitReceipts, showing one page of rows, a receipt count and a net amount.
 * The constructor calls Init, which fills the picker lists and default selections, and then
 * Refresh(1), which reads those selections. Refresh copies every filter into the shared acc object
 * before querying, and the Excel export later pages through the service with that same acc. So an
 * export uses the filters of the last search, not what is on screen now. Changing the receivables
 * type replaces the list of payment methods offered.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.ObjectModel;
using MELREVIO.Shared.BaseModel;
using MELREVIO.UnitManagement.ServerConnect;
using MELREVIO.Server.Models.Hotel;
using ALMERO.Common;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using MELREVIO.Shared.UserCommon;
using System.Windows.Input;
using MELREVIO.Server.Models.User;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared;

namespace MELREVIO.UnitManagement.ViewModel
{
    /// <summary>
    /// View model for the unit receipts query screen; it extends BaseViewModel, and each setter
    /// calls RaisePropertyChanged so bound controls refresh.
    /// </summary>
    class QueryUnitReceiptsVM : BaseViewModel
    {
        /// <summary>
        /// True when the current stock user has a null or empty HotelCode. In that mode the screen
        /// offers a hotel picker (HotelList) and no site picker, and the export adds a hotel
        /// column.
        /// </summary>
        public bool IsFromLink = string.IsNullOrEmpty(MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode);
        /// <summary>
        /// Filter object shared by Refresh and CreateExportDataSoure. Refresh overwrites its fields
        /// before each query, so the export pages with whatever filters the last Refresh left in
        /// it.
        /// </summary>
        HUnitAccount acc = new HUnitAccount();
        /// <summary>
        /// Backing field for ExportComm, created on first read of that property.
        /// </summary>
        public RelayCommand _ExportComm;

        private ObservableCollection<BusinessSourceModel> _HotelList;

        public ObservableCollection<BusinessSourceModel> HotelList
        {
            get
            {
                if (_HotelList == null)
                {
                    _HotelList = new ObservableCollection<BusinessSourceModel>();
                }
                return _HotelList;
            }
            set { _HotelList = value; RaisePropertyChanged("HotelList"); }
        }

        /// <summary>
        /// The getter never returns null because it falls back to an empty model. That lets Refresh
        /// read BusinessHotelItem.Code before a hotel has been chosen.
        /// </summary>
        private BusinessSourceModel _BusinessHotelItem;
        public BusinessSourceModel BusinessHotelItem
        {
            get
            {
                if (_BusinessHotelItem == null)
                {
                    _BusinessHotelItem = new BusinessSourceModel();
                }
                return _BusinessHotelItem;
            }
            set { _BusinessHotelItem = value; RaisePropertyChanged("BusinessHotelItem"); }
        }
        /// <summary>
        /// Init collapses this when IsFromLink is true.
        /// </summary>
        private Visibility lateVis;

        public Visibility LateVis
        {
            get { return lateVis; }
            set { lateVis = value; RaisePropertyChanged("LateVis"); }
        }

        /// <summary>
        /// Init collapses this when the user's BusinessSource equals 2; otherwise it keeps the
        /// default value of the Visibility enum.
        /// </summary>
        private Visibility invoiceVis;

        public Visibility InvoiceVis
        {
            get { return invoiceVis; }
            set { invoiceVis = value; RaisePropertyChanged("InvoiceVis"); }
        }

        /// <summary>
        /// The order of entries matters: Init picks index 5 (本月) as the default period, and Refresh
        /// matches the selected text against these same strings.
        /// </summary>
        private ObservableCollection<string> _CycleList;
        /// <summary>
        /// 周期类表
        /// </summary>
        public ObservableCollection<string> CycleList
        {
            get
            {
                if (_CycleList == null)
                {
                    _CycleList = new ObservableCollection<string>();
                    _CycleList.Add("今天");
                    _CycleList.Add("昨天");
                    _CycleList.Add("上周");
                    _CycleList.Add("本周");
                    _CycleList.Add("上月");
                    _CycleList.Add("本月");
                    _CycleList.Add("自定义");
                }
                return _CycleList;
            }
            set
            {
                _CycleList = value;
                RaisePropertyChanged("CycleList");
            }
        }
        /// <summary>
        /// The selected period text; Refresh turns it into acc.BeginTime and acc.EndTime.
        /// </summary>
        private string _CycleItem;
        /// <summary>
        ///  周期
        /// </summary>
        public string CycleItem
        {
            get { return _CycleItem; }
            set { _CycleItem = value; RaisePropertyChanged("CycleItem"); }
        }

        private ObservableCollection<string> _ReceivablesTypeList;
        /// <summary>
        /// 收款类型列表
        /// </summary>
        public ObservableCollection<string> ReceivablesTypeList
        {
            get
            {
                if (_ReceivablesTypeList == null)
                {
                    _ReceivablesTypeList = new ObservableCollection<string>();
                    _ReceivablesTypeList.Add("全部");
                    _ReceivablesTypeList.Add("结算");
                    _ReceivablesTypeList.Add("预收款");
                }
                return _ReceivablesTypeList;
            }
            set
            {
                _ReceivablesTypeList = value;
                RaisePropertyChanged("ReceivablesTypeList");
            }
        }
        private string _ReceivablesTypeItem;
        /// <summary>
        /// 收款类型
        /// </summary>
        public string ReceivablesTypeItem
        {
            get { return _ReceivablesTypeItem; }
            // The setter first rebuilds PayMethodList and resets PayMethodItem to 全部, then stores
            // the new value. A value that matches no case leaves the current method list and
            // selection as they are.
            set
            {
                switch (value)
                {
                    case "全部":
                        // 全部 and 结算 both offer the full nine-method list.
                        PayMethodList = new ObservableCollection<string> { "全部", "现金", "银行卡", "支票", "预收款", "会员卡", "支付宝", "微信", "自定义" };
                        PayMethodItem = "全部";
                        break;
                    case "结算":
                        PayMethodList = new ObservableCollection<string> { "全部", "现金", "银行卡", "支票", "预收款", "会员卡", "支付宝", "微信", "自定义" };
                        PayMethodItem = "全部";
                        break;
                    case "预收款":
                        // For 预收款 the list drops 预收款, 会员卡 and 自定义, leaving six methods that
                        // Refresh maps for this type.
                        PayMethodList = new ObservableCollection<string> { "全部", "现金", "银行卡", "支票", "支付宝", "微信" };
                        PayMethodItem = "全部";
                        break;
                }
                _ReceivablesTypeItem = value;
                RaisePropertyChanged("ReceivablesTypeItem");
            }
        }

        private ObservableCollection<string> _PayMethodList;
        /// <summary>
        /// 支付方式
        /// </summary>
        public ObservableCollection<string> PayMethodList
        {
            get
            {
                if (_PayMethodList == null)
                {
                    _PayMethodList = new ObservableCollection<string>();
                    _PayMethodList.Add("全部");
                    _PayMethodList.Add("现金");
                    _PayMethodList.Add("银行卡");
                    _PayMethodList.Add("支票");
                    _PayMethodList.Add("预收款");
                    _PayMethodList.Add("会员卡");
                    _PayMethodList.Add("支付宝");
                    _PayMethodList.Add("微信");
                    _PayMethodList.Add("自定义");
                }
                return _PayMethodList;
            }
            set
            {
                _PayMethodList = value;
                RaisePropertyChanged("PayMethodList");
            }
        }
        private string _PayMethodItem;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayMethodItem
        {
            get { return _PayMethodItem; }
            set { _PayMethodItem = value; RaisePropertyChanged("PayMethodItem"); }
        }


        /// <summary>
        /// Init collapses this; nothing in this class sets it again.
        /// </summary>
        private Visibility _IsShowDateTime;

        public Visibility IsShowDateTime
        {
            get { return _IsShowDateTime; }
            set { _IsShowDateTime = value; RaisePropertyChanged("IsShowDateTime"); }
        }

        /// <summary>
        /// Used only when the 自定义 period is selected. Init sets it to the current time.
        /// </summary>
        private DateTime _BeginTime;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; RaisePropertyChanged("BeginTime"); }
        }
        /// <summary>
        /// Used only for the 自定义 period. Init sets it one month after BeginTime.
        /// </summary>
        private DateTime _EndTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }
        private string _UnitName;
        public string UnitName
        {
            get { return _UnitName; }
            set { _UnitName = value; RaisePropertyChanged("UnitName"); }
        }
        /// <summary>
        /// Bound to the progress indicator. Refresh sets it before the load starts and clears it in
        /// the completion delegate.
        /// </summary>
        private bool _IsBusy;
        /// <summary>
        /// 是否用进度条
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // Raises the change notification only when the value actually changes.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        /// <summary>
        /// Created on first read, so bindings never see a null page before the first search ends.
        /// </summary>
        DataPage<HUnitAccount> _page;

        /// <summary>
        /// 结果集分页
        /// </summary>
        public DataPage<HUnitAccount> Page
        {
            get { return _page ?? (_page = new DataPage<HUnitAccount>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// Rows of the current page. Refresh replaces the whole collection with Page.List rather
        /// than editing it.
        /// </summary>
        private ObservableCollection<HUnitAccount> _HUnitAccountList;
        /// <summary>
        /// 单位收款集合
        /// </summary>
        public ObservableCollection<HUnitAccount> HUnitAccountList
        {
            get
            {
                if (_HUnitAccountList == null)
                {
                    _HUnitAccountList = new ObservableCollection<HUnitAccount>();
                }
                return _HUnitAccountList;
            }
            set { _HUnitAccountList = value; RaisePropertyChanged("HUnitAccountList"); }
        }
        private HUnitAccount _HUnitAccountItem;

        public HUnitAccount HUnitAccountItem
        {
            get { return _HUnitAccountItem; }
            set { _HUnitAccountItem = value; RaisePropertyChanged("HUnitAccountItem"); }
        }
        /// <summary>
        /// Refresh sets this only when it loads page 1, so paging leaves the count from the first
        /// page in place.
        /// </summary>
        private int _UnitReceiptsNum;
        /// <summary>
        /// 收款笔数
        /// </summary>
        public int UnitReceiptsNum
        {
            get { return _UnitReceiptsNum; }
            set { _UnitReceiptsNum = value; RaisePropertyChanged("UnitReceiptsNum"); }
        }
        /// <summary>
        /// Starts at 0 and, like UnitReceiptsNum, is recalculated only on page 1.
        /// </summary>
        private decimal? _UnitReceiptsMoney = 0;
        /// <summary>
        /// 总收款
        /// </summary>
        public decimal? UnitReceiptsMoney
        {
            get { return _UnitReceiptsMoney; }
            set { _UnitReceiptsMoney = value; RaisePropertyChanged("UnitReceiptsMoney"); }
        }

        /// <summary>
        /// Site choices used when IsFromLink is false. Init fills it for the user's hotel and
        /// inserts a 全部 entry with a null Code.
        /// </summary>
        private ObservableCollection<BusinessSourceModel> _BusinessSourceList;

        public ObservableCollection<BusinessSourceModel> BusinessSourceList
        {
            get
            {
                if (_BusinessSourceList == null)
                {
                    _BusinessSourceList = new ObservableCollection<BusinessSourceModel>();
                }
                return _BusinessSourceList;
            }
            set { _BusinessSourceList = value; RaisePropertyChanged("BusinessSourceList"); }
        }

        private BusinessSourceModel _BusinessSourceItem;

        /// <summary>
        /// Never returns null, so Refresh can test BusinessSourceItem.Code directly.
        /// </summary>
        public BusinessSourceModel BusinessSourceItem
        {
            get
            {
                if (_BusinessSourceItem == null)
                {
                    _BusinessSourceItem = new BusinessSourceModel();
                }
                return _BusinessSourceItem;
            }
            set { _BusinessSourceItem = value; RaisePropertyChanged("BusinessSourceItem"); }

        }
        /// <summary>
        /// Unit categories from the service, with a 全部 entry (TypeCode null) inserted first by
        /// Init.
        /// </summary>
        private ObservableCollection<YUSubjectionClassify> _ClassifyList;
        /// <summary>
        ///  单位类别列表
        /// </summary>
        public ObservableCollection<YUSubjectionClassify> ClassifyList
        {
            get { if (_ClassifyList == null) { _ClassifyList = new ObservableCollection<YUSubjectionClassify>(); } return _ClassifyList; }
            set { _ClassifyList = value; RaisePropertyChanged("ClassifyList"); }
        }
        /// <summary>
        /// Refresh reads SelectClassify.TypeCode without a null check. Init therefore has to select
        /// an entry before the first Refresh.
        /// </summary>
        private YUSubjectionClassify _SelectClassify;
        /// <summary>
        ///  单位类别
        /// </summary>
        public YUSubjectionClassify SelectClassify
        {
            get { return _SelectClassify; }
            set { _SelectClassify = value; RaisePropertyChanged("SelectClassify"); }
        }

        /// <summary>
        /// Init must run before Refresh(1), because Refresh reads selections that only Init sets.
        /// </summary>
        public QueryUnitReceiptsVM()
        {

            Init();
            Refresh(1);
        }

        /// <summary>
        /// Loads one page of receipts through AsyncLoadData. The first delegate builds acc from the
        /// current selections and queries the service; the second delegate clears IsBusy. On page 1
        /// it also works out the count and net amount for the whole result.
        /// </summary>
        public void Refresh(int pageIndex)
        {
            IsBusy = true;
            AsyncLoadData async = new AsyncLoadData();
            async.LoadData(() =>
            {
                // Weight applied to rows whose BusinessType contains TK. The net amount subtracts
                // twice their sum.
                int LMF = 2;
                acc.CustomType = (Int16)0;
                if (IsFromLink)
                {
                    // In link mode the hotel filter comes from the hotel picker, and its 全部 entry
                    // sends a null code.
                    acc.HotelCode = BusinessHotelItem.Code;
                }
                else
                {
                    // Otherwise the query is fixed to the user's own hotel, and the site picker
                    // narrows it; the 全部 site entry clears SiteCode.
                    acc.HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode;
                    if (BusinessSourceItem.Code != null)
                        acc.SiteCode = BusinessSourceItem.Code;
                    else
                        acc.SiteCode = null;
                }
                // An empty name clears UnitName in acc, so clearing the box also clears a name
                // filter set by an earlier search.
                if (UnitName != null && UnitName != "")
                {
                    acc.UnitName = UnitName.ToUpper();
                }
                else
                {
                    acc.UnitName = null;
                }
                // A null TypeCode, from the 全部 category entry, sends no category filter.
                acc.ClassifyCode = SelectClassify.TypeCode;
                // A CycleItem that matches no case leaves BeginTime and EndTime in acc as the last
                // search set them.
                switch (CycleItem)
                {
                    // Runs from the first day of this month up to midnight at the start of
                    // tomorrow, so all of today is included.
                    case "本月":
                        acc.BeginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                        acc.EndTime = DateTime.Now.Date.AddDays(1);
                        break;
                    // Yesterday's date up to today's midnight. EndTime is an exclusive bound, the
                    // same as for today.
                    case "昨天":
                        acc.BeginTime = DateTime.Now.Date.AddDays(-1);
                        acc.EndTime = DateTime.Now.Date;
                        break;
                    case "今天":
                        acc.BeginTime = DateTime.Now.Date;
                        acc.EndTime = DateTime.Now.Date.AddDays(1);
                        break;
                    // DayOfWeek counts Sunday as 0. On a Wednesday (3), 上周 runs from 10 days back
                    // to 3 days back, which is Sunday to Sunday. 本周 runs from 3 days back to 4
                    // days ahead.
                    case "上周":
                        acc.BeginTime = DateTime.Now.Date.AddDays(-7 - (int)DateTime.Now.DayOfWeek);
                        acc.EndTime = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
                        break;
                    case "本周":
                        acc.BeginTime = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
                        acc.EndTime = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek);
                        break;
                    // The first day of the previous month up to the first day of this month.
                    case "上月":
                        acc.BeginTime = Convert.ToDateTime(DateTime.Now.AddMonths(-1).ToString("yyyy-MM-01"));
                        acc.EndTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                        break;
                    case "自定义":
                        // When the range is reversed, the method warns and returns from the load
                        // delegate before querying. Page and the totals stay as they were, but acc
                        // keeps the hotel, site, name and category values set above.
                        if (EndTime < BeginTime)
                        {
                            NotificationShow.ShowWarningBox("收款结束时间不能小于开始时间");
                            return;
                        }
                        acc.BeginTime = BeginTime.Date;
                        // The end is stretched to 23:59:59 of the chosen day, so the whole end day
                        // is included.
                        acc.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));
                        break;
                }
                // Maps the two pickers onto acc.ReceivablesType and acc.PaymentType. A pair with
                // no case here leaves whatever values the previous search set.
                switch (ReceivablesTypeItem)
                {
                    // Under 全部, ReceivablesType mirrors the payment method. The exceptions are
                    // 会员卡, 预收款 and 自定义, which send a null ReceivablesType and only a PaymentType.
                    case "全部":
                        switch (PayMethodItem)
                        {
                            case "全部":
                                acc.ReceivablesType = "全部";
                                acc.PaymentType = "全部";
                                break;
                            case "现金":
                                acc.ReceivablesType = "现金";
                                acc.PaymentType = "现金";
                                break;
                            case "银行卡":
                                acc.ReceivablesType = "银行卡";
                                acc.PaymentType = "银行卡";
                                break;
                            case "支票":
                                acc.ReceivablesType = "支票";
                                acc.PaymentType = "支票";
                                break;
                            case "会员卡":
                                acc.ReceivablesType = null;
                                acc.PaymentType = "会员卡";
                                break;
                            case "预收款":
                                acc.ReceivablesType = null;
                                acc.PaymentType = "预收款";
                                break;
                            case "微信":
                                acc.ReceivablesType = "微信";
                                acc.PaymentType = "微信";
                                break;
                            case "支付宝":
                                acc.ReceivablesType = "支付宝";
                                acc.PaymentType = "支付宝";
                                break;
                            case "自定义":
                                acc.ReceivablesType = null;
                                acc.PaymentType = "自定义";
                                break;
                        }
                        break;
                    // Under 结算, ReceivablesType is always null and most methods get a 结算 prefix,
                    // for example 现金 becomes 结算现金. 会员卡, 预收款 and 自定义 are sent without the prefix.
                    case "结算":
                        acc.ReceivablesType = null;
                        switch (PayMethodItem)
                        {
                            case "全部":
                                acc.PaymentType = "结算全部";
                                break;
                            case "现金":
                                acc.PaymentType = "结算现金";
                                break;
                            case "银行卡":
                                acc.PaymentType = "结算银行卡";
                                break;
                            case "支票":
                                acc.PaymentType = "结算支票";
                                break;
                            case "会员卡":
                                acc.PaymentType = "会员卡";
                                break;
                            case "预收款":
                                acc.PaymentType = "预收款";
                                break;
                            case "微信":
                                acc.PaymentType = "结算微信";
                                break;
                            case "支付宝":
                                acc.PaymentType = "结算支付宝";
                                break;
                            case "自定义":
                                acc.ReceivablesType = null;
                                acc.PaymentType = "自定义";
                                break;
                        }
                        break;
                    // Under 预收款, PaymentType is always 预收款全部 and the chosen method goes in
                    // ReceivablesType. Only the six methods that the setter offers for this type
                    // are mapped.
                    case "预收款":
                        switch (PayMethodItem)
                        {
                            case "全部":
                                acc.ReceivablesType = "全部";
                                acc.PaymentType = "预收款全部";
                                break;
                            case "现金":
                                acc.ReceivablesType = "现金";
                                acc.PaymentType = "预收款全部";
                                break;
                            case "银行卡":
                                acc.ReceivablesType = "银行卡";
                                acc.PaymentType = "预收款全部";
                                break;
                            case "支票":
                                acc.ReceivablesType = "支票";
                                acc.PaymentType = "预收款全部";
                                break;
                            case "支付宝":
                                acc.ReceivablesType = "支付宝";
                                acc.PaymentType = "预收款全部";
                                break;
                            case "微信":
                                acc.ReceivablesType = "微信";
                                acc.PaymentType = "预收款全部";
                                break;
                        }
                        break;
                }
                // Asks for the requested page using the shared page size.
                Page = ServiceConnect.SelectUnitReceipts(acc,
                new PageUtil(pageIndex) { Pagesize = ALMERO.Common.Constants.PageSize });
                HUnitAccountList = Page.List;
                // Totals are recalculated only on the first page, so moving to other pages reuses
                // the figures already shown.
                if (pageIndex == 1)
                {
                    var result = new List<HUnitAccount>();
                    // When page 1 holds fewer rows than a full page, it is the whole result.
                    // Otherwise the service is asked again with null paging to get every row.
                    if (HUnitAccountList.Count < ALMERO.Common.Constants.PageSize)
                    {
                        result = HUnitAccountList.ToList();
                    }
                    else
                    {
                        result = ServiceConnect.SelectUnitReceipts(acc, null).List.ToList();
                    }

                    UnitReceiptsNum = result.Count;
                    decimal? sum = result.Sum(x => x.Money);
                    // Rows whose BusinessType contains TK are counted in sum and then subtracted
                    // twice. For example, rows of 100, 50 and a TK row of 30 give 180 − 2×30 =
                    // 120.
                    decimal? tuisum = result.Where(x => x.BusinessType.Contains("TK")).Sum(x => x.Money);
                    decimal? tsum = LMF * tuisum;
                    decimal? fsum = sum - tsum;
                    UnitReceiptsMoney = fsum; //发生额
                }
            }, () =>
            {
                // The completion delegate that AsyncLoadData receives; it clears the busy flag.
                IsBusy = false;
            }

            );
        }
        /// <summary>
        /// Fills the pickers and their defaults from the service and the current stock user. The
        /// constructor calls it before the first Refresh.
        /// </summary>
        void Init()
        {
            IsShowDateTime = Visibility.Collapsed;
            // Index 5 of CycleList is 本月, so the first search covers this month.
            CycleItem = CycleList.ElementAtOrDefault<string>(5);
            // Setting the receivables type runs its setter, which rebuilds PayMethodList. The next
            // line then selects 全部 from that new list.
            ReceivablesTypeItem = ReceivablesTypeList.First();
            PayMethodItem = PayMethodList.First<string>();
            BeginTime = DateTime.Now;
            EndTime = DateTime.Now.AddMonths(1);
            // Categories of the unit type come from the service, and a 全部 entry with a null
            // TypeCode is inserted first so that no filter is the default.
            ClassifyList = ServiceConnect.SearchYUSubjectionClassify(new YUSubjectionClassify { SubjectType = ALMERO.Common.Constants.DWLX }, false);
            ClassifyList.Insert(0, new YUSubjectionClassify { TypeCode = null, TypeName = "全部" });
            SelectClassify = ClassifyList.First<YUSubjectionClassify>();

            if (IsFromLink)
            {
                LateVis = Visibility.Collapsed;
                // Keeps only entries whose Hotel equals their own Code, so the hotel picker is
                // left with the hotels themselves.
                HotelList = ServiceConnect.SearchHotelAndSiteForList(new BusinessSourceModel()).Where(x => x.Hotel == x.Code).ToObservableCollection();
                HotelList.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
                BusinessHotelItem = HotelList[0];
            }
            else
            {
                // Loads the sites of the user's own hotel, with a 全部 entry (null Code) in front.
                BusinessSourceList = ServiceConnect.SearchHotelAndSiteForList(
                    new BusinessSourceModel { Hotel = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
                BusinessSourceList.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
                // Preselects the user's own site. A user whose SiteCode is null matches the
                // inserted 全部 entry, because that entry's Code is null too.
                BusinessSourceItem = BusinessSourceList.Where(x => x.Code == MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode).First();
            }
            if ((int?)MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == 2)
            {
                InvoiceVis = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Copies the fields of the selected row into a THUnitAccount and prints it with
        /// PrePaymentPrint. Any exception, including one from having no selected row, is shown as a
        /// warning box.
        /// </summary>
        public void PrintUnitReceipts()
        {
            try
            {
                UnitPrint.PrePaymentPrint print = new UnitPrint.PrePaymentPrint(new THUnitAccount
                {
                    CustomAcc = HUnitAccountItem.CustomAcc,
                    Time = HUnitAccountItem.Time,
                    CreaterName = HUnitAccountItem.CreaterName,
                    Money = HUnitAccountItem.Money,
                    BusinessDetail = HUnitAccountItem.BusinessDetail,
                    BusinessType = HUnitAccountItem.BusinessType,
                    OrderNo = HUnitAccountItem.OrderNo
                });
                print.Print();
            }
            catch (Exception e)
            {
                NotificationShow.ShowWarningBox(e.Message);

            }
        }

        /// <summary>
        /// Queries the unit sum account for the selected row's CustomAcc within the user's hotel.
        /// It returns the Yskye of the first result, or 0 when the service returns no rows.
        /// </summary>
        decimal GetYskYue()
        {
            UnitSumAccModel result = ServiceConnect.SelectSumUnitAttcount(new HUnitAccount { CustomAcc = HUnitAccountItem.CustomAcc, HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }, null).List.FirstOrDefault();
            if (result != null)
            {
                return result.Yskye.Value;
            }

            return 0;
        }
        /// <summary>
        /// Builds a text made of the amount, the amount in words from MoneyToString.GetCnString,
        /// and the part of BusinessDetail after its first '-'. A detail "A-B" yields "B". With no
        /// '-', IndexOf gives −1, so the whole detail is used.
        /// </summary>
        string GetMoney()
        {
            var t1 = HUnitAccountItem.Money.ToString();
            t1 = t1 + "  " + MoneyToString.GetCnString(t1);
            var t2 = HUnitAccountItem.BusinessDetail;
            t1 = t1 + "  " + t2.Substring(t2.IndexOf('-') + 1);
            return t1;
        }

        /// <summary>
        /// Created once and reused; running it starts the Excel export.
        /// </summary>
        public ICommand ExportComm
        {
            get
            {
                return _ExportComm ?? (_ExportComm = new RelayCommand(param => exportMethod()));
            }
        }

        private void exportMethod()
        {
            ExportData();
        }



        /// <summary>
        /// Passes the sheet title, the column map, the page-fetch callback, the value transform and
        /// a start notice to ExportToExcel.ExcelPartial.
        /// </summary>
        private void ExportData()
        {

            ExportToExcel.ExcelPartial<HUnitAccount, List<HUnitAccount>>("单位收款查询",
                     CreateDic(),
                     CreateExportDataSoure,
                     DataTransformFunc,
                     () => NotificationShow.ShowInformationBox("正在后台导出中，请稍后"),
                     null, 1000, 10000);
        }
        /// <summary>
        /// Passes each value through unchanged, so exported cells hold the raw property values.
        /// </summary>
        object DataTransformFunc(string name, object value)
        {
            object result = null;
            result = value;
            return result;
        }
        /// <summary>
        /// Maps HUnitAccount property names to column headers, in the order the columns appear. The
        /// hotel column is added first, and only when IsFromLink is true.
        /// </summary>
        Dictionary<string, string> CreateDic()
        {
            Dictionary<string, string> drDic = new Dictionary<string, string>();
            if (IsFromLink)
            {
                drDic.Add("HotelName", "消费酒店");
            }
            drDic.Add("Time", "收款时间");
            drDic.Add("UnitName", "单位名称");
            drDic.Add("ClassifyName", "单位类别");
            drDic.Add("@BusinessDetail", "收款类型");
            drDic.Add("BusinessDetail", "支付方式");
            drDic.Add("Money", "金额");
            drDic.Add("SaleAddress", "来源");
            drDic.Add("Remark", "备注");
            drDic.Add("CreaterName", "操作员");
            return drDic;
        }
        //获取结果集
        List<HUnitAccount> CreateExportDataSoure(int exeCount)
        {
            // Fetches page exeCount of 1000 rows using acc as the last Refresh left it, so the
            // export follows the last search rather than the current screen selections.
            return ServiceConnect.SelectUnitReceipts(acc, new PageUtil(exeCount) { Pagesize = 1000 }).List.ToList<HUnitAccount>();

        }
    }
}
