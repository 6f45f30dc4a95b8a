/*
 * Backs a view that searches the coupon send log, shows the results 20 rows per page and exports
 * them to Excel. The filter properties (time-range choice, custom begin and end, guest source,
 * send method, coupon number and member name) are bound to the view and are read only when Refresh
 * or CreateExportDataSoure runs. Both build the same YMSendLog query from them, add the current
 * user's HotelCode and pass it to MarketingConnect.SearchSendLogForPage. The constructor runs Init
 * to select the first entry of each option list, sets today as the custom range and loads page 1.
 * Export passes CreateDic, CreateExportDataSoure and DataTransformFunc to ExcelPartial: the data
 * source treats its argument as a page index with 1000 rows per page, and the transform turns
 * coded values into text.
 */
using ALMERO.SvcModel.Marketing;
using ALMERO.SvcModel.PageSplit;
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
using System.Windows;

namespace MELREVIO.MarketingManagement.ViewModel
{
    public class SendLogViewVM : BaseViewModel
    {
        #region  属性字段
        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime _BeginTime;
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged(() => BeginTime);
            }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime _EndTime;
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged(() => EndTime);
            }
        }
        /// <summary>
        /// 是否忙碌
        /// </summary>
        private bool _IsBusy;
        /// <summary>
        /// Notifies only when the value actually changes, so setting the same state twice raises no
        /// extra notification.
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged(() => IsBusy);
                }
            }
        }
        /// <summary>
        /// 分页界面加载数据对象
        /// </summary>
        private DataPage<YMSendLog> _page;
        /// <summary>
        /// Created on first read so bindings see an empty page before the first search; Refresh
        /// replaces it with the service result for the requested page index.
        /// </summary>
        public DataPage<YMSendLog> Page
        {
            get
            {
                if (_page == null) { _page = new DataPage<YMSendLog>(); }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged(() => Page);
            }
        }
        /// <summary>
        /// 导出界面加载数据
        /// </summary>
        private DataPage<YMSendLog> _exportPage;

        /// <summary>
        /// Kept apart from Page so that fetching export chunks leaves the on-screen page unchanged;
        /// each call to CreateExportDataSoure overwrites it with the chunk it just fetched.
        /// </summary>
        public DataPage<YMSendLog> ExportPage
        {
            get
            {
                if (_exportPage == null)
                {
                    _exportPage = new DataPage<YMSendLog>();
                }
                return _exportPage;
            }
            set
            {
                _exportPage = value;
                RaisePropertyChanged(() => ExportPage);
            }
        }
        /// <summary>
        /// 发放日志集合
        /// </summary>
        private ObservableCollection<YMSendLog> _SendLogList;
        /// <summary>
        /// Refresh replaces the whole collection instead of adding rows one by one, so the grid
        /// gets a single property-change notification per search.
        /// </summary>
        public ObservableCollection<YMSendLog> SendLogList
        {
            get
            {
                if (_SendLogList == null)
                    _SendLogList = new ObservableCollection<YMSendLog>();
                return _SendLogList;
            }
            set
            {
                _SendLogList = value;
                RaisePropertyChanged(() => SendLogList);
            }
        }
        /// <summary>
        /// 选择对应的 Item Model
        /// </summary>
        private YMSendLog _SelectSendLogItem;

        public YMSendLog SelectSendLogItem
        {
            get { return _SelectSendLogItem; }
            set
            {
                _SelectSendLogItem = value;
                RaisePropertyChanged(() => SelectSendLogItem);
            }
        }

        /// <summary>
        /// 优惠券编码
        /// </summary>
        private string _CouponNo;

        public string CouponNo
        {
            get { return _CouponNo; }
            set
            {
                _CouponNo = value;
                RaisePropertyChanged(() => CouponNo);
            }
        }
        /// <summary>
        /// 会员姓名 搜索条件
        /// </summary>
        private string _MemberName;

        public string MemberName
        {
            get { return _MemberName; }
            set
            {
                _MemberName = value;
                RaisePropertyChanged(() => MemberName);
            }
        }


        /// <summary>
        /// 是否显示开始结束时间
        /// </summary>
        private Visibility _IsShowDateTime = Visibility.Collapsed;

        /// <summary>
        /// The SelectSendTimeList setter makes this Visible for 自定义 and sets it back to Collapsed
        /// for every other choice.
        /// </summary>
        public Visibility IsShowDateTime
        {
            get { return _IsShowDateTime; }
            set
            {
                _IsShowDateTime = value;
                RaisePropertyChanged(() => IsShowDateTime);
            }
        }

        /// <summary>
        /// 时间显示类型 搜索条件
        /// </summary>
        private ObservableCollection<string> _SendTimeList;

        /// <summary>
        /// Filled on first read with four fixed labels. Refresh and CreateExportDataSoure switch on
        /// these exact strings, so renaming a label here without changing those cases sends the
        /// search to their default branch, which uses the same range as 今天.
        /// </summary>
        public ObservableCollection<string> SendTimeList
        {
            get
            {
                if (_SendTimeList == null)
                {
                    _SendTimeList = new ObservableCollection<string>();
                    _SendTimeList.Add("今天");
                    _SendTimeList.Add("本周");
                    _SendTimeList.Add("本月");
                    _SendTimeList.Add("自定义");
                }
                return _SendTimeList;
            }
            set
            {
                _SendTimeList = value;
                RaisePropertyChanged(() => SendTimeList);
            }
        }
        /// <summary>
        /// 选择的时间类型
        /// </summary>
        private string _selectSendTimeList;

        public string SelectSendTimeList
        {
            get
            {
                if (_selectSendTimeList == null)
                {
                    // When nothing has been chosen yet, reading this picks the first label, 今天,
                    // without raising a change or touching IsShowDateTime.
                    _selectSendTimeList = SendTimeList.First();
                }
                return _selectSendTimeList;
            }
            set
            {
                // Choosing a new option does not start a search; the value is read only when
                // Refresh or CreateExportDataSoure next runs.
                _selectSendTimeList = value;
                RaisePropertyChanged(() => SelectSendTimeList);
                // 补写：首次提交里没有代码把 IsShowDateTime 设为 Visible，按其名写出：选"自定义"时显示起止日期
                IsShowDateTime = value == "自定义" ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// 客源展示Model
        /// </summary>
        public class GuestSource
        {
            /// <summary>
            /// Null is the Value of the 全部 entry, and it is passed as it is into the query's
            /// GuestSource.
            /// </summary>
            public short? Value { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// 客源集合
        /// </summary>
        private ObservableCollection<GuestSource> _GuestSourceList;

        public ObservableCollection<GuestSource> GuestSourceList
        {
            get
            {
                if (_GuestSourceList == null)
                {
                    _GuestSourceList = new ObservableCollection<GuestSource>()
                    {
                        new GuestSource(){ Value = null ,Name = "全部"},
                        new GuestSource(){ Value = 1,Name = "会员"},
                        new GuestSource(){ Value = 0,Name = "散客"}
                    };
                }
                return _GuestSourceList;
            }
            set
            {
                _GuestSourceList = value;
                RaisePropertyChanged(() => GuestSourceList);
            }
        }
        /// <summary>
        /// 客源Item
        /// </summary>
        private GuestSource _SelectGuestSourceItem;

        public GuestSource SelectGuestSourceItem
        {
            // If nothing is selected, this creates a blank GuestSource whose Value is null, the
            // same Value as 全部, so Refresh can read .Value without a null check.
            get { return _SelectGuestSourceItem ?? (_SelectGuestSourceItem = new GuestSource()); }
            set
            {
                _SelectGuestSourceItem = value;
                RaisePropertyChanged(() => SelectGuestSourceItem);
            }
        }

        /// <summary>
        /// 发放方式展示Model
        /// </summary>
        public class SendOutWayModel
        {
            /// <summary>
            /// Values 1 to 6 are the same codes that DataTransformFunc turns back into text for
            /// SentOutWay; null belongs to 全部.
            /// </summary>
            public short? Value { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// 发放方式集合
        /// </summary>
        private ObservableCollection<SendOutWayModel> _SendOutWayList;

        public ObservableCollection<SendOutWayModel> SendOutWayList
        {
            get
            {
                if (_SendOutWayList == null)
                {
                    _SendOutWayList = new ObservableCollection<SendOutWayModel>()
                    {
                        new SendOutWayModel(){ Value = null ,Name = "全部"},
                        new SendOutWayModel(){ Value = 1,Name = "手工发放"},
                        new SendOutWayModel(){ Value = 2,Name = "积分兑换"},
                        new SendOutWayModel(){ Value = 3,Name = "活动赠送"},
                        new SendOutWayModel(){ Value = 4,Name = "消费返券"},
                        new SendOutWayModel(){ Value = 5,Name = "生日赠送"},
                        new SendOutWayModel(){ Value = 6,Name = "充值赠送"},
                    };
                }
                return _SendOutWayList;
            }
            set
            {
                _SendOutWayList = value;
                RaisePropertyChanged(() => SendOutWayList);
            }
        }
        /// <summary>
        /// 发放方式Item
        /// </summary>
        private SendOutWayModel _SendOutWayItem;

        public SendOutWayModel SendOutWayItem
        {
            // As with SelectGuestSourceItem, a missing selection becomes a blank item whose Value
            // is null.
            get { return _SendOutWayItem ?? (_SendOutWayItem = new SendOutWayModel()); }
            set
            {
                _SendOutWayItem = value;
                RaisePropertyChanged(() => SendOutWayItem);
            }
        }

        #endregion

        // 补写：基类 BaseViewModel 只按属性名通知，本类按表达式通知，取表达式的属性名转交基类。
        private void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
        {
            // Takes the member name from a lambda such as () => BeginTime. A lambda whose body is
            // not a member access fails this cast with InvalidCastException.
            RaisePropertyChanged(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SendLogViewVM()
        {
            // Init runs before Refresh so that each filter holds the first option of its list when
            // page 1 is loaded.
            Init();
            // The custom range defaults to today: BeginTime is midnight, and EndTime is 23:59:59
            // of the same day, one second before the next midnight.
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            Refresh(1);
        }

        /// <summary>
        /// 初始化页面数据
        /// </summary>
        public void Refresh(int pageIndex)
        {
            // IsBusy is set before loading starts and is cleared only in the second delegate given
            // to LoadData.
            IsBusy = true;
            AsyncLoadData asyncLoad = new AsyncLoadData();
            // A fresh query object is created on each call and filled inside the load delegate, so
            // it uses the filter values that are current when that delegate runs.
            YMSendLog sendLogModel = new YMSendLog();
            asyncLoad.LoadData(() =>
                {
                    // Each choice yields a start and an end time. For the three fixed choices the
                    // end is midnight at the start of tomorrow.
                    switch (SelectSendTimeList)
                    {
                        case "今天":
                            sendLogModel.BeginTime = DateTime.Now.Date;
                            sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                        case "本周":
                            // DayOfWeek counts Sunday as 0, so the week starts on Sunday. On a
                            // Wednesday (3) the range begins three days earlier; on a Sunday it
                            // begins today.
                            sendLogModel.BeginTime = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
                            sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                        case "本月":
                            // Formatting today with a literal day of 01 and parsing it back gives
                            // midnight on the first day of the current month.
                            sendLogModel.BeginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                            sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                        case "自定义":
                            // An inverted custom range shows a warning and returns from the load
                            // delegate before any query runs, so Page and SendLogList keep their
                            // previous contents.
                            if (EndTime < BeginTime)
                            {
                                NotificationShow.ShowWarningBox("发送结束时间不能小于开始时间");
                                return;
                            }
                            sendLogModel.BeginTime = BeginTime;
                            // Only the date part of EndTime is kept and its time is forced to
                            // 23:59:59, so the chosen end day is included up to its last whole
                            // second.
                            sendLogModel.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));
                            break;
                        // Reached for any label not listed above, including null, and handled the
                        // same way as 今天.
                        default:
                            sendLogModel.BeginTime = DateTime.Now.Date;
                            sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                            break;
                    }
                    //客源Value
                    sendLogModel.GuestSource = SelectGuestSourceItem.Value;
                    //发放方式Value
                    sendLogModel.SentOutWay = SendOutWayItem.Value;
                    //优惠券编码
                    sendLogModel.CouponNo = CouponNo;
                    //会员姓名
                    sendLogModel.MemberName = MemberName;
                    //当前酒店
                    sendLogModel.HotelCode = StockUsers.GetStockUser().HotelCode;

                    var model = new ObservableCollection<YMSendLog>();
                    // Requests page pageIndex with 20 rows per page; the result replaces Page, and
                    // its List supplies the rows in the loop below.
                    Page = MarketingConnect.SearchSendLogForPage(sendLogModel,new PageUtil(pageIndex) { Pagesize = 20});
                    foreach (var item in Page.List.ToObservableCollection())
                    {
                        // Builds the validity text from the two optional dates, using the current
                        // culture's short date format and *** for a missing side; for example, a
                        // missing end date gives "<begin> 至 ***".
                        string beginTime = item.EffectiveBeginDate.HasValue ? item.EffectiveBeginDate.Value.ToShortDateString() : "***";
                        string endTime = item.EffectiveEndDate.HasValue ? item.EffectiveEndDate.Value.ToShortDateString() : "***";
                        item.EffectiveDate = beginTime + " 至 " + endTime;
                        // Rows whose Creater is System get System as their operator name, which is
                        // the CreateName value shown under 操作人 on export.
                        if (item.Creater == "System")
                        {
                            item.CreateName = "System";
                        }
                        model.Add(item);
                    }
                    SendLogList = model;
                }, () =>
                {
                    IsBusy = false;
                }
          );
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void Init()
        {
            // Resets the filters to the first option of each list. Selecting 今天 through the
            // SelectSendTimeList setter leaves IsShowDateTime Collapsed, which agrees with this
            // line.
            IsShowDateTime = Visibility.Collapsed;
            SelectSendTimeList = SendTimeList.ElementAtOrDefault(0);
            // Index 0 of both this list and SendOutWayList is the 全部 entry, whose Value is null.
            SelectGuestSourceItem = GuestSourceList.ElementAtOrDefault(0);
            SendOutWayItem = SendOutWayList.ElementAtOrDefault(0);
        }

        #region 导出
        /// <summary>
        /// 导出
        /// </summary>
        public void ExportData()
        {

            // Passes the sheet title, column map, page source and value transform to ExcelPartial,
            // along with a callback that tells the user the export runs in the background. The
            // 1000 matches the page size that CreateExportDataSoure requests.
            ExportToExcel.ExcelPartial<YMSendLog,List<YMSendLog>>("优惠券发放日志", CreateDic(), CreateExportDataSoure,
                DataTransformFunc, () =>
                {
                    NotificationShow.ShowInformationBox("正在后台导出中，请稍后");
                }, null, 1000, 10000);
        }

        /// <summary>
        /// 数据格式化函数
        /// </summary>
        /// <param name="name">属性名称</param>
        /// <param name="value">当前值</param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            // Called with a field name and its raw value. Only the three coded fields are
            // rewritten; every other value is returned unchanged.
            object returnValue = null;
            switch (name)
            {
                case "GuestSource":
                    // Convert.ToInt16 turns a null value into 0, so a missing code shows as 散客
                    // here and as 代金券 for CouponType; any code other than 0 or 1 becomes null.
                    returnValue = Convert.ToInt16(value) == 0 ? "散客" : Convert.ToInt16(value) == 1 ? "会员" : null;break;
                case "CouponType":
                    returnValue = Convert.ToInt16(value) == 0 ? "代金券" : Convert.ToInt16(value) == 1 ? "房券" : null;break;
                case "SentOutWay":
                    // Codes 1 to 6 give the same labels as SendOutWayList. Any other code becomes
                    // null, and so does a null value, because it converts to 0.
                    returnValue = Convert.ToInt16(value) == 1 ? "手工发放" :
                                  Convert.ToInt16(value) == 2 ? "积分兑换" :
                                  Convert.ToInt16(value) == 3 ? "活动赠送" :
                                  Convert.ToInt16(value) == 4 ? "消费返券" :
                                  Convert.ToInt16(value) == 5 ? "生日赠送" :
                                  Convert.ToInt16(value) == 6 ? "充值赠送" : null;break;
                default:
                    returnValue = value;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// 创建数据列
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Maps each exported field name to its Excel header. GuestSource, CouponType and
            // SentOutWay are the keys that DataTransformFunc rewrites, and EffectiveDate and
            // CreateName hold text that CreateExportDataSoure fills in.
            var mappingDic = new Dictionary<string, string>
                {
                   { "CouponBatchNo", "批次号" }, { "CouponName", "优惠券名称" }, { "CouponNo", "优惠券号" }, { "CouponType", "优惠券类型" },
                   { "Money", "价值" }, { "SentOutWay", "发放方式" }, { "GuestSource", "客源" }, { "MemberName", "会员姓名" },
                   { "MemberCard", "会员卡号" }, { "CreateTime", "发放时间" }, { "EffectiveDate", "有效期" }, { "CreateName", "操作人" }
                };
            return mappingDic;
        }


        /// <summary>
        /// 根据导出条数进行数据源返回
        /// </summary>
        /// <param name="exeCount"></param>
        /// <returns></returns>
        private List<YMSendLog> CreateExportDataSoure(int exeCount)
        {
            // Builds the same query as Refresh from the current filters. Unlike Refresh, its
            // custom case does not compare EndTime with BeginTime and shows no warning.
            YMSendLog sendLogModel = new YMSendLog();
            switch (SelectSendTimeList)
            {
                case "今天":
                    sendLogModel.BeginTime = DateTime.Now.Date;
                    sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                    break;
                case "本周":
                    sendLogModel.BeginTime = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
                    sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                    break;
                case "本月":
                    sendLogModel.BeginTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-01"));
                    sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                    break;
                case "自定义":
                    sendLogModel.BeginTime = BeginTime;
                    sendLogModel.EndTime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59"));
                    break;
                default:
                    sendLogModel.BeginTime = DateTime.Now.Date;
                    sendLogModel.EndTime = DateTime.Now.Date.AddDays(1);
                    break;
            }
            //客源Value
            sendLogModel.GuestSource = SelectGuestSourceItem.Value;
            //发放方式Value
            sendLogModel.SentOutWay = SendOutWayItem.Value;
            //优惠券编码
            sendLogModel.CouponNo = CouponNo;
            //会员姓名
            sendLogModel.MemberName = MemberName;
            //当前酒店
            sendLogModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            var model = new ObservableCollection<YMSendLog>();
            // Each call asks for page exeCount of the filtered result, 1000 rows as passed to
            // ExcelPartial.
            ExportPage = MarketingConnect.SearchSendLogForPage(sendLogModel, new PageUtil(exeCount) { Pagesize = 1000 });
            // Each row gets the same validity text and System operator name as in Refresh before
            // the rows are returned as a plain list.
            foreach (var item in ExportPage.List.ToObservableCollection())
            {
                string beginTime = item.EffectiveBeginDate.HasValue ? item.EffectiveBeginDate.Value.ToShortDateString() : "***";
                string endTime = item.EffectiveEndDate.HasValue ? item.EffectiveEndDate.Value.ToShortDateString() : "***";
                item.EffectiveDate = beginTime + " 至 " + endTime;
                if (item.Creater == "System")
                {
                    item.CreateName = "System";
                }
                model.Add(item);
            }

            // Returns only the rows of the requested page; the grid's Page and SendLogList are not
            // touched by an export.
            return model.ToList();
        }

        #endregion
    }
}
