/*
 * Searches the hotel's SMS send queue by template type, send status, date range and phone number,
 * and lets the user soft-delete or resend entries. Refsher fills the type choices and runs Fifter.
 * Fifter asks SmsConnect.SearchSQueue for one page and wraps each TSQueue with its template name
 * for the grid; SearchPage does the same for a page the caller chooses. Choosing a date range, or
 * choosing a send status after the first search, reruns the search at once through
 * ExcuteSearchCommand. Delete and Begin change a queue row, show the outcome and reload on
 * success.
 */
using System;
using System.Linq;
using MELREVIO.Server.Models.Sms;
using MELREVIO.Shared.BaseModel;

using MELREVIO.Shared.Utils;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Controls.NotificationShowMessage;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using SmsManage.ServiceConnect;
using MELREVIO.Server.Models.Utils;
namespace SmsManage.ViewModel
{
    /// <summary>
    ///短信查询
    /// </summary>
    public class SmsSearchViewModel : BaseViewModel
    {
        #region 初始化
        public SmsSearchViewModel()
        {
            Refsher();
        }


        /// <summary>
        /// Rebuilds the type choices, resets the selection to the first entry and searches; any
        /// earlier type selection is not kept.
        /// </summary>
        public void Refsher()
        {
            TsTempletObc.Clear();
            
            Enum.GetNames(typeof(ALMERO.SvcModel.Sms.TempletType)).ToList().ForEach(x =>
            {
                TsTempletObc.Add(x);
            });
            TsTempletObc.Insert(0, SmsConstants.All);
            TsTemplet = TsTempletObc[0];

            Fifter();
        }

        public void Fifter()
        {

            // A type name becomes its TempletType value as the TemplateId filter: a name whose
            // value is 3 sends TemplateId 3, and "全部" sends null. Enum.Parse throws for any other
            // string.
            long? id = TsTemplet == "全部" ? null : (long?)(int)Enum.Parse(typeof(ALMERO.SvcModel.Sms.TempletType), TsTemplet);
            // Fifter always takes the page index and size from SmsConstants, so SearchPage is the
            // path to any other page. Null dates and a null Tel are passed through unchanged.
            Page = SmsConnect.SearchSQueue(new TSQueue() { Status = SelectSendStatus.StatusId, HotelCode = StockUsers.GetStockUser().HotelCode, TemplateId = id,
                WhereBeginTime =BeginDate,WhereEndTime = EndDate, 
                Tel = Tel }, new PageUtil() { PageIndex = SmsConstants.PageIndex, Pagesize = SmsConstants.PageSize });

            // The grid collection is emptied and refilled in place, so bindings keep the same
            // instance.
            SQueueObc.Clear();
            foreach (var item in Page.List)
            {

                Model.SQueue quere = new Model.SQueue();
                quere.TsQueue = item;
                // TemName is the TempletType name for the row's TemplateId, kept only if it is one
                // of the loaded choices; otherwise it is null.
                string name = TsTempletObc.FirstOrDefault(x => x == System.Enum.GetName(typeof(ALMERO.SvcModel.Sms.TempletType), item.TemplateId));
                quere.TemName = name;
                SQueueObc.Add(quere);
            }

        }
        #endregion


