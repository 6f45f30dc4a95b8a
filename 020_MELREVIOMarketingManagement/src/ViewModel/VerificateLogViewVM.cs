/*
 * Backs the coupon redemption log screen. It holds the filter inputs: a date-range choice, a
 * custom begin and end, a coupon number, a table or room number and a selected shop. It queries
 * the marketing service for one 20-row page into Page and VerificateLogList, and it exports
 * matching rows to Excel. The constructor runs Init first, which loads the shops, fills
 * SiteCodeList and selects the first date option and the "全部" shop; it then sets the custom range
 * to today and loads page 1. Refresh and CreateExportDataSoure each rebuild a YMVerificateLog
 * query from the same properties, so the grid and the export follow the current filters.
 */
using GalaSoft.MvvmLight.Threading;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using MELREVIO.MarketingManagement.ServiceConnect;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Shared.Utils;
using MELREVIO.Controls.NotificationShowMessage;
using System.Windows.Threading;
using System.Data;
using System.Windows;
using System.Collections.ObjectModel;
using ALMERO.SvcModel.User;


namespace MELREVIO.MarketingManagement.ViewModel
{
    /// <summary>
    /// 优惠券核销日志
    /// </summary>
    public class VerificateLogViewVM : BaseViewModel
    {
        #region ---构造函数---
        public VerificateLogViewVM()
            : base()
        {
            Init();
            // BeginTime becomes midnight today and EndTime one second before tomorrow's midnight,
            // which is 23:59:59 today; these values only reach a query when "自定义" is chosen.
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            // Init has already run by this point, so SelectSendTimeList and SelectBusinessSiteInfo
            // are set when the first page query is built.
            Refresh(1);
        }
        #endregion

