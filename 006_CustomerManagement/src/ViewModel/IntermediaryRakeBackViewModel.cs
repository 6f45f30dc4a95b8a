/*
 * Runs a paged, filtered query of rebate records and lets the user mark them as audited, either
 * singly or as a batch. Properties bound to the view hold the filter values. ViewSearchInquiry
 * turns them into the dic Hashtable, fetches one page from the user service and publishes it
 * through Page and _MedRakeBackList. Refresh runs that query through AsyncLoadData and keeps
 * IsBusy set until the callback clears it. The audit methods set IsSettle to 1 and save each model
 * through the hotel service, then report the result as a message. Export reuses dic from the last
 * query to fetch the matching rows and writes them with the NPOI-based exporter once SetSavePath
 * succeeds.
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
using Model.UserModels;
using MELREVIO.Server.Models.User;
using Common;
using Common.Event;
using Common.ViewModelBase;


namespace CustomerManagement.ViewModel
{
    public class IntermediaryRakeBackViewModel : BaseViewModel, INotifyPropertyChanged
    {
        private IUnityContainer _unity;
        private IRegionManager _region;

        #region 构造函数

        /// <summary>
        /// Starts the first query during construction with the default page index and size from
        /// Constants.
        /// </summary>
        public IntermediaryRakeBackViewModel(IUnityContainer unity, IRegionManager region)
            : base()
        {
            DisPlayName = "中介返佣查询";
            _unity = unity;
            _region = region;
            Refresh(Constants.PageIndex, Constants.Pagesize);
        }
        #endregion

        #region Refresh

        /// <summary>
        /// 刷新UI通用方法
        /// </summary>
        public void Refresh(int pageindex,int pagesize)
        {
            // IsBusy stays true until ViewSearchInquiryCallBack runs; AsyncLoadData receives that
            // method as the callback alongside the query delegate.
            IsBusy = true;
            AsyncLoadData asyncHelper = new AsyncLoadData();
            asyncHelper.LoadData(() => ViewSearchInquiry(pageindex, pagesize), ViewSearchInquiryCallBack);
        }
        #endregion

        #region 审核
        /// <summary>
        /// 审核处理
        /// </summary>
        /// <param name="_MedRakeBack"></param>
        public void AuditHandle(MedRakeBackModel _MedRakeBack)
        {
            // The flag is set on the passed model itself before saving, so the service receives
            // the model with IsSettle already at 1. Success is judged by the result starting with
            // Constants.SUCCESS, and that same constant is the text shown to the user.
            _MedRakeBack._uMedRakeBack.IsSettle = 1;
            string result = ServiceConnect.HotelConnect.UpdateorAddHUnitAccount(_MedRakeBack._uMedRakeBack);
            if (result.StartsWith(Constants.SUCCESS))
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = Constants.SUCCESS
                });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = "审核失败"
                });
            }
        }
        #endregion

        #region 批量审核
        /// <summary>
        /// 批量审核
        /// </summary>
        /// <param name="rakebacklist"></param>
        public void BatchAuditUpdate(System.Collections.Generic.IEnumerable<MedRakeBackModel> rakebacklist)
        {
            //数据校验
            if (rakebacklist.Count() == 0)
            {
                // An empty selection is rejected before any save is attempted.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "待审核项不能为空"
                });
                return;
            }
            // The whole selection is checked before anything is saved. If any item already has
            // IsSettle 1, the method returns without saving any item.
            foreach (MedRakeBackModel dt in rakebacklist)
            {
                if (dt._uMedRakeBack.IsSettle == 1)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                    {
                        Message = "选中的待审核项不能包含已审核项"
                    });
                    return;
                }
            }

            string msg = string.Empty;
            // Saving continues after a failure. Each failed item's OrderNo is appended to msg
            // followed by a 、 separator.
            foreach (MedRakeBackModel _MedRakeBack in rakebacklist)
            {
                _MedRakeBack._uMedRakeBack.IsSettle = 1;
                string result = ServiceConnect.HotelConnect.UpdateorAddHUnitAccount(_MedRakeBack._uMedRakeBack);
                if (!result.StartsWith(Constants.SUCCESS))
                {
                    msg = msg + _MedRakeBack._uMedRakeBack.OrderNo + "、";
                }
            }
            if (!string.IsNullOrWhiteSpace(msg))
            {
                // Remove drops the trailing separator. Failures on orders A and B build A、B、,
                // which is shown as A、B followed by the failure text.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = msg.Remove(msg.Length - 1, 1) + "审核失败"
                });
            }
            else
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs()
                {
                    Message = Constants.SUCCESS
                });
            }
        }
        #endregion
        #region 业务属性
        /// <summary>
        /// 页码
        /// </summary>
        private DataPage<MedRakeBackModel> _page;
        /// <summary>
        /// An empty page is created lazily so bindings never see null before the first query
        /// returns; each query replaces the whole page through the setter.
        /// </summary>
        public DataPage<MedRakeBackModel> Page
        {
            get
            {
                return _page ?? (_page = new DataPage<MedRakeBackModel>());
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 开始时间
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
        /// 结束时间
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
        /// On first read, fetches the intermediary list with a blank TUMedi as the criteria and
        /// caches it. Later reads return the cached collection, and only the setter raises a change
        /// notification.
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
        /// 中介返佣列表
        /// </summary>
        private ObservableCollection<MedRakeBackModel> medrakebacklist;
        public ObservableCollection<MedRakeBackModel> _MedRakeBackList
        {
            get
            {
                if (medrakebacklist == null)
                {
                    medrakebacklist = new ObservableCollection<MedRakeBackModel>();
                }
                return medrakebacklist;
            }
            set
            {
                medrakebacklist = value;
                RaisePropertyChanged("_MedRakeBackList");
            }
        }

        /// <summary>
        /// 中介返佣选项
        /// </summary>
        private MedRakeBackModel medrakebackitem;
        public MedRakeBackModel _MedRakeBackItem
        {
            get
            {
                return medrakebackitem;
            }
            set
            {
                medrakebackitem = value;
                RaisePropertyChanged("_MedRakeBackItem");
            }
        }

        /// <summary>
        /// 消费日期列表
        /// </summary>
        private ObservableCollection<OrderInquiryDate> orderdateList;
        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                if (orderdateList == null)
                {
                    orderdateList = new ObservableCollection<OrderInquiryDate>();
                    // CalcBuydate has no branch for Orderdate7, so selecting it leaves only
                    // explicit start and end dates, if any, as creation-time bounds.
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
                // Defaults to the Orderdate1 entry. Single throws unless exactly one entry
                // matches, and the fixed list built by _OrderDateList holds exactly one such
                // entry.
                return selectOrderDate ?? (selectOrderDate = this._OrderDateList.Single(cc => cc.OrderDate == Constants.Orderdate1));
            }
            set
            {
                selectOrderDate = value;
                RaisePropertyChanged("_SelectOrderDate");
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
                    auditlist.Add(Constants.Audi1);
                    auditlist.Add(Constants.Audi2);
                    auditlist.Add(Constants.Audi3);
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
                // Defaults to the first option, Audi1, for which ViewSearchInquiry adds no
                // AuditState criterion.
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
        /// query, and CreateExportDataSoure reuses it for export.
        /// </summary>
        Hashtable dic;
        /// <summary>
        /// 统一数据查询
        /// </summary>
        private void ViewSearchInquiry(int pageindex, int pagesize)
        {
            // A new table is built for each query so keys from earlier searches do not carry over
            // into this one.
            dic = new Hashtable();
            //消费列表清空
            _MedRakeBackList.Clear();
            dic.Add("BusinessType", "YW-DWJS-FY");
            // This must run before the _OrderStartTime and _OrderEndTime steps, because those
            // steps remove and replace the bounds it sets.
            CalcBuydate();

            // Audi2 sends AuditState "0" and Audi3 sends "1"; the default Audi1 sends no audit
            // filter.
            if (_AuditItem.Equals(Constants.Audi2))
            {
                dic.Add("AuditState", "0");
            }
            else if (_AuditItem.Equals(Constants.Audi3))
            {
                dic.Add("AuditState", "1");
            }
            if (_OrderStartTime.HasValue)
            {
                // Here an explicit start date overrides the preset StartCreateTime. The Remove
                // prevents Hashtable.Add from throwing on a key that CalcBuydate may already have
                // added.
                dic.Remove("StartCreateTime");
                dic.Add("StartCreateTime", _OrderStartTime);
            }
            if (_OrderEndTime.HasValue)
            {
                dic.Remove("EndCreateTime");
                // The end date is moved one day later, so a picked day 10 is sent as day 11 at
                // 00:00. The Remove replaces the preset EndCreateTime.
                dic.Add("EndCreateTime", Convert.ToDateTime(_OrderEndTime).AddDays(1));
            }
            if (_MediItem != null)
            {
                // A MediCode of MEDI-ALL is sent as an empty string; any other code is sent as it
                // is.
                dic.Add("MediCode", _MediItem.MediCode == "MEDI-ALL" ? string.Empty : _MediItem.MediCode);
            }

            if (!string.IsNullOrWhiteSpace(this._RoomNo))
            {
                dic.Add("RoomNo", this._RoomNo);
            }
            if (!string.IsNullOrWhiteSpace(this._OrderName))
            {
                dic.Add("OrderName", this._OrderName);
            }
            // HotelCode from the current user is always added here, even when it is blank.
            dic.Add("HotelCode", ((THUser)User.GetUser()).HotelCode);
            Page = ServiceConnect.UserConnect.QueryUMedRakeBackPage(dic, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize });
            // The returned page replaces Page, and its List becomes the bound row collection.
            _MedRakeBackList = Page.List;
        }

        /// <summary>
        /// 查询回调函数
        /// </summary>
        private void ViewSearchInquiryCallBack()
        {
            this.IsBusy = false;
        }

        /// <summary>
        /// 返佣日期更新
        /// </summary>
        private void CalcBuydate()
        {
            // Every preset here ends at a midnight rather than the current moment. For example,
            // Orderdate1 runs from today's midnight to tomorrow's midnight.
            DateTime now = DateTime.Now.Date;
            if (_SelectOrderDate.OrderDate == Constants.Orderdate1)
            {
                dic.Add("StartCreateTime", now);
                dic.Add("EndCreateTime", now.AddDays(1));
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate2)
            {
                // 昨日
                dic.Add("StartCreateTime", now.AddDays(-1));
                // Runs from yesterday's midnight to today's midnight, which is exactly one full
                // day.
                dic.Add("EndCreateTime", now);
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate3)
            {
                // Starts two days back and ends at tomorrow's midnight, covering three full days.
                dic.Add("StartCreateTime", now.AddDays(-2));
                dic.Add("EndCreateTime", now.AddDays(1));
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate4)
            {   //最近7天
                // Starts six days back and ends at tomorrow's midnight, covering seven full days.
                dic.Add("StartCreateTime", now.AddDays(-6));
                dic.Add("EndCreateTime", now.AddDays(1));
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate5)
            {   //这个月
                // now.AddDays(-now.Day + 1) lands on day 1 of the current month. On day 15, for
                // example, it adds -14 days and gives day 1.
                dic.Add("StartCreateTime", now.AddDays(-now.Day + 1));
                dic.Add("EndCreateTime", now.AddDays(1));
            }
            else if (_SelectOrderDate.OrderDate == Constants.Orderdate6)
            {
                // Moving day 1 of this month back one month gives day 1 of last month. The end is
                // day 1 of this month, so the range covers exactly the previous month.
                dic.Add("StartCreateTime", now.AddDays(-now.Day + 1).AddMonths(-1));
                dic.Add("EndCreateTime", now.AddDays(-now.Day + 1));
            }
        }
        #endregion

        #region 导出

        /// <summary>
        /// 导出execl
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                // A new command object is built on every read. CanExecExport always returns true,
                // so export is never disabled.
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }

        private void ExecExport(object o)
        {
            ExportData();
        }

        private void ExportData()
        {
            ExportToExcelByNPOI<MedRakeBackModel, List<MedRakeBackModel>> export = new ExportToExcelByNPOI<MedRakeBackModel, List<MedRakeBackModel>>();
            // Rows are fetched only when SetSavePath returns true; otherwise nothing is queried or
            // written.
            if (export.SetSavePath("中介返佣"))
            {
                // The rows and the column map are set before GenerateExcel runs, and GenerateExcel
                // receives DataTransformFunc to convert cell values.
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                export.GenerateExcel(DataTransformFunc);
            }
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys name the row values to export, including dotted paths such as
            // _uMedRakeBack.Time, and the values are the column headers. DataTransformFunc matches
            // on these same keys.
            Dictionary<string, string> dicValue = new Dictionary<string, string>
            {
                { "_uMedRakeBack.Time", "返佣时间" },
                { "_room_no", "房号" },
                { "_uHisOrder.Name", "姓名" },
                { "_medi_name", "所属中介" },
                { "_uHisOrder.Roomcharge", "房费" },
                { "_uHisOrder.Other", "消费" },
                { "_gzmoney", "挂账金额" },
                { "_uMedRakeBack.Money", "返佣金额" },
                { "_uMedRakeBack.IsSettle", "审核状态" }
            };
            return dicValue;
        }

        private List<MedRakeBackModel> CreateExportDataSoure()
        {
            // Reuses the criteria of the last query and passes null in place of page settings,
            // fetching all rows in a single call.
            return ServiceConnect.UserConnect.QueryUMedRakeBackPage(dic, null).List.ToList();
        }

        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object DataTransformFunc(string name, object value)
        {
            object resultvalue = null;
            // This key matches the column key "_uMedRakeBack.IsSettle". The cast to short
            // throws if the value is of another type.
            if (name == "_uMedRakeBack.IsSettle")
            {
                // A value of 1 becomes the audited label and any other short value becomes the
                // not-audited label; every other column passes through unchanged.
                if ((short)value == 1)
                {
                    resultvalue = "已审核";
                }
                else
                {
                    resultvalue = "未审核";
                }
            }
            else
            {
                resultvalue = value;
            }
            return resultvalue;
        }

        private bool CanExecExport(object oo)
        {
            return true;
        }
        #endregion
    }
}