        #region 属性
        DataPage<TSQueue> _page;
        public DataPage<TSQueue> Page
        {
            get { return _page ?? (_page = new DataPage<TSQueue>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }




        string _tel;
        public string Tel
        {
            get { return _tel; }
            set
            {
                _tel = value;
                RaisePropertyChanged("Tel");
            }
        }

        string _tsTemplet;
        public string TsTemplet
        {
            get { return _tsTemplet; }
            set
            {
                _tsTemplet = value;
                RaisePropertyChanged("TsTemplet");
            }
        }
        ObservableCollection<string> _tsTempletObc;
        public ObservableCollection<string> TsTempletObc
        {
            get { return _tsTempletObc ?? (_tsTempletObc = new ObservableCollection<string>()); }
            set
            {
                _tsTempletObc = value;
                RaisePropertyChanged("TsTempletObc");
            }
        }


        ObservableCollection<Model.SQueue> _sQueueObc;
        public ObservableCollection<Model.SQueue> SQueueObc
        {
            get { return _sQueueObc ?? (_sQueueObc = new ObservableCollection<Model.SQueue>()); }
            set
            {
                _sQueueObc = value;
                RaisePropertyChanged("SQueueObc");
            }
        }
        #endregion

        #region 查询
        ICommand _searchCommand;
        public ICommand SearchCommand
        {
            get
            {
                return _searchCommand ?? (_searchCommand = new
                                                              RelayCommand(param => ExcuteSearchCommand(),
                                                              param => IsSearch));
            }
        }
        /// <summary>
        /// Always true, so SearchCommand is always enabled.
        /// </summary>
        public bool IsSearch
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// _isRef is set only after a search that did not throw, and from then on every change of
        /// SelectSendStatus searches again. Exceptions are shown in a message box, not rethrown.
        /// </summary>
        private void ExcuteSearchCommand()
        {
            try
            {
                Fifter();
                _isRef = true;
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);
            }
        }


        #endregion
        #region 发送状态绑定
        List<Model.SendStatus> _sendStatusList;
        public List<Model.SendStatus> SendStatusList
        {
            get
            {
                // Filled on first read, and the getter also selects the first entry, whose null
                // StatusId means no status filter. If no search has set _isRef yet, this
                // assignment does not start one.
                if (_sendStatusList == null)
                {
                    _sendStatusList = new List<Model.SendStatus>();
                    // These StatusId values are sent as TSQueue.Status; Begin writes 0 back to a
                    // row.
                    _sendStatusList.Add(new Model.SendStatus() { StatusName = SmsConstants.All, StatusId = null });
                    _sendStatusList.Add(new Model.SendStatus() { StatusName = SmsConstants.SMSDF, StatusId = 0 });
                    _sendStatusList.Add(new Model.SendStatus() { StatusName = SmsConstants.SMSYF, StatusId = 1 });
                    _sendStatusList.Add(new Model.SendStatus() { StatusName = SmsConstants.SMSF, StatusId = 2 });
                    SelectSendStatus = SendStatusList[0];
                }
                return _sendStatusList;
            }
            set
            {
                _sendStatusList = value;
                RaisePropertyChanged("SendStatusList");
            }
        }
        /// <summary>
        /// False until the first successful ExcuteSearchCommand; it gates the automatic search in
        /// the SelectSendStatus setter.
        /// </summary>
        bool _isRef;
        Model.SendStatus _selectSendStatus;
        public Model.SendStatus SelectSendStatus
        {
            // Returns a new SendStatus with default fields when nothing is selected yet, so Fifter
            // can read StatusId before the status list is bound.
            get { return _selectSendStatus ?? (_selectSendStatus = new Model.SendStatus()); }
            set
            {
                _selectSendStatus = value;
                RaisePropertyChanged("SelectSendStatus");
                if (_isRef)
                {
                    ExcuteSearchCommand();
                }
            }
        }
        #endregion
        #region 入住日期绑定
        ObservableCollection<string> orderdateList;
        public ObservableCollection<string> _OrderDateList
        {
            get
            {
                // Filled on first read. Selecting the first entry runs the SelectOrderDate setter,
                // which sets the dates and starts a search.
                if (orderdateList == null)
                {
                    orderdateList = new ObservableCollection<string>();
                    orderdateList.Add(SmsConstants.Orderdate1);
                    orderdateList.Add(SmsConstants.Orderdate2);
                    orderdateList.Add(SmsConstants.Orderdate3);
                    orderdateList.Add(SmsConstants.Orderdate4);
                    orderdateList.Add(SmsConstants.Orderdate5);
                    orderdateList.Add(SmsConstants.Orderdate6);
                    orderdateList.Add(SmsConstants.All);
                    SelectOrderDate = orderdateList[0];
                }
                return orderdateList;
            }
            set
            {
                orderdateList = value;
                RaisePropertyChanged("_OrderDateList");
            }
        }
        string _selectOrderDate;
        public string SelectOrderDate
        {
            get { return _selectOrderDate; }
            set
            {
                _selectOrderDate = value;
                RaisePropertyChanged("SelectOrderDate");
                // The value must not be null, because Equals is called on it. Every range is built
                // from midnight of today's date.
                DateTime nowDateTime = DateTime.Now.Date;
                // Example: BeginDate is today 00:00 and EndDate is tomorrow 00:00, one calendar
                // day.
                if (SelectOrderDate.Equals(SmsConstants.Orderdate1))
                {
                    BeginDate = nowDateTime;
                    EndDate = nowDateTime.AddDays(1);
                }
                else if (SelectOrderDate.Equals(SmsConstants.Orderdate2))
                {
                    BeginDate = nowDateTime.AddDays(-1);
                    EndDate = nowDateTime;
                }
                else if (SelectOrderDate.Equals(SmsConstants.Orderdate3))
                {
                    // Two days back to tomorrow's midnight spans three calendar days; the next
                    // branch uses six days back, spanning seven.
                    BeginDate = nowDateTime.AddDays(-2);
                    EndDate = nowDateTime.AddDays(1);
                }
                else if (SelectOrderDate.Equals(SmsConstants.Orderdate4))
                {
                    BeginDate = nowDateTime.AddDays(-6);
                    EndDate = nowDateTime.AddDays(1);
                }
                else if (SelectOrderDate.Equals(SmsConstants.Orderdate5))
                {
                    // Subtracting Day-1 days gives the first day of the current month; on day 15,
                    // AddDays(-14) lands on day 1.
                    BeginDate = nowDateTime.AddDays(-nowDateTime.Day + 1);
                    EndDate = nowDateTime.AddDays(1);
                }
                else if (SelectOrderDate.Equals(SmsConstants.Orderdate6))
                {
                    // Begin is day 1 of the previous month. End steps back Day days to the
                    // previous month's last day and then forward one, giving day 1 of the current
                    // month; on day 15 that is AddDays(-15) and then AddDays(1).
                    BeginDate = nowDateTime.AddDays(-nowDateTime.Day + 1).AddMonths(-1);
                    EndDate = nowDateTime.AddDays(-nowDateTime.Day).AddDays(1);
                }

                else if (SelectOrderDate.Equals(SmsConstants.All))
                {
                    // Null dates remove the time filter. A value that matches none of the
                    // constants leaves the previous dates in place.
                    BeginDate = null;
                    EndDate = null;
                }
                // Runs on every selection change and, on success, sets _isRef.
                ExcuteSearchCommand();
            }
        }


        DateTime? _beginDate;
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set
            {
                _beginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        DateTime? _endDate;
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                RaisePropertyChanged("EndDate");
            }
        }

