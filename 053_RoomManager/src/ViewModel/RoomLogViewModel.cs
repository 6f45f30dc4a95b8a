/*
 * Loads a paged history of room state log records, filtered by a date range and a room number, for
 * display. Init and the three commands set the page index and then raise IsBusyThis, whose setter
 * starts a BackgroundWorker. The worker runs GetRoomLog, which builds the query from
 * SelectedChangeDateItem, RoomNoCondition and _currentPageIndex and stores the returned page in
 * RoomLogList. When the worker completes, the busy flag is cleared and any query error is
 * rethrown. The setter only acts when the flag changes, so a load requested while another is still
 * running does not start.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Linq;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;
using System.ComponentModel;
using Common;
using Common.ViewModelBase;
using Model.Common;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Utils;

namespace RoomManager.ViewModel
{
    public class RoomLogViewModel : BaseViewModel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RoomLogViewModel()
        {
            Init();
        }

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Defaults the date filter to the today option, so the first load shows only today's
            // changes. If that entry were missing from ChangeDateList, FirstOrDefault gives null,
            // and the switch in GetRoomLog then sends no date limit.
            SelectedChangeDateItem = ChangeDateList.FirstOrDefault(x => x == "今日");
            _currentPageIndex = 1;
            AsyncLoadData();
        }
        /// <summary>
        /// 异步加载数据
        /// </summary>
        private void AsyncLoadData()
        {
            // A load starts only through the IsBusyThis setter. If a load is already running the
            // flag is already true, so nothing happens and the new page index or filter is not
            // queried until a later call.
            IsBusyThis = true;
        }
        /// <summary>
        /// 获取房态房价变更历史
        /// </summary>
        private void GetRoomLog()
        {
            #region 分页
            PageUtil pageUtil = new PageUtil(1);
            // The page index is one-based, since Init and the query commands reset it to 1.
            pageUtil.PageIndex = _currentPageIndex;
            pageUtil.Pagesize = Constants.Pagesize;
            #endregion
            #region 查询条件
            TRRoomStateLog roomchangeLogModel = new TRRoomStateLog();
            DateTime? dateFrom = null;
            DateTime? dateTo = null;
            // Each option maps to a pair of midnight boundaries. "全部" and any text not listed
            // leave both values null, so no date limit is sent.
            switch (SelectedChangeDateItem)
            {
                case "昨日":
                    dateFrom = DateTime.Now.Date.AddDays(-1);
                    dateTo = DateTime.Now.Date;
                    break;
                case "今日":
                    dateFrom = DateTime.Now.Date;
                    dateTo = DateTime.Now.Date.AddDays(1);
                    break;
                case "上周":
                    // DayOfWeek counts Sunday as 0, so weeks run Sunday to Sunday. On a Wednesday
                    // (3), last week is today-10 to today-3, and this week (next case) is today-3
                    // to today+4.
                    dateFrom = DateTime.Now.Date.AddDays(-7 - (int)DateTime.Now.DayOfWeek);
                    dateTo = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
                    break;
                case "本周":
                    dateFrom = DateTime.Now.Date.AddDays(-(int)DateTime.Now.DayOfWeek);
                    dateTo = DateTime.Now.Date.AddDays(7 - (int)DateTime.Now.DayOfWeek);
                    break;
                case "上月":
                    // Formatting a date as the first of its month and parsing it back gives the
                    // month start. On the 15th of a month, last month runs from the 1st of the
                    // previous month to the 1st of this one, and this month runs from the 1st to
                    // the 16th.
                    dateFrom = Convert.ToDateTime(DateTime.Today.AddMonths(-1).ToString("yyyy-MM-01") + " 0:00:00");
                    dateTo = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-01") + " 0:00:00");
                    break;
                case "本月":
                    dateFrom = Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-01") + " 0:00:00");
                    dateTo = DateTime.Now.Date.AddDays(1);
                    break;
                default:
                    break;
            }
            // .Date drops any time part, and a null bound stays null.
            roomchangeLogModel.ChangeTimeBegin = dateFrom == null ? new DateTime?() : dateFrom.Value.Date;
            roomchangeLogModel.ChangeTimeEnd = dateTo == null ? new DateTime?() : dateTo.Value.Date;
            roomchangeLogModel.RoomNum = RoomNoCondition == null ? null : RoomNoCondition;

            #endregion
            // Runs on the worker thread and replaces the whole page at once, raising the
            // RoomLogList change from that thread.
            RoomLogList = ServiceConnect.RoomConnect.SearchRRoomStateLogPage(roomchangeLogModel, pageUtil);
        }
        #endregion

        #region 绑定属性
        /// <summary>
        /// 变更日期选项
        /// </summary>
        ObservableCollection<String> _ChangeDateList = new ObservableCollection<String> { "全部", "昨日", "今日", "上周", "本周", "上月", "本月"};
        /// <summary>
        /// The switch in GetRoomLog matches these texts literally, so renaming an entry here turns
        /// its filter into no date limit.
        /// </summary>
        public ObservableCollection<String> ChangeDateList
        {
            get { return _ChangeDateList; }
            set
            {
                _ChangeDateList = value;
                this.RaisePropertyChanged("ChangeDateList");
            }
        }
        string _SelectedChangeDateItem;
        /// <summary>
        /// Only stores the choice; the list reloads when SelectChangeDateCommand or QueryCommand
        /// runs.
        /// </summary>
        public string SelectedChangeDateItem
        {
            get { return _SelectedChangeDateItem; }
            set
            {
                _SelectedChangeDateItem = value;
                this.RaisePropertyChanged("SelectedChangeDateItem");
            }
        }
        /// <summary>
        /// 房态房价变更历史列表
        /// </summary>
        DataPage<TRRoomStateLog> _roomLogList;
        public DataPage<TRRoomStateLog> RoomLogList
        {
            get { return _roomLogList; }
            set
            {
                _roomLogList = value;
                this.RaisePropertyChanged("RoomLogList");
            }
        }
        #endregion
        #region 查询相关
        #region 查询条件
        /// <summary>
        /// 房间编号
        /// </summary>
        string _roomNoCondition;
        public string RoomNoCondition
        {
            get { return _roomNoCondition; }
            set
            {
                _roomNoCondition = value;
                this.RaisePropertyChanged("RoomNoCondition");
            }
        }
        #endregion
        #region 分页查询
        /// <summary>
        /// The page GetRoomLog requests. Init, the query commands and PageChangedCommand set it
        /// before each load.
        /// </summary>
        int _currentPageIndex = 1;
        #endregion
        #endregion

        #region 相关属性
        /// <summary>
        /// 忙时提示内容
        /// </summary>
        string _BusyContent = Constants.TOOLTIPSLEEP;
        public string BusyContentThis
        {
            get { return _BusyContent; }
            set
            {
                _BusyContent = value;
                RaisePropertyChanged("BusyContentThis");
            }
        }
        /// <summary>
        /// 数据加载忙=true
        /// </summary>
        bool _IsBusy = false;
        public bool IsBusyThis
        {
            get { return _IsBusy; }
            set
            {
                // Setting the flag to true while it is already true starts no second worker.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusyThis");

                    //开启加载线程
                    if (_IsBusy)
                    {
                        // A new worker is created for each load, and its handlers are detached
                        // when it completes.
                        BackgroundWorker worker = new BackgroundWorker();
                        worker.DoWork += new DoWorkEventHandler(OnBackgroundWorkerDoWork);

                        worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
                        worker.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// 工作线程完成
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= new DoWorkEventHandler(OnBackgroundWorkerDoWork);
            (sender as BackgroundWorker).RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnBackgroundWorkerRunWorkerCompleted);
            // Cleared before the error check, so the busy indicator turns off and a later load can
            // start even when the query failed.
            IsBusyThis = false;
            if (e.Error != null)
            {
                // The query exception is rethrown from the completion handler instead of staying
                // inside the worker's result.
                throw e.Error;
            }
        }

        /// <summary>
        /// 工作线程开始
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            GetRoomLog();
        }
        #endregion

        #region 命令绑定
        #region 查询
        public DelegateCommand QueryCommand
        {
            // Each read builds a new command object, and CanExecQuery always allows it to run.
            get { return new DelegateCommand(ExecQuery, CanExecQuery); }
        }
        private void ExecQuery()
        {
            // A new search always starts from the first page.
            _currentPageIndex = 1;
            AsyncLoadData();
        }
        private bool CanExecQuery()
        {
            return true;
        }
        #endregion
        #region 选择变更日期
        public DelegateCommand SelectChangeDateCommand
        {
            get { return new DelegateCommand(ExecSelectChangeDate, CanExecSelectChangeDate); }
        }
        private void ExecSelectChangeDate()
        {
            _currentPageIndex = 1;
            AsyncLoadData();
        }
        private bool CanExecSelectChangeDate()
        {
            return true;
        }
        #endregion

        #region 分页
        public DelegateCommand<object> PageChangedCommand
        {
            get { return new DelegateCommand<object>(ExecPageChanged, CanExecPageChanged); }
        }
        private void ExecPageChanged(object o)
        {
            // The parameter must be a boxed int page number; any other type throws
            // InvalidCastException here.
            _currentPageIndex = (int)o;
            AsyncLoadData();
        }
        private bool CanExecPageChanged(object o)
        {
            return true;
        }
        #endregion
        #endregion
    }
}
