/*
 * View model for searching call fee records by room, state and a date range preset or custom
 * range. It shows one page of rows as Hashtables along with total duration and amount. Init fills
 * the preset and state choices. Refresh, run through AsyncLoadData, rebuilds queryCondition,
 * fetches the page, and then calls GetTotalInfo, which repeats the same search without paging and
 * sums the rows. The page and the totals share the queryCondition field, so GetQueryCondition must
 * run before both server calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.UserModels;
using Common.TelephoneFee.Util;
using System.Collections;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Client.Services;
using System.Windows;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using Model.Common;

namespace Common.TelephoneFee.ViewModel
{
    public class TelephoneFeeQueryVM : BaseViewModel
    {
        #region  private
        /// <summary>
        /// Shared by the paged search and the totals search so both use identical filters.
        /// </summary>
        Hashtable queryCondition;
        private ObservableCollection<State> _StateList = null;
        private decimal _TotalAmount;
        private int _TotalDuration;
        private ObservableCollection<Hashtable> _UCallFeeList = null;
        private Hashtable _SelectUCallFee = null;

        private ObservableCollection<OrderInquiryDate> _orderdateList = null;
        private OrderInquiryDate _selectOrderDate;
        private State _SelectState;

        /// <summary>
        /// Only InStartTime has a starting value, today's midnight. InEndTime starts null and is
        /// sent as null if the custom range is used unchanged.
        /// </summary>
        private DateTime? _InStartTime = DateTime.Now.Date, _InEndTime;
        private string _ismore = "更多>>";

        private Visibility _CustomInTimeVis;

        private bool _isVisible;

        private string _RoomNo;

        private DataPage<Hashtable> _page;
        #endregion

        #region public
        /// <summary>
        /// Entry for the state filter. The "全部" entry has a null id, which is sent as a null
        /// "State" value.
        /// </summary>
        public class State
        {
            public int? id { get; set; }
            public string Name { get; set; }
        }

        public ObservableCollection<State> StateList
        {
            get { return _StateList ?? (_StateList = new ObservableCollection<State>()); }
            set { _StateList = value; RaisePropertyChanged("StateList"); }
        }

        public decimal TotalAmount
        {
            get { return _TotalAmount; }
            set { _TotalAmount = value; RaisePropertyChanged("TotalAmount"); }
        }
        public int TotalDuration
        {
            get { return _TotalDuration; }
            set { _TotalDuration = value; RaisePropertyChanged("TotalDuration"); }
        }
        public ObservableCollection<Hashtable> UCallFeeList
        {
            get
            {
                if (_UCallFeeList == null)
                    _UCallFeeList = new ObservableCollection<Hashtable>();
                return _UCallFeeList;
            }

            set { _UCallFeeList = value; RaisePropertyChanged("UCallFeeList"); }
        }
        public Hashtable SelectUCallFee
        {
            get { return _SelectUCallFee; }
            set { _SelectUCallFee = value; RaisePropertyChanged("SelectUCallFee"); }
        }

        public ObservableCollection<OrderInquiryDate> OrderDateList
        {
            get { return _orderdateList ?? (_orderdateList = new ObservableCollection<OrderInquiryDate>()); }
            set { _orderdateList = value; RaisePropertyChanged("OrderDateList"); }
        }
        /// <summary>
        /// If this is set to null, the next read creates an empty OrderInquiryDate. Its OrderDate
        /// matches no branch in GetQueryCondition, so no time bounds are sent.
        /// </summary>
        public OrderInquiryDate SelectOrderDate
        {
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set { _selectOrderDate = value; RaisePropertyChanged("SelectOrderDate"); }
        }
        public State SelectState
        {
            get { return _SelectState; }
            set { _SelectState = value; RaisePropertyChanged("SelectState"); }
        }
        public DateTime? InStartTime
        {
            get { return _InStartTime; }
            set { _InStartTime = value; RaisePropertyChanged("InStartTime"); }
        }
        public DateTime? InEndTime
        {
            get { return _InEndTime; }
            set { _InEndTime = value; RaisePropertyChanged("InEndTime"); }
        }
        public Visibility CustomInTimeVis
        {
            get { return _CustomInTimeVis; }
            set { _CustomInTimeVis = value; RaisePropertyChanged("CustomInTimeVis"); }
        }
        public string IsMore
        {
            get { return _ismore; }
            set { _ismore = value; RaisePropertyChanged("IsMore"); }
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set { _isVisible = value; RaisePropertyChanged("IsVisible"); }
        }
        public string RoomNo
        {
            get { return _RoomNo; }
            set { _RoomNo = value; RaisePropertyChanged("RoomNo"); }
        }

        public DataPage<Hashtable> Page
        {
            get { return _page ?? (_page = new DataPage<Hashtable>()); }
            set { _page = value; RaisePropertyChanged("Page"); }
        }
        #endregion
        #region structor

        /// <summary>
        /// 初始化构造函数
        /// </summary>
        public TelephoneFeeQueryVM()
        {
            //初始化日期范围选择
            Init();
        }

        /// <summary>
        /// GetQueryCondition matches these entries by their OrderDate strings, so any entry added
        /// here needs a matching branch there. Orderdate16 is preselected and the custom date
        /// inputs start hidden.
        /// </summary>
        public void Init()
        {
            OrderDateList.Clear();
            OrderDateList.Add(new OrderInquiryDate()
            {
                OrderDate = Constants.Orderdate16
            }
           );
            OrderDateList.Add(new OrderInquiryDate()
            {
                OrderDate = Constants.Orderdate2
            });
            OrderDateList.Add(new OrderInquiryDate()
            {
                OrderDate = Constants.Orderdate13
            }
          );
            OrderDateList.Add(new OrderInquiryDate()
            {
                OrderDate = Constants.Orderdate15
            }
            );
            OrderDateList.Add(new OrderInquiryDate()
            {
                OrderDate = Constants.Orderdate7
            }
          );
            OrderDateList.Add(new OrderInquiryDate()
            {
                OrderDate = "自定义"
            });
            SelectOrderDate = OrderDateList.FirstOrDefault(x => x.OrderDate == Constants.Orderdate16);

            StateList.Clear();
            StateList.Add(new State
            {
                id = null,
                Name = "全部"
            });
            StateList.Add(new State
            {
                id = 0,
                Name = "正常"
            });
            StateList.Add(new State
            {
                id = 1,
                Name = "异常"
            });
            // Selects "全部", which sends a null State.
            SelectState = StateList[0];

            CustomInTimeVis = Visibility.Hidden;
        }

        /// <summary>
        /// The first delegate builds the condition, loads the page and then the totals, so each
        /// Refresh makes two server calls. The second delegate clears IsBusy.
        /// </summary>
        public void Refresh(int pageindex, int pagesize)
        {
            IsBusy = true;
            AsyncLoadData asyncLoadDate = new AsyncLoadData();
            asyncLoadDate.LoadData(() =>
            {
                GetQueryCondition();
                Page = ServiceConnect.UserConnect.SelectTUCallFeeForPage(queryCondition, new PageUtil(1) { PageIndex = pageindex, Pagesize = pagesize }); ;
                UCallFeeList = Page.List;
                GetTotalInfo();
            }, () =>
            {
                IsBusy = false;
            });
        }

        /// <summary>
        /// 获取相应的统计数据
        /// </summary>
        private void GetTotalInfo()
        {
            // Passes null instead of a PageUtil for the same condition. The sums run over whatever
            // List this returns, independent of the page on screen.
            ObservableCollection<Hashtable> list = ServiceConnect.UserConnect.SelectTUCallFeeForPage(queryCondition, null).List;
            // A missing CallTime counts as 0. The total is divided by 60 and rounded up, so rows
            // of 30 and 95 give 125 and Math.Ceiling(2.083) = 3, and a total of 1 already gives 1.
            int Duration = list.Sum(p => Convert.ToInt32(p["CallTime"] ?? 0));
            TotalDuration = Convert.ToInt32(Math.Ceiling(Duration / (double)60));
            // A missing Amount counts as 0.00m. A value Convert.ToDecimal cannot convert throws.
            TotalAmount = list.Sum(p => Convert.ToDecimal(p["Amount"] ?? 0.00m));
        }

        /// <summary>
        /// RoomNo and State are always added, even when null. StartTime and EndTime are added only
        /// for the date branches that set them.
        /// </summary>
        private void GetQueryCondition()
        {
            queryCondition = new Hashtable();
            queryCondition.Add("RoomNo", RoomNo);
            queryCondition.Add("State", SelectState.id);

            if (SelectOrderDate.OrderDate == Constants.Orderdate16)
            { //今日
                // Today's midnight to the next midnight.
                queryCondition.Add("StartTime", DateTime.Now.Date);
                queryCondition.Add("EndTime", DateTime.Now.Date.AddDays(1));
            }
            else if (SelectOrderDate.OrderDate == Constants.Orderdate2)
            {//最近1天
                // Yesterday's midnight to today's midnight, so calls made today are not included.
                queryCondition.Add("StartTime", DateTime.Now.Date.AddDays(-1));
                queryCondition.Add("EndTime", DateTime.Now.Date);
            }
            else if (SelectOrderDate.OrderDate == Constants.Orderdate13)
            {//本周
                // DayOfWeek runs from Sunday = 0 to Saturday = 6, and (d + 6) % 7 gives days since
                // Monday. Wednesday (3) gives 2, and Sunday (0) gives 6, so Sunday belongs to the
                // week that began six days earlier. The range ends at the following Monday's
                // midnight.
                DateTime dateStart = DateTime.Now.Date.AddDays(-(((int)DateTime.Now.Date.DayOfWeek + 6) % 7));//周一
                queryCondition.Add("StartTime", dateStart);
                queryCondition.Add("EndTime", dateStart.AddDays(7));
            }
            else if (SelectOrderDate.OrderDate == Constants.Orderdate15)
            {//上周
                // The same Monday calculation, moved back seven days. This gives the previous
                // Monday up to this Monday's midnight.
                DateTime dateStart = DateTime.Now.Date.AddDays(-(((int)DateTime.Now.Date.DayOfWeek + 6) % 7));//周一
                queryCondition.Add("StartTime", dateStart.AddDays(-7));
                queryCondition.Add("EndTime", dateStart);
            }
            else if (SelectOrderDate.OrderDate == Constants.Orderdate7)
            {//本月
                   
            }
            else if (SelectOrderDate.OrderDate == "自定义")
            {//自定义
                // The custom dates are passed exactly as chosen, including any time part, and
                // either one may be null.
                queryCondition.Add("StartTime", InStartTime);
                queryCondition.Add("EndTime", InEndTime);
            }
        }
        #endregion
    }
}
