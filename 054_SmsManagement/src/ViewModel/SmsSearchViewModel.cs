/*
 * Backs an SMS queue search screen. It turns the chosen template type, send status, date range and
 * phone number into a TSQueue filter, asks ServiceConnect.SmsConnect for one page of queue
 * records, and wraps each record in an SQueue that carries its template name for display. Fifter
 * always loads the fixed page from Constants, while SearchPage loads whatever page the caller asks
 * for. Choosing a date range always searches again, but choosing a send status searches again only
 * after one search has succeeded, which _isRef records. Delete and Begin change a single record on
 * the server and reload the list when the change succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Command;
using Common.Event;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Server.Models.Utils;
using Model.Common;
using Model.SmsModels;
using Model.UserModels;
using SmsManagement.Bussiness;

namespace SmsManagement.ViewModel
{
    public class SmsSearchViewModel : BaseViewModel
    {
        #region 根目录

        #region 根目录

        /// <summary>
        /// 短信分页列表
        /// </summary>
        private DataPage<TSQueue> _page;

        /// <summary>
        /// 获取或设置短信分页列表
        /// </summary>
        public DataPage<TSQueue> Page
        {
            // Created on first read, so a binding never gets null before the first search has run.
            get { return _page ?? (_page = new DataPage<TSQueue>()); }
            set
            {
                _page = value;
                this.RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        private string _tel;

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel
        {
            get
            {
                return _tel;
            }
            set
            {
                _tel = value;
                this.RaisePropertyChanged("Tel");
            }
        }

        /// <summary>
        /// 模板类型
        /// </summary>
        private string _tsTemplet;

        /// <summary>
        /// 模板类型
        /// </summary>
        public string TsTemplet
        {
            get { return _tsTemplet; }
            set
            {
                _tsTemplet = value;
                this.RaisePropertyChanged("TsTemplet");
            }
        }

        /// <summary>
        /// 模板类型
        /// </summary>
        private ObservableCollection<string> _tsTempletObc;

        /// <summary>
        /// 模板类型
        /// </summary>
        public ObservableCollection<string> TsTempletObc
        {
            get
            {
                // Filled by Refsher with Constants.Orderdate7 first, then every TempletType name
                // in the order Enum.GetNames returns them.
                return _tsTempletObc ?? (_tsTempletObc = new ObservableCollection<string>());
            }
            set
            {
                _tsTempletObc = value;
                this.RaisePropertyChanged("TsTempletObc");
            }
        }

        /// <summary>
        /// 列表集合
        /// </summary>
        private ObservableCollection<SQueue> _sQueueObc;

        /// <summary>
        /// 获取或设置列表集合
        /// </summary>
        public ObservableCollection<SQueue> SQueueObc
        {
            // Holds the display rows built from Page.List. Fifter and SearchPage clear and refill
            // it in place rather than replacing it.
            get { return _sQueueObc ?? (_sQueueObc = new ObservableCollection<SQueue>()); }
            set
            {
                _sQueueObc = value;
                RaisePropertyChanged("SQueueObc");
            }
        }

        /// <summary>
        /// 初始化刷新
        /// </summary>
        public SmsSearchViewModel()
        {
            DisPlayName = "短信查询";
            // BeginDate and EndDate are still null at this first search, and SelectSendStatus is a
            // freshly created SendStatus, because neither list has been read yet.
            Refsher();

        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refsher()
        {
            TsTempletObc.Clear();
            Enum.GetNames(typeof(TempletType)).ToList().ForEach(x => TsTempletObc.Add(x));
            // The same constant is the first entry of the date and status lists. It is placed
            // first here and selected on the next line.
            TsTempletObc.Insert(0, Constants.Orderdate7);
            TsTemplet = TsTempletObc[0];
            Fifter();
        }


        /// <summary>
        /// 筛选
        /// </summary>
        public void Fifter()
        {
            long? model = null;
            // Only the literal "全部" means no template filter. Any other TsTemplet must be a
            // TempletType name, because Enum.Parse throws otherwise. The enum value is cast to int
            // and then widened to long? for TemplateId.
            model = TsTemplet == "全部" ? null : (long?)(int)Enum.Parse(typeof(TempletType), TsTemplet);
            var qu = new TSQueue() { Status = SelectSendStatus.StatusId, TemplateId = model, WhereBeginTime = BeginDate, WhereEndTime = EndDate, Tel = Tel };
            // Always asks for page Constants.PageIndex of size Constants.Pagesize, so any page
            // reached through SearchPage is left.
            Page = ServiceConnect.SmsConnect.SearchSQueue(qu, new PageUtil(1) { PageIndex = Constants.PageIndex, Pagesize = Constants.Pagesize });

            SQueueObc.Clear();
            foreach (var tsQueue in Page.List)
            {
                var sQueue = new SQueue();
                sQueue.TsQueue = tsQueue;
                // Turns TemplateId back into a TempletType name and looks it up in the type list.
                // FirstOrDefault leaves TemName null when the name is not there.
                var temName = TsTempletObc.FirstOrDefault(x => x == Enum.GetName(typeof(TempletType), tsQueue.TemplateId));
                sQueue.TemName = temName;
                SQueueObc.Add(sQueue);
            }
        }

        #region 实例化查询服务命令

        /// <summary>
        /// 查询服务命令
        /// </summary>
        private ICommand _searchCommand;

        /// <summary>
        /// 获取或设置查询服务命令
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                // Created once on first read. Its can-execute check reads IsSearch, which always
                // returns true, so the command is never disabled.
                return _searchCommand ??
                    (_searchCommand = new RelayCommand(param => ExcuteSearchCommand(), param => IsSearch));
            }
        }

        /// <summary>
        /// 获取查询可用状态
        /// </summary>
        public bool IsSearch
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Stays false until ExcuteSearchCommand has run Fifter without an exception. From then on,
        /// every change of SelectSendStatus searches again.
        /// </summary>
        private bool _isRef;
        /// <summary>
        ///  查询
        /// </summary>
        private void ExcuteSearchCommand()
        {
            // Errors from Fifter, including service calls and Enum.Parse, are shown as a message
            // instead of being thrown. In that case _isRef keeps its previous value.
            try
            {
                Fifter();
                _isRef = true;
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
            }
        }

        #endregion

        /// <summary>
        /// 发送状态
        /// </summary>
        private List<SendStatus> _sendStatusList;

        /// <summary>
        /// 发送状态
        /// </summary>
        public List<SendStatus> SendStatusList
        {
            get
            {
                // Built on first read with four entries whose StatusId values are null, 0, 1 and
                // 2, and the first one is selected. Reading SendStatusList[0] inside this block
                // does not rebuild the list, because the field is already assigned. When this runs
                // before any search, _isRef is false, so selecting the entry only stores it.
                if (_sendStatusList == null)
                {
                    _sendStatusList = new List<SendStatus>();

                    _sendStatusList.Add(new SendStatus()
                    {
                        StatusName = Constants.Orderdate7,
                        StatusId = null
                    });
                    _sendStatusList.Add(new SendStatus()
                    {
                        StatusName = Constants.SMSDF,
                        StatusId = 0
                    });
                    _sendStatusList.Add(new SendStatus()
                    {
                        StatusName = Constants.SMSYF,
                        StatusId = 1
                    });
                    _sendStatusList.Add(new SendStatus()
                    {
                        StatusName = Constants.SMSF,
                        StatusId = 2
                    });
                    SelectSendStatus = SendStatusList[0];
                }
                return _sendStatusList;
            }
            set
            {
                _sendStatusList = value;
                this.RaisePropertyChanged("SendStatusList");
            }
        }
        /// <summary>
        /// 选择发送状态
        /// </summary>
        private SendStatus _selectSendStatus;

        /// <summary>
        /// 发送状态
        /// </summary>
        public SendStatus SelectSendStatus
        {
            // Reading before any choice yields a new empty SendStatus, whose StatusId goes into
            // the search filter as it is.
            get { return _selectSendStatus ?? (_selectSendStatus = new SendStatus()); }
            set
            {
                _selectSendStatus = value;
                this.RaisePropertyChanged("SelectSendStatus");
                // Status changes made before the first successful search, such as the default
                // selection made in SendStatusList, only store the value.
                if (_isRef)
                {
                    ExcuteSearchCommand();
                }
            }
        }


        /// <summary>
        /// 下单时间
        /// </summary>
        private ObservableCollection<OrderInquiryDate> orderdateList;

        /// <summary>
        /// Built on first read with the seven date choices. Selecting the first one runs the
        /// SelectOrderDate setter, which sets both dates and searches.
        /// </summary>
        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                if (orderdateList == null)
                {
                    orderdateList = new ObservableCollection<OrderInquiryDate>();
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate1 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate2 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate3 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate4 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate5 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate6 });
                    orderdateList.Add(new OrderInquiryDate { OrderDate = Constants.Orderdate7 });
                    SelectOrderDate = orderdateList[0];
                }
                return orderdateList;
            }
            set
            {
                orderdateList = value;
                this.RaisePropertyChanged("_OrderDateList");
            }
        }

        /// <summary>
        /// 下单时间
        /// </summary>
        private OrderInquiryDate _selectOrderDate;

        public OrderInquiryDate SelectOrderDate
        {
            get { return _selectOrderDate ?? (_selectOrderDate = new OrderInquiryDate()); }
            set
            {
                _selectOrderDate = value;
                this.RaisePropertyChanged("SelectOrderDate");
                // Every branch but yesterday takes the current local time, so a range ending today
                // ends at this moment, not at the end of the day. Yesterday runs from its midnight
                // to today's midnight.
                if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate1))//今天
                {
                    var date = DateTime.Now;
                    BeginDate = date;
                    EndDate = date;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate2)) //昨天
                {
                    var date = DateTime.Now.Date;
                    BeginDate = date.AddDays(-1);
                    EndDate = date;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate3))  //最近三天
                {
                    var date = DateTime.Now;
                    BeginDate = date.AddDays(-3);
                    EndDate = date;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate4))  //最近一周
                {
                    var date = DateTime.Now;
                    BeginDate = date.AddDays(-7);
                    EndDate = date;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate5)) //本月
                {
                    var date = DateTime.Now;
                    // Keeps the time of day: on the 15th at 10:30 the range starts on the 1st at
                    // 10:30.
                    BeginDate = date.AddDays(-date.Day + 1);
                    EndDate = date;
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate6)) //上月
                {
                    DateTime date = DateTime.Now;
                    // Example: at 10:30 on 15 March, BeginDate is 1 March 10:30 moved back one
                    // month, giving 1 February 10:30. EndDate is 15 days back, the last day of
                    // February at 10:30.
                    BeginDate = date.AddDays(-date.Day + 1).AddMonths(-1);
                    EndDate = date.AddDays(-date.Day);
                }
                else if (SelectOrderDate.OrderDate.Equals(Constants.Orderdate7))  //全部
                {
                    // Clears both bounds. A choice that matches none of the constants leaves both
                    // dates as they were.
                    BeginDate = null;
                    EndDate = null;
                }
                // Runs for every selection, including an unmatched one. After its first success it
                // sets _isRef, so later status changes search as well.
                ExcuteSearchCommand();

            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        private DateTime? _beginDate;

        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime? _endDate;

        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }
        /// <summary>
        /// 卡号
        /// </summary>
        private string _cardNo;

        public string CardNo
        {
            get { return _cardNo; }
            set
            {
                _cardNo = value;
                RaisePropertyChanged("CardNo");
            }
        }

        #endregion


        #endregion
        #region 业务场景


        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(TSQueue tsQueue)
        {
            try
            {

                // A true result shows success and reloads the fixed page via Fifter. False shows
                // Constants.ERROR0 and leaves the list untouched.
                var flag = ServiceConnect.SmsConnect.DeleteSQueue(tsQueue);
                if (flag)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                    Fifter();
                }
                else
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                }
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Begin(TSQueue tsQueue)
        {

            try
            {
                // Reads the record again by Id with no paging and changes that fresh copy, not the
                // row passed in. If nothing comes back, no message is shown.
                var models = ServiceConnect.SmsConnect.SearchSQueue(new TSQueue() { Id = tsQueue.Id }, null);
                if (models.List.Any())
                {
                    var model = models.List[0];
                    // Status 0 is the same value the SendStatusList entry for Constants.SMSDF
                    // uses.
                    model.Status = 0;
                    var flag = ServiceConnect.SmsConnect.UpdateSQueue(model);
                    if (flag)
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.SUCCESS });
                        Fifter();
                        // Called only when the update succeeds, and after Fifter has already
                        // reloaded the list.
                        ServiceConnect.SmsConnect.SendSmsAngin(model);
                    }
                    else
                    {
                        CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = Constants.ERROR0 });
                    }
                }
              
            }
            catch (Exception ex)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs() { Message = ex.Message });
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void SearchPage(int currentPageIndex, int pagesize)
        {
            long? tempType = null;
            // Builds the same filter as Fifter, and only the page index and size come from the
            // caller. Exceptions are not caught here and reach the caller.
            tempType = TsTemplet == "全部" ? null : (long?)(int)Enum.Parse(typeof(TempletType), TsTemplet);
            var qu = new TSQueue() { Status = SelectSendStatus.StatusId, TemplateId = tempType, WhereBeginTime = BeginDate, WhereEndTime = EndDate, Tel = Tel };
            Page = ServiceConnect.SmsConnect.SearchSQueue(qu, new PageUtil(1) { PageIndex = currentPageIndex, Pagesize = pagesize });

            SQueueObc.Clear();
            foreach (var tsQueue in Page.List)
            {
                var sQueue = new SQueue();
                sQueue.TsQueue = tsQueue;
                var temName = TsTempletObc.FirstOrDefault(x => x == Enum.GetName(typeof(TempletType), tsQueue.TemplateId));
                sQueue.TemName = temName;
                SQueueObc.Add(sQueue);
            }
        }
        #endregion
    }
}