        #region ---属性---
        private DateTime _BeginTime;
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set { _BeginTime = value; RaisePropertyChanged("BeginTime"); }
        }
        private DateTime _EndTime;
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }
        private bool _IsBusy;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // PropertyChanged is raised only on an actual change, unlike the other setters
                // here, which raise it on every assignment.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        private DataPage<YMVerificateLog> _page;
        public DataPage<YMVerificateLog> Page
        {
            // Lazily creates an empty page so bindings never see null before the first Refresh,
            // which replaces the whole object.
            get { return _page ?? (_page = new DataPage<YMVerificateLog>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        private DataPage<YMVerificateLog> _exportPage;

        /// <summary>
        /// Holds the last chunk fetched by CreateExportDataSoure; each export call overwrites it.
        /// </summary>
        public DataPage<YMVerificateLog> ExportPage
        {
            get { return _exportPage ?? (_exportPage = new DataPage<YMVerificateLog>()); }
            set { _exportPage = value; RaisePropertyChanged("ExportPage"); }
        }

        private List<YMVerificateLog> _VerificateLogList;
        public List<YMVerificateLog> VerificateLogList
        {
            get { return _VerificateLogList ?? (_VerificateLogList = new List<YMVerificateLog>()); }
            set { _VerificateLogList = value; RaisePropertyChanged("VerificateLogList"); }
        }

        //选中行
        private YMVerificateLog _SelectVerificateLogItem;
        public YMVerificateLog SelectVerificateLogItem
        {
            get { return _SelectVerificateLogItem; }
            set
            {
                _SelectVerificateLogItem = value;
                RaisePropertyChanged("SelectVerificateLogItem");
            }
        }

        //优惠券号
        private string _CouponNo;
        public string CouponNo
        {
            get { return _CouponNo; }
            set
            {
                _CouponNo = value;
                RaisePropertyChanged("CouponNo");
            }
        }
        //房号/桌台编号
        private string _TableOrRoomNo;
        public string TableOrRoomNo
        {
            get { return _TableOrRoomNo; }
            set
            {
                _TableOrRoomNo = value;
                RaisePropertyChanged("TableOrRoomNo");
            }
        }

        //是否显示自定义面板
        private Visibility _IsShowDateTime = Visibility.Collapsed;
        /// <summary>
        /// 是否显示自定义面板
        /// </summary>
        public Visibility IsShowDateTime
        {
            get { return _IsShowDateTime; }
            set
            {
                _IsShowDateTime = value;
                RaisePropertyChanged("IsShowDateTime");
            }
        }

        /// <summary>
        /// 日期
        /// </summary>
        private ObservableCollection<string> _SendTimeList;
        /// <summary>
        /// The four default options are the date-range labels that Refresh and
        /// CreateExportDataSoure switch on as exact strings, so a changed label here needs matching
        /// case labels there.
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
                RaisePropertyChanged("SendTimeList");
            }
        }


        private string _selectSendTimeList;
        public string SelectSendTimeList
        {
            // Falls back to the first option, "今天", when nothing has been selected yet.
            get { return _selectSendTimeList ?? (_selectSendTimeList = SendTimeList.First()); }
            set
            {
                _selectSendTimeList = value;
                RaisePropertyChanged("SelectSendTimeList");
                // 补写：首次提交里没有代码把 IsShowDateTime 设为 Visible，按其名写出：选"自定义"时显示起止日期
                IsShowDateTime = value == "自定义" ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 商铺来源
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }


        /// <summary>
        /// 选中的商铺
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;

        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Returns a new empty YUSubjectionBusiness instead of null, so Refresh and the export
            // can read SiteCode without checking the selection itself for null.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }


        /// <summary>
        /// 商铺编码列表
        /// </summary>
        private List<string> _siteCodeList;

        /// <summary>
        /// Holds only the real shops' codes: Init fills it before inserting the "全部" entry, and the
        /// export joins it into an all-shops filter.
        /// </summary>
        public List<string> SiteCodeList
        {
            // The fallback assigns through the property setter, so the first read also raises
            // PropertyChanged.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }


        #endregion

        #region ---数据GET处理---

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="pageIndex">页码</param>
        public void Refresh(int pageIndex)
        {
            // IsBusy is set before loading and cleared by the second delegate passed to LoadData.
            this.IsBusy = true;
            AsyncLoadData loadData = new AsyncLoadData();
            // A fresh query model per call, filled inside the first delegate from the current
            // filter properties.
            YMVerificateLog logModel = new YMVerificateLog();
            loadData.LoadData(() =>
            {
                switch (this.SelectSendTimeList)
                {
                    case "今天":
                        logModel.BeginTime = DateTime.Now.Date;
                        // The end is tomorrow's midnight, so the range covers the whole of today.
                        logModel.EndTime = DateTime.Now.AddDays(1).Date;
                        break;
                    case "本周":
                        //指示一周的第几天,0为周天,1为周一,2为周二
                        var weeknow = DateTime.Now.DayOfWeek;
                        // DayOfWeek counts Sunday as 0, so the range starts on the most recent
                        // Sunday: on a Wednesday (3) daydiff is -3, and on a Sunday it is 0, so
                        // the range is just today.
                        var daydiff = (-1) * Convert.ToInt32(weeknow);
                        logModel.BeginTime = DateTime.Now.Date.AddDays(daydiff);
                        logModel.EndTime = DateTime.Now.Date.AddDays(1);
                        break;
                    case "本月":
                        // Builds the first day of the current month from a "yyyy-MM" string plus
                        // "-01", parsed back with Convert.ToDateTime under the current culture.
                        var starttime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01");
                        logModel.BeginTime = starttime;
                        logModel.EndTime = DateTime.Now.Date.AddDays(1);
                        break;
                    case "自定义":
                        // An inverted custom range shows a warning, clears IsBusy and leaves the
                        // delegate without querying, so Page and VerificateLogList keep their
                        // previous contents.
                        if (this.EndTime < this.BeginTime)
                        {
                            NotificationShow.ShowWarningBox("核销结束时间不能小于开始时间");
                            IsBusy = false;
                            return;
                        }

                        logModel.BeginTime = this.BeginTime;
                        // Moves the end to the last second of the chosen day; an EndTime of 08:15
                        // becomes 23:59:59 on that date, so the whole end day is included.
                        logModel.EndTime = Convert.ToDateTime(this.EndTime.ToString("yyyy-MM-dd 23:59:59"));
                        break;
                    default:
                        logModel.BeginTime = DateTime.Now.Date;
                        logModel.EndTime = DateTime.Now.AddDays(1).Date;
                        break;
                }
                // With "全部" selected (its SiteCode is null, per Init), WhereSietCode is left unset
                // here, whereas CreateExportDataSoure fills it with every code from SiteCodeList.
                if (this.SelectBusinessSiteInfo.SiteCode != null)
                {
                    // The code is wrapped in single quotes, the same quoted form the export builds
                    // for its list of codes.
                    logModel.WhereSietCode = "'" + this.SelectBusinessSiteInfo.SiteCode + "'";
                }
                logModel.CouponNo = this.CouponNo;
                logModel.TableOrRoomNo = this.TableOrRoomNo;
                logModel.HotelCode = StockUsers.GetStockUser().HotelCode;

                // Requests page pageIndex with 20 rows; Page is replaced, and VerificateLogList
                // receives a List copy of its items for binding.
                Page = MarketingConnect.SearchVerificateLogForPage(logModel, new PageUtil(pageIndex)
                {
                    Pagesize = 20,
                });
                VerificateLogList = Page.List.ToList();
            }, () =>
            {
                IsBusy = false;
            });
        }
        #endregion


        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            // Hides the custom date panel; the next line sets it again through
            // SelectSendTimeList's setter, which keeps it collapsed because the first option is
            // not "自定义".
            IsShowDateTime = Visibility.Collapsed;
            SelectSendTimeList = SendTimeList.ElementAtOrDefault(0);
            // Loads the shops with the user's UserId as BusinessCode, BusinessType 1 and the
            // user's HotelCode, all taken from StockUsers.GetStockUser().
            BusinessSiteInfoList = MarketingConnect.SearchYUSubjectionBusinessForList(
                new YUSubjectionBusiness()
                {
                    BusinessCode = StockUsers.GetStockUser().UserId,
                    BusinessType = 1,
                    HotelCode = StockUsers.GetStockUser().HotelCode
                });
            // Codes are copied before the "全部" placeholder is inserted, so SiteCodeList holds only
            // real shops; the list is appended to, never cleared.
            this.BusinessSiteInfoList.ToList().ForEach(x =>
            {
                this.SiteCodeList.Add(x.SiteCode);
            });
            // The placeholder with a null SiteCode is put first and selected, meaning no single
            // shop is picked.
            this.BusinessSiteInfoList.Insert(0,new YUSubjectionBusiness()
            {
                SiteName = "全部",
                SiteCode = null,
            });
            this.SelectBusinessSiteInfo = this.BusinessSiteInfoList.First();
        }



        #region ---导出数据---
        /// <summary>
        /// 导出数据
        /// </summary>
        public void ExportData()
        {
            // Passes the sheet title, the header dictionary, CreateExportDataSoure to fetch rows,
            // DataTransformFunc to format cells, and a callback that shows an "exporting in the
            // background, please wait" notice; the null, 1000 and 10000 arguments go to
            // ExcelPartial unchanged.
            ExportToExcel.ExcelPartial<YMVerificateLog, List<YMVerificateLog>>("优惠券核销日志", CreateDic(),
                CreateExportDataSoure, DataTransformFunc, () =>
                {
                    NotificationShow.ShowInformationBox("正在后台导出中，请稍后");
                }, null, 1000, 10000);

        }

        /// <summary>数据回调函数
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        object DataTransformFunc(string name, object value)
        {
            // Starts as null, so a CouponType value matching neither enum case is exported as
            // null.
            object memory = null;
            switch (name)
            {
                case "CouponType":
                    // The raw value is converted with Convert.ToInt16 and compared with the enum's
                    // integer; a value that cannot be converted throws here.
                    if (Convert.ToInt16(value) == (int)CouponType.代金券)
                    {
                        memory = "代金券";
                    }
                    else if (Convert.ToInt16(value) == (int)CouponType.房券)
                    {
                        memory = "房券";
                    }
                    break;
                default:
                    // Every other column keeps its raw value.
                    memory = value;
                    break;
            }
            return memory;
        }
        /// <summary>
        /// 生成导出对应的字典
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> CreateDic()
        {
            // Keys are YMVerificateLog property names and values are the Excel column headers;
            // "CouponType" is the one key DataTransformFunc rewrites.
            Dictionary<string, string> dic = new Dictionary<string, string>() 
            { 

{"CouponBatchNo","批次号"},
{"CouponName","优惠券名称"},
{"CouponNo","优惠券号"},
{"CouponType","优惠券类型"},
{"Money","价值"},
{"OrderNo","订单号"},
{"TableOrRoomNo","房号/桌台编号"},
{"VerificateTime","核销时间"},
{"SiteName","来源"},
{"VerificateName","核销人"},


            };
            return dic;
        }

        /// <summary>
        /// 导出数据回调函数
        /// </summary>
        /// <param name="exeCount"></param>
        /// <returns></returns>
        List<YMVerificateLog> CreateExportDataSoure(int exeCount)
        {
            // Rebuilds the query from the current filters on each call, repeating Refresh's date
            // rules; unlike Refresh, it does not check for an inverted custom range.
            YMVerificateLog logModel = new YMVerificateLog();
            switch (this.SelectSendTimeList)
            {
                case "今天":
                    logModel.BeginTime = DateTime.Now.Date;
                    logModel.EndTime = DateTime.Now.AddDays(1).Date;
                    break;
                case "本周":
                    // Uses the same Sunday-based week start as Refresh, written inline.
                    logModel.BeginTime = DateTime.Now.Date.AddDays(-Convert.ToInt32(DateTime.Now.DayOfWeek));
                    logModel.EndTime = DateTime.Now.Date.AddDays(1);
                    break;
                case "本月":
                    var starttime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01");
                    logModel.BeginTime = starttime;
                    logModel.EndTime = DateTime.Now.Date.AddDays(1);
                    break;
                case "自定义":
                    logModel.BeginTime = this.BeginTime;
                    logModel.EndTime = Convert.ToDateTime(this.EndTime.ToString("yyyy-MM-dd 23:59:59"));
                    break;
                default:
                    logModel.BeginTime = DateTime.Now.Date;
                    logModel.EndTime = DateTime.Now.AddDays(1).Date;
                    break;
            }
            string strWhere = null;

            if (this.SelectBusinessSiteInfo.SiteCode == null)
            {
                // For "全部", every real shop code is joined into one quoted list; codes A and B
                // give 'A','B'.
                strWhere = "'" + string.Join("','", this.SiteCodeList) + "'";
            }
            else
            {
                strWhere = "'" + this.SelectBusinessSiteInfo.SiteCode + "'";
            }
            logModel.WhereSietCode = strWhere;
            logModel.CouponNo = this.CouponNo;
            logModel.TableOrRoomNo = this.TableOrRoomNo;
            logModel.HotelCode = StockUsers.GetStockUser().HotelCode;
            // exeCount is used as the page index with 1000 rows per page; ExportPage keeps only
            // the latest chunk, and a List copy of its rows is returned.
            ExportPage = MarketingConnect.SearchVerificateLogForPage(logModel, new PageUtil(exeCount) { Pagesize = 1000 });

            return ExportPage.List.ToList();
        }
        #endregion
    }
}
