/*
 * Backs a searchable, paged list of repair plans, with commands to edit, complete, cancel and
 * export them. The constructor loads the first page synchronously. Later queries all go through
 * IsBusy: a command first stores _currentPageIndex and then sets IsBusy to true. That starts a
 * BackgroundWorker which rebuilds the query from the filter properties, replaces RepairRecordList,
 * and clears IsBusy when it finishes. Edit, complete and cancel look the plan up by id in the
 * loaded page and open a modal window. Export repeats the current filter query without a paging
 * object and writes the rows to Excel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Common;
using Common.ViewModelBase;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Room;
using Model.RoomModels;
using RoomManager.ChildWindow;
using Common.Event;
using Model;
using System.Windows;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Client.Services;
using Model.Common;
using MELREVIO.Server.Models.Utils;
using Telerik.Windows.Data;
using MELREVIO.Server.Models.Hotel;
using GalaSoft.MvvmLight;
using Microsoft.Practices.Prism.Commands;
using MELREVIO.Shared.Utils;

namespace RoomManager.ViewModel
{
    public class RepairRecordViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Page requested by the next background query. The query, state-select and page-change
        /// commands set it before raising IsBusy.
        /// </summary>
        private int _currentPageIndex;//当前选中页

        ObservableCollection<string> _repairStateList = new ObservableCollection<string>();//维修状态列表
        Model.Common.DataPage<TRRepairPlan> _repairRecordList = new Model.Common.DataPage<TRRepairPlan>();//维修记录列表
        /// <summary>
        /// Rebuilt by GetQueryCondition for each query or export, so it holds whichever filters
        /// were read most recently.
        /// </summary>
        TRRepairPlan trRepair;//传入后台的查询实体

        DateTime? _beginDate;//开始日期
        DateTime? _endDate;//结束日期
        string _RoomNoContion;//房间号
        string _SelectedRepairState;//选中的维修状态

        #region Prop
        public ObservableCollection<string> RepairStateList
        {
            get { return _repairStateList; }
            set { _repairStateList = value; RaisePropertyChanged("RepairStateList"); }
        }

        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? BeginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; RaisePropertyChanged("BeginDate"); }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? EndDate
        {
            get { return _endDate; }
            set { _endDate = value; RaisePropertyChanged("EndDate"); }
        }

        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNoContion
        {
            get { return _RoomNoContion; }
            set
            {
                _RoomNoContion = value;
                RaisePropertyChanged("RoomNoContion");
            }
        }

        /// <summary>
        /// 维修记录
        /// </summary>
        public Model.Common.DataPage<TRRepairPlan> RepairRecordList
        {
            get { return _repairRecordList; }
            set { _repairRecordList = value; RaisePropertyChanged("RepairRecordList"); }
        }
        private string _BusyContent = Common.Constants.TOOLTIPSLEEP;
        public string BusyContent
        {
            get { return _BusyContent; }
            set { _BusyContent = value; RaisePropertyChanged("BusyContent"); }
        }
        /// <summary>
        /// 选中的维修状态
        /// </summary>
        public string SelectedRepairState
        {
            get { return _SelectedRepairState; }
            set { _SelectedRepairState = value; RaisePropertyChanged("SelectedRepairState"); }
        }

        private bool _IsBusy;
        /// <summary>
        /// Setting IsBusy to true starts a query on a new BackgroundWorker. Setting it to true
        /// while it is already true does nothing, so a request made during a running query is
        /// dropped. The completion handler sets it back to false.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _IsBusy;
            }
            set
            {
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                    if (_IsBusy == true)
                    {
                        BackgroundWorker instance = new BackgroundWorker();
                        instance.DoWork += OnBackgroundWorkerDoWork;
                        instance.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                        instance.RunWorkerAsync();
                    }
                }
            }
        }
        #endregion

        #region 构造函数
        public RepairRecordViewModel()
        {
            Init();
        }
        #endregion

        #region 初始化
        public void Init()
        {
            // The list holds the enum member names as strings. GetQueryCondition maps them back by
            // matching these exact names, so the two must stay in step.
            RepairStateList = new ObservableCollection<string>
            {
                RepairState.全部.ToString(),
                RepairState.未开始.ToString(),
                RepairState.已取消.ToString(),
                RepairState.已完成.ToString(),
                RepairState.正在进行.ToString()
            };

            // The filter starts at 全部.
            SelectedRepairState = RepairStateList.FirstOrDefault(x => x == RepairState.全部.ToString());


            // The initial load runs synchronously in the constructor and bypasses IsBusy. Its only
            // filter is Type 1, and it uses the page index and size from Common.Constants.
            RepairRecordList = ServiceConnect.RoomConnect.QueryRepairRecordPage(new TRRepairPlan() { Type = 1 },
                new PageUtil(1) { PageIndex = Common.Constants.PageIndex, Pagesize = Common.Constants.Pagesize });
        }

        #endregion

        /// <summary>
        /// Detaches both handlers from the finished worker, then clears IsBusy so a new query can
        /// start, then rethrows any exception the query raised.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            (sender as BackgroundWorker).DoWork -= OnBackgroundWorkerDoWork;
            (sender as BackgroundWorker).RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
            IsBusy = false;
            if (e.Error != null)
            {
                throw e.Error;
            }
        }
        /// <summary>
        /// Runs on the worker thread. RepairRecordList is assigned there, so its change
        /// notification is raised off the UI thread.
        /// </summary>
        void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            GetRepairRecord();
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        private void GetRepairRecord()
        {
            GetQueryCondition();
            // The page size is the shared constant; the index is whatever the triggering command
            // stored in _currentPageIndex.
            PageUtil _pageUtil = new PageUtil(1);
            _pageUtil.Pagesize = Constants.Pagesize;
            _pageUtil.PageIndex = this._currentPageIndex;
            RepairRecordList = ServiceConnect.RoomConnect.QueryRepairRecordPage(trRepair, _pageUtil);
        }

        /// <summary>
        /// 获取查询条件
        /// </summary>
        private void GetQueryCondition()
        {
            // A new entity is created on each call, so no filter from an earlier query carries
            // over.
            trRepair = new TRRepairPlan();
            trRepair.Type = 1;//维修

            // Starts at 全部. A null or unlisted selection falls through to the default case and
            // keeps this value.
            int? _repairState = (int)RepairState.全部;
            switch (SelectedRepairState)
            {
                case "全部":
                    _repairState = (int)RepairState.全部;
                    break;
                case "未开始":
                    _repairState = (int)RepairState.未开始;
                    break;
                case "已完成":
                    _repairState = (int)RepairState.已完成;
                    break;
                case "已取消":
                    _repairState = (int)RepairState.已取消;
                    break;
                case "正在进行":
                    _repairState = (int)RepairState.正在进行;
                    break;

                default:
                    break;
            }
            // State is set only when the mapped value is zero or more, so a negative enum value
            // leaves State unset on the query.
            if (_repairState >= 0)
            {
                trRepair.State = _repairState;
            }
            // A date that is present is truncated to midnight, and null stays null. For example, a
            // begin value of 15:30 on some day becomes 00:00 of that same day.
            trRepair.StartTime = (BeginDate == null ? BeginDate : BeginDate.Value.Date);
            trRepair.EndTime = (EndDate == null ? EndDate : EndDate.Value.Date);
            // The room number text is passed exactly as entered, including null or empty.
            trRepair.RoomNo = RoomNoContion;
        }

        #region Comm

        /// <summary>
        /// 查询按钮Command
        /// </summary>
        public DelegateCommand QueryCommand
        {
            // Each read of this property creates a new DelegateCommand, and CanExecQuery always
            // allows it.
            get { return new DelegateCommand(ExecQuery, CanExecQuery); }
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        void ExecQuery()
        {
            // Resets to the constant first page before starting the query, so a new search starts
            // there rather than on the page last viewed.
            _currentPageIndex = Constants.PageIndex;
            IsBusy = true;
        }

        /// <summary>
        /// 能否查询
        /// </summary>
        /// <returns></returns>
        bool CanExecQuery()
        {
            return true;
        }

        /// <summary>
        /// 完成维修Command
        /// </summary>
        public DelegateCommand<object> CompleteRepairCommand
        {
            get { return new DelegateCommand<object>(ExecCompleteRepair, CanExecCompleteRepair); }
        }
        /// <summary>
        /// 修改维修计划
        /// </summary>
        public DelegateCommand<object> ModifyRepairCommand
        {
            get { return new DelegateCommand<object>(ExecModifyRepair, CanExecCompleteRepair); }
        }

        /// <summary>
        /// 执行修改维修计划
        /// </summary>
        /// <param name="o"></param>
        void ExecModifyRepair(object o)
        {
            try
            {
                // The command parameter must be a boxed long plan id; any other type throws and is
                // caught below.
                long _id = ((long)o);
                TRRepairPlan _repair = RepairRecordList.List.FirstOrDefault(x => x.Id == _id);
                // Without the TSQX0011 permission, the method returns before any window opens.
                if (!Common.User.VerifyAuthority(Constants.TSQX0011))//编辑计划权限验证
                    return;
                RoomManageInfoModel _roommodel = new RoomManageInfoModel();
                // RoomID.Value throws when the plan has no room id. A plan whose id is not on the
                // loaded page is null and also throws here. Both cases end in the failure message
                // below.
                _roommodel.RoomID = _repair.RoomID.Value;
                _roommodel.RoomCode = _repair.RoomCode;
                _roommodel.RoomNo = _repair.RoomNo;
                // Opens the batch window with this single room, the edit flag set to true and the
                // plan id. ShowDialog blocks until the window closes; afterwards the list is
                // reloaded and the room state refreshed, whatever happened in the window.
                BatchRepairRoomWnd _repairwnd = new BatchRepairRoomWnd(new ObservableCollection<RoomManageInfoModel>() { _roommodel }, true, _id);
                _repairwnd.Owner = Application.Current.MainWindow;
                _repairwnd.ShowDialog();
                IsBusy = true;

                Common.MessageEx.RefreshRoomStateEx(_repair.RoomCode);
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "修改维修计划失败！" });
                return;
            }
        }

        /// <summary>
        /// 执行完成维修
        /// </summary>
        /// <param name="o"></param>
        void ExecCompleteRepair(object o)
        {
            try
            {
                // The plan is looked up by id only within the currently loaded page.
                long _id = ((long)o);
                TRRepairPlan _repair = RepairRecordList.List.FirstOrDefault(x => x.Id == _id);
                //完成维修权限暂未开放
                RepairResultWnd _resultForm = new RepairResultWnd(_repair, false);
                _resultForm.Owner = Application.Current.MainWindow;
                _resultForm.ShowDialog();
                // Only SUCCESS reloads the list and refreshes the room, and ERROR0 shows the
                // failure message. Any other result does nothing.
                if (_resultForm.PromptResult == Constants.SUCCESS)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "完成维修成功！" });
                    IsBusy = true;
                    Common.MessageEx.RefreshRoomStateEx(_repair.RoomCode);
                }
                else if (_resultForm.PromptResult == Constants.ERROR0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "完成维修失败！" });
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 能否完成维修
        /// </summary>
        /// <returns></returns>
        bool CanExecCompleteRepair(object o)
        {
            return true;
        }

        /// <summary>
        /// 取消维修Command
        /// </summary>
        public DelegateCommand<object> CancelRepairCommand
        {
            get { return new DelegateCommand<object>(ExecCancelRepair, CanExecCancelRepair); }
        }

        /// <summary>
        /// 执行取消维修
        /// </summary>
        /// <param name="o"></param>
        void ExecCancelRepair(object o)
        {
            try
            {
                long _id = ((long)o);
                TRRepairPlan _repair = RepairRecordList.List.FirstOrDefault(x => x.Id == _id);
                // Same flow as completion, but with the cancel flag set to true. Success shows a
                // message and reloads the list through IsBusy.
                RepairResultWnd _resultForm = new RepairResultWnd(_repair, true);
                _resultForm.Owner = Application.Current.MainWindow;
                _resultForm.ShowDialog();
                if (_resultForm.PromptResult == Constants.SUCCESS)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "取消维修成功！" });
                    IsBusy = true;
                }
                else if (_resultForm.PromptResult == Constants.ERROR0)
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "取消维修失败！" });
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 能否取消维修
        /// </summary>
        /// <returns></returns>
        bool CanExecCancelRepair(object o)
        {
            return true;
        }

        /// <summary>
        /// 选择维修状态查询Command
        /// </summary>
        public DelegateCommand SelectRepairStateCommand
        {
            get { return new DelegateCommand(ExecSelectRepairState, CanExecSelectRepairState); }
        }

        /// <summary>
        /// 执行查询
        /// </summary>
        private void ExecSelectRepairState()
        {
            // Changing the state filter restarts from the first page.
            _currentPageIndex = Constants.PageIndex;
            IsBusy = true;
        }

        /// <summary>
        /// 能否查询
        /// </summary>
        /// <returns></returns>
        bool CanExecSelectRepairState()
        {
            return true;
        }

        /// <summary>
        /// 分页Command
        /// </summary>
        public DelegateCommand<object> PageChangedCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecPageChanged, CanExecPageChanged);
            }
        }

        /// <summary>
        /// 执行分页
        /// </summary>
        /// <param name="o"></param>
        void ExecPageChanged(object o)
        {
            // The parameter must be a boxed int page index. It is stored before IsBusy starts the
            // query that reads it.
            _currentPageIndex = (int)o;
            IsBusy = true;
        }

        /// <summary>
        /// 能否分页
        /// </summary>
        /// <returns></returns>
        bool CanExecPageChanged(object o)
        {
            return true;
        }

        /// <summary>
        /// 执行导出对象
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }

        }

        /// <summary>
        /// 执行导出
        /// </summary>
        /// <param name="o"></param>
        void ExecExport(object o)
        {
            ExportData();
        }

        private void ExportData()
        {
            ExportToExcelByNPOI<TRRepairPlan, List<TRRepairPlan>> ex = new ExportToExcelByNPOI<TRRepairPlan, List<TRRepairPlan>>();
            // SetSavePath decides whether the export proceeds; when it returns false, no query
            // runs and nothing is written.
            if (ex.SetSavePath("维修计划查询"))
            {
                ex.dataToExport = CreateExportDataSoure();
                ex.customExportData = CreateDic_Guest();
                // GenerateExcel receives DataTransformFunc_Guest, which converts values by the
                // property names keyed in CreateDic_Guest.
                ex.GenerateExcel(DataTransformFunc_Guest);
            }
        }

        /// <summary>
        /// 数据转义 用于特殊字段的转移
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        object DataTransformFunc_Guest(string name, object value)
        {
            // Only the State column is translated: 3, 1, 0, 2 and -1 become their status labels,
            // and any other State number yields null. Every other column passes through unchanged.
            object obj = null;
            if (name == "State")
            {
                if ((int)value == 3)
                {
                    obj = "正在进行";
                }
                else if ((int)value == 1)
                {
                    obj = "已完成";
                }
                else if ((int)value == 0)
                {
                    obj = "未开始";
                }
                else if ((int)value == 2)
                {
                    obj = "已取消";
                }
                else if ((int)value == -1)
                {
                    obj = "全部";
                }
            }
            else
            {
                obj = value;
            }
            return obj;
        }

        /// <summary>
        /// 创建导出自定义列名
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> CreateDic_Guest()
        {
            // Keys are TRRepairPlan property names and values are the column headers. State is the
            // key that DataTransformFunc_Guest translates.
            Dictionary<string, string> Dic = new Dictionary<string, string>
             {              
                 { "RoomNo", "房间号" },
                 { "StartTime", "开始时间" },
                 { "EndTime", "结束时间" },
                 { "State", "维修状态" },
                 { "Content", "维修原因" },
                 { "RepairResult", "维修结果" },
                 { "Remark", "备注" },
             };
            return Dic;
        }
        private List<TRRepairPlan> CreateExportDataSoure()
        {
            List<TRRepairPlan> datalist = new List<TRRepairPlan>();
            // Export reuses the current filter properties but passes null instead of a PageUtil,
            // unlike the paged query.
            GetQueryCondition();
            DataPage<TRRepairPlan> data = ServiceConnect.RoomConnect.QueryRepairRecordPage(trRepair, null);

            // Copies the returned rows into a new List in the order they were received.
            for (int i = 0; i < data.List.Count(); i++)
            {
                TRRepairPlan TRH = new TRRepairPlan();
                TRH = data.List[i];
                datalist.Add(TRH);
            }
            return datalist;
        }

        /// <summary>
        /// 能否导出
        /// </summary>
        /// <returns></returns>
        bool CanExecExport(object o)
        {
            return true;
        }
        #endregion
    }
}