        string _cardNo;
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




        /// <summary>
        /// Soft delete: IsDelete and DeleteTime are set on the passed object and sent to
        /// DeleteSQueue. On success the list is reloaded through Fifter, which requests the page
        /// set in SmsConstants.
        /// </summary>
        public void Delete(TSQueue tsQueue)
        {
            try
            {
                tsQueue.IsDelete = 1;
                tsQueue.DeleteTime = DateTime.Now;
                if (SmsConnect.DeleteSQueue(tsQueue))
                {
                    NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                    Fifter();
                }
                else
                {
                    NotificationShow.ShowErrorBox(SmsConstants.Failure);
                }
            }
            catch (Exception ex)
            {
                NotificationShow.ShowErrorBox(ex.Message);
            }
        }
        public void Begin(TSQueue tsQueue)
        {
            try
            {
                // Reloads the row by Id and hotel code with no paging, and the update is made on
                // that fresh row, not on the grid's object. If no row comes back, nothing is
                // shown.
                DataPage<TSQueue> dp = SmsConnect.SearchSQueue(new TSQueue()
                    {
                        Id = tsQueue.Id,
                        HotelCode = StockUsers.GetStockUser().HotelCode
                    }, null);
                if (dp.List.Any())
                {
                    var model = dp.List[0];
                    // 0 is the StatusId of the first specific entry in SendStatusList.
                    model.Status = 0;
                    if (SmsConnect.UpdateSQueue(model, StockUsers.GetStockUser().HotelCode))
                    {
                        NotificationShow.ShowSuccessBox(SmsConstants.SUCCESS);
                        Fifter();
                        // The resend call runs only when the status update reported success.
                        SmsConnect.SendSmsAngin(model);
                    }
                    else
                    {
                        NotificationShow.ShowErrorBox(SmsConstants.Failure);
                    }
                }
            }
            catch (Exception ex)
            {

                NotificationShow.ShowErrorBox(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same query as Fifter with the current filters, but uses the page index and size
        /// given by the caller.
        /// </summary>
        public void SearchPage(int currentPageIndex, int pagesize)
        {
            long? id = TsTemplet == "全部" ? null : (long?)(int)Enum.Parse(typeof(ALMERO.SvcModel.Sms.TempletType), TsTemplet);

            Page = SmsConnect.SearchSQueue(new TSQueue() { Status = SelectSendStatus.StatusId, TemplateId = id, HotelCode = StockUsers.GetStockUser().HotelCode, WhereBeginTime = BeginDate, WhereEndTime = EndDate, Tel = Tel },
          new PageUtil { PageIndex = currentPageIndex, Pagesize = pagesize });

            SQueueObc.Clear();
            foreach (var item in Page.List)
            {

                Model.SQueue quere = new Model.SQueue();
                quere.TsQueue = item;
                string name = TsTempletObc.FirstOrDefault(x => x == System.Enum.GetName(typeof(ALMERO.SvcModel.Sms.TempletType), item.TemplateId));
                quere.TemName = name;
                SQueueObc.Add(quere);
            }
        }
    }
}
