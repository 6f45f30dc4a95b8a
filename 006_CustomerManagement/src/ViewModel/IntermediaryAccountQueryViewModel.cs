/*
 * Runs a paged, filtered query of charge-account records and shows settled and unsettled totals
 * for the same filters. Properties bound to the view hold the filter values. ViewSearchInquiry
 * turns them into a Hashtable of criteria, fetches one page and the two totals from the hotel
 * service, and publishes them through Page, _UnitAccountList, SumSettle and SumNotSettle. Refresh
 * starts each query through AsyncLoadData and keeps IsBusy set until ViewSearchInquiryCallBack
 * clears it. The criteria table stays in the paramDic field after each query, and the export
 * command reuses it, so an export matches the filters of the last query run rather than values
 * edited since.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Shared.Utils;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.HotelModels;
using Model.UserModels;
using MELREVIO.Server.Models.User;
using Common;
using Common.Event;
using Common.ViewModelBase;
namespace CustomerManagement.ViewModel
{
    public class IntermediaryAccountQueryViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private IUnityContainer _unity;
        private IRegionManager _region;

        #region 加载数据
        #region 构造函数
        /// <summary>
        /// Starts the first query during construction with the default page index and size from
        /// Constants, so the screen begins loading with IsBusy set before any user action.
        /// </summary>
        public IntermediaryAccountQueryViewModel(IUnityContainer unity, IRegionManager region)
            : base()
        {
            DisPlayName = "中介账务查询";
            _unity = unity;
            _region = region;
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        #endregion

        #region 统一调度
        /// <summary>
        /// 刷新UI通用方法
        /// </summary>
        public void Refresh(int pageindex,int pagesize)
        {
            // IsBusy is raised here and only lowered in ViewSearchInquiryCallBack, which
            // AsyncLoadData receives as the callback alongside the query delegate.
            IsBusy = true;
            AsyncLoadData asyncHelper = new AsyncLoadData();
            asyncHelper.LoadData(() => ViewSearchInquiry(pageindex, pagesize), ViewSearchInquiryCallBack);
        }
        #endregion
        
        #region 分页
        /// <summary>
        /// 页码
        /// </summary>
        private DataPage<UnitAccountQueryModel> _page;
        /// <summary>
        /// An empty page is created lazily so bindings never see null before the first query
        /// returns; each query then replaces the whole page through the setter, which raises the
        /// change notification.
        /// </summary>
        public DataPage<UnitAccountQueryModel> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<UnitAccountQueryModel>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        #endregion

        #region 未结账挂账查询

        /// <summary>
        /// 挂账开始时间
        /// </summary>
        private DateTime? orderstartime;
        public DateTime? _OrderStartTime
        {
            get
            {
                return orderstartime;
            }
            set
            {
                orderstartime = value;
                RaisePropertyChanged("_OrderStartTime");
            }
        }


        /// <summary>
        /// 挂账结束时间
        /// </summary>
        private DateTime? orderendtime;
        public DateTime? _OrderEndTime
        {
            get
            {
                return orderendtime;
            }
            set
            {
                orderendtime = value;
                RaisePropertyChanged("_OrderEndTime");
            }
        }

        /// <summary>
        /// 中介信息列表
        /// </summary>
        private ObservableCollection<TUMedi> medilist;
        /// <summary>
        /// On first read, fetches the intermediary list from the user service with a blank TUMedi
        /// as the criteria and caches the result. Later reads return the cached collection without
        /// fetching again, and only the setter raises a change notification.
        /// </summary>
        public ObservableCollection<TUMedi> _MediList
        {
            get
            {
                if (medilist == null)
                {
                    medilist = new ObservableCollection<TUMedi>();
                    TUMedi medi = new TUMedi();
                    medilist = ServiceConnect.UserConnect.SearchUMedi(medi);
                }
                return medilist;
            }
            set
            {
                medilist = value;
                RaisePropertyChanged("_MediList");
            }
        }

        /// <summary>
        /// 中介信息选项
        /// </summary>
        private TUMedi mediitem;
        public TUMedi _MediItem
        {
            get
            {
                return mediitem;
            }
            set
            {
                mediitem = value;
                RaisePropertyChanged("_MediItem");
            }
        }

        /// <summary>
        /// 未结账挂账列表
        /// </summary>
        private ObservableCollection<UnitAccountQueryModel> unaccountlist;
        public ObservableCollection<UnitAccountQueryModel> _UnitAccountList
        {
            get
            {
                if (unaccountlist == null)
                {
                    unaccountlist = new ObservableCollection<UnitAccountQueryModel>();
                }
                return unaccountlist;
            }
            set
            {
                unaccountlist = value;
                RaisePropertyChanged("_UnitAccountList");
            }
        }

        /// <summary>
        /// 未结账挂账选项
        /// </summary>
        private UnitAccountQueryModel unaccountitem;
        public UnitAccountQueryModel _UnitAccountItem
        {
            get
            {
                return unaccountitem;
            }
            set
            {
                unaccountitem = value;
                RaisePropertyChanged("_UnitAccountItem");
            }
        }

        /// <summary>
        /// 房号
        /// </summary>
        private string roomno;
        public string _RoomNo
        {
            get
            {
                return roomno;
            }
            set
            {
                roomno = value;
                RaisePropertyChanged("_RoomNo");
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        private string ordername;
        public string _OrderName
        {
            get
            {
                return ordername;
            }
            set
            {
                ordername = value;
                RaisePropertyChanged("_OrderName");
            }
        }

        /// <summary>
        /// 消费日期列表
        /// </summary>
        private ObservableCollection<OrderInquiryDate> orderdateList;
        /// <summary>
        /// Built once on first read in a fixed order: index 0 holds Orderdate7 and index 1 holds
        /// Orderdate1, and _SelectOrderDate relies on that order for its default. CalcBuydate has
        /// no branch for Orderdate7, so selecting it adds no preset creation-time bounds.
        /// </summary>
        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                if (orderdateList == null)
                {
                    orderdateList = new ObservableCollection<OrderInquiryDate>();
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate7 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate1 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate2 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate3 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate4 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate5 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate6 });
                }
                return orderdateList;
            }
            set
            {
                orderdateList = value;
                RaisePropertyChanged("_OrderDateList");
            }
        }

        /// <summary>
        /// 消费日期选项
        /// </summary>
        private OrderInquiryDate selectOrderDate;
        public OrderInquiryDate _SelectOrderDate
        {
            get
            {
                // Defaults to index 1 of _OrderDateList, which is the Orderdate1 entry, so a fresh
                // screen queries with the Orderdate1 range.
                return selectOrderDate ?? (selectOrderDate = _OrderDateList[1]);
            }
            set
            {
                selectOrderDate = value;
                RaisePropertyChanged("_SelectOrderDate");
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? _begindatetime;
        public DateTime? BeginDateTime
        {
            get
            {
                return _begindatetime;
            }
            set
            {
                _begindatetime = value;
                RaisePropertyChanged("BeginDateTime");
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? _enddatetime;
        public DateTime? EndDateTime
        {
            get
            {
                return _enddatetime;
            }
            set
            {
                _enddatetime = value;
                RaisePropertyChanged("EndDateTime");
            }
        }

        /// <summary>
        /// 审核列表
        /// </summary>
        private ObservableCollection<string> auditlist;
        public ObservableCollection<string> _AuditList
        {
            get
            {
                if (auditlist == null)
                {
                    auditlist = new System.Collections.ObjectModel.ObservableCollection<string>();
                    auditlist.Add(Constants.SettleState1);
                    auditlist.Add(Constants.SettleState2);
                    auditlist.Add(Constants.SettleState3);
                }
                return auditlist;
            }
            set
            {
                auditlist = value;
                RaisePropertyChanged("_AuditList");
            }
        }

        /// <summary>
        /// 审核选项
        /// </summary>
        private string audititem;
        public string _AuditItem
        {
            get
            {
                // Defaults to the first audit option, SettleState1, for which ViewSearchInquiry
                // adds no IsSettle criterion.
                return audititem ?? (audititem = _AuditList.First());
            }
            set
            {
                audititem = value;
                RaisePropertyChanged("_AuditItem");
            }
        }

        /// <summary>
        /// Holds the criteria of the most recent ViewSearchInquiry. CalcBuydate fills it during a
        /// query, and CreateExportDataSoure reads it again for every export page.
        /// </summary>
        Hashtable paramDic;
        /// <summary>
        /// 查询
        /// </summary>
        private void ViewSearchInquiry(int pageindex, int pagesize)
        {
            //更新集合
            _UnitAccountList.Clear();

            // A new table is built for each query so keys from earlier searches do not carry over.
            // Hashtable.Add throws on a duplicate key, which is why later steps remove a key
            // before adding it again.
            paramDic = new Hashtable();
            paramDic.Add("BusinessType", "YW-JS-GZ-ZJ");
            // This must run after the table is created and before the BeginDateTime and
            // EndDateTime steps, because those steps overwrite the creation-time bounds it sets.
            CalcBuydate();

            // SettleState2 sends IsSettle "0" and SettleState3 sends "1"; any other selection,
            // including the default SettleState1, sends no settlement filter.
            if (_AuditItem.Equals(Constants.SettleState2))
            {
                paramDic.Add("IsSettle", "0");
            }
            else if (_AuditItem.Equals(Constants.SettleState3))
            {
                paramDic.Add("IsSettle", "1");
            }
            if (_OrderStartTime.HasValue)
            {
                paramDic.Add("OrderStartTime", _OrderStartTime);
            }
            if (_OrderEndTime.HasValue)
            {
                // The end date is moved one day later. A picked date of day 10 at 00:00 is sent as
                // day 11 at 00:00.
                paramDic.Add("OrderEndTime", _OrderEndTime.Value.AddDays(1));
            }
            if (_MediItem != null)
            {
                // The selected intermediary's MediCode is sent under the CustomAcc key. When
                // nothing is selected, no intermediary filter is added.
                paramDic.Add("CustomAcc", this._MediItem.MediCode);
            }
            if (!string.IsNullOrWhiteSpace(this._RoomNo))
            {
                paramDic.Add("RoomNo", this._RoomNo);
            }
            if (!string.IsNullOrWhiteSpace(this._OrderName))
            {
                paramDic.Add("OrderName", this._OrderName);
            }
            if (BeginDateTime != null)
            {
                if (BeginDateTime.HasValue && !string.IsNullOrWhiteSpace(BeginDateTime.Value.ToString()))
                {
                    // Removing the key first lets an explicit BeginDateTime replace any
                    // StartCreateTime that CalcBuydate set from the preset. Without the Remove,
                    // Add would throw whenever a preset range was active.
                    paramDic.Remove("StartCreateTime");
                    paramDic.Add("StartCreateTime", BeginDateTime.Value);
                }
            }
            if (EndDateTime != null)
            {
                if (EndDateTime.HasValue && !string.IsNullOrWhiteSpace(EndDateTime.Value.ToString()))
                {
                    paramDic.Remove("EndCreateTime");
                    paramDic.Add("EndCreateTime", EndDateTime.Value);
                }
            }
            // HotelCode is read from the current user cast to THUser and is added only when it is
            // not blank.
            if (!string.IsNullOrWhiteSpace(((THUser)User.GetUser()).HotelCode))
            {
                paramDic.Add("HotelCode", ((THUser)User.GetUser()).HotelCode);
            }
            // Page index and size come from the caller. The returned page replaces Page, and its
            // List becomes the bound row collection.
            Page = ServiceConnect.HotelConnect.QueryHUnitAccountPageForUnit(paramDic, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            _UnitAccountList = Page.List;
            // The totals query receives the same criteria table, so the totals follow exactly the
            // filters used for the page.
            GetHUnitAccountAggregated(paramDic);
        }

        /// <summary>
        /// 绑定结算和未结算金额
        /// </summary>
        /// <param name="dic"></param>
        public void GetHUnitAccountAggregated(Hashtable dic)
        {
            //获取结算和未结算
            foreach (DictionaryEntry entry in ServiceConnect.HotelConnect.GetHUnitAccountAggregated(dic))
            {
                // Only the SumSettle and SumNotSettle keys are read and other keys are ignored. A
                // null value becomes 0, and a total whose key is absent from the result keeps its
                // previous value.
                if ("SumSettle".Equals(entry.Key))
                {
                    SumSettle = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                }
                else if ("SumNotSettle".Equals(entry.Key))
                {
                    SumNotSettle = Convert.ToDecimal(entry.Value == null ? 0 : entry.Value);
                }
            }
        }

        /// <summary>
        /// 查询回调
        /// </summary>
        private void ViewSearchInquiryCallBack()
        {
            this.IsBusy = false;
        }

        /// <summary>
        /// 挂账日期更新
        /// </summary>
        private void CalcBuydate()
        {
            // now is today's midnight. Presets that end at DateTime.Now reach the current moment
            // rather than stopping at a midnight.
            DateTime now = DateTime.Now.Date;
            if (_SelectOrderDate.OrderDate == Constants.Orderdate1)
            {
                paramDic.Add("StartCreateTime", now);
                // 这里从当前时间查询  而不是到零点
                paramDic.Add("EndCreateTime", DateTime.Now);
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate2)
            {
                // Runs from yesterday's midnight to today's midnight, which is exactly one full
                // day.
                paramDic.Add("StartCreateTime", now.AddDays(-1));
                paramDic.Add("EndCreateTime", now);
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate3)
            {
                // 这里从当前时间查询  而不是到零点
                paramDic.Add("StartCreateTime", DateTime.Parse(now.AddDays(-2).ToShortDateString()));
                // The start is midnight two days back, so together with the current day the range
                // spans three calendar days. The ToShortDateString and Parse round trip yields
                // that same midnight.
                paramDic.Add("EndCreateTime", DateTime.Now);
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate4)
            {
                // 这里从当前时间查询  而不是到零点
                paramDic.Add("StartCreateTime", DateTime.Parse(now.AddDays(-6).ToShortDateString()));
                // The start is six days back, so the range covers the current day plus six earlier
                // days, seven in all, up to the current moment.
                paramDic.Add("EndCreateTime", DateTime.Now);
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate5)
            {
                // 这里从当前时间查询  而不是到零点
                paramDic.Add("StartCreateTime", DateTime.Parse(now.ToString("yyyy-MM-01")));
                // The start is midnight on day 1 of the current month, built by formatting the
                // date with the day fixed at 01 and parsing it back.
                paramDic.Add("EndCreateTime", DateTime.Now);
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate6)
            {
                // Covers the whole previous month, from midnight on day 1 of last month to
                // midnight on day 1 of this month.
                paramDic.Add("StartCreateTime", DateTime.Parse((now.AddMonths(-1)).ToString("yyyy-MM-01")));
                paramDic.Add("EndCreateTime", DateTime.Parse(now.ToString("yyyy-MM-01")));
            }
        }

        /// <summary>
        /// 应结款
        /// </summary>
        private decimal? _sumSettle;
        public decimal? SumSettle
        {
            get
            {
                // A null total reads as 0, so the view shows zero before any aggregate result
                // arrives.
                return _sumSettle ?? 0;
            }
            set
            {
                _sumSettle = value;
                RaisePropertyChanged("SumSettle");
            }
        }
        /// <summary>
        /// 未结款
        /// </summary>
        private decimal? _sumNotSettle;
        public decimal? SumNotSettle
        {
            get
            {
                return _sumNotSettle ?? 0;
            }
            set
            {
                _sumNotSettle = value;
                RaisePropertyChanged("SumNotSettle");
            }
        }

        /// <summary>
        /// 导出execl
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                // A new command object is built on every read. CanExecExport always returns true,
                // so the export command is never disabled.
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }
        private bool CanExecExport(object o)
        {
            return true;
        }
        /// <summary>
        /// Passes ExcelPartial the sheet title, the column map from CreateDic,
        /// CreateExportDataSoure as the row source and DataTransformFunc for cell values. It also
        /// passes an action that shows a message that export is running in the background, and the
        /// remaining null, 1000 and 10000 arguments unchanged.
        /// </summary>
        private void ExecExport(object o)
        {
            //导出所有
            MELREVIO.Shared.Utils.ExportToExcel.ExcelPartial<UnitAccountQueryModel, List<UnitAccountQueryModel>>(
                "中介账务查询",
                 CreateDic(),
                 CreateExportDataSoure,
                 this.DataTransformFunc,
                 () =>
                 {
                     Common.Event.CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                     {
                         Message = "正在后台导出中，请稍后"
                     });
                 },
                 null,
                 1000,
                 10000);
        }

        /// <summary>
        /// 对导出数值转换
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            object resultvalue = null;
            // This key matches the column key "_UnitAccount.IsSettle" in CreateDic. The cast
            // to short throws if the value is of another type.
            if (name == "_UnitAccount.IsSettle")
            {
                // A value of 1 becomes the settled label and any other short value becomes the
                // unsettled label; every other column passes through unchanged.
                if ((short)value == 1)
                {
                    resultvalue = "已结";
                }
                else
                {
                    resultvalue = "未结";
                }
            }
            else
            {
                resultvalue = value;
            }
            return resultvalue;
        }

        /// <summary>
        /// 获取XML配置信息
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys name the row values to export, including dotted paths such as
            // _UnitAccount.Time, and the values are the column headers. DataTransformFunc receives
            // these same keys as its name argument.
            Dictionary<string, string> dicValue = new Dictionary<string, string>
            {
                { "_check_in_time", "入住时间" },
                { "_out_time", "离店时间" },
                { "_name", "姓名" },
                 { "_cred_no", "证件号" },
                { "_room_no", "房号" },
                { "_room_type_title", "房型" },
                { "_UnitAccount.Time", "消费时间" },
                { "_UnitAccount.Money", "挂账金额" },
                { "_medi_name", "挂账中介" },
                { "_UnitAccount.IsSettle", "结账状态" },  
                 { "_third_order_no", "OTA订单号" }
            };
            return dicValue;
        }

        private List<UnitAccountQueryModel> CreateExportDataSoure(int exeCount)
        {
            // exeCount becomes the page index, and each call fetches up to 1000 rows using the
            // criteria of the last query. The exported rows therefore follow the last search, not
            // the filters currently on screen.
            PageUtil pageutil = new PageUtil(1) { PageIndex = exeCount, Pagesize = 1000 };
            return ServiceConnect.HotelConnect.QueryHUnitAccountPageForUnit(paramDic, pageutil).List.ToList();

        }
        #endregion

        #endregion
    }
}
