/*
 * Shows a paged log of room-check requests for the current user's hotel, filtered by check stage,
 * time range, operator, room number and order number. Init fills the filter lists and default
 * selections, and the constructor then runs a first query. Every query and every export batch
 * first calls GetCon, which copies the current filters into the single shared queryModel. Queries
 * run through AsyncLoadData and set Page and CkLogList. Exports fetch batches of 1000 through
 * CreateExportDataSoure and turn the numeric check stage back into text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Common;
using Common.Utils;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Model.Common;
using MELREVIO.Server.Models.Utils;
using Model.UserModels;
using MELREVIO.Shared.Utils;
using MELREVIO.Server.NewModel.Hotel;
using static Common.Event.CustomShowMessage;
using Common.Event;
using System.Windows;
using Common.ViewModelBase;

namespace RoomManager.ViewModel
{
    public class RoomCkLogVm : BaseViewModel
    {
        private DateTime? _BeginTime;
        private DateTime? _EndTime;
        private ObservableCollection<ListItemTV> _CkTypeList;
        private ListItemTV _SelectedCkType;
        private ObservableCollection<TimeSelect> _OprTimeList;
        private TimeSelect _SelectedOprTime;
        private string _RoomNo;
        private string _OrderNo;
        private THUser _SelectedOpr;
        private ObservableCollection<THUser> _UserList;
        private DataPage<CkLogMsg> _page;
        private Visibility _CustomVis = Visibility.Collapsed;

        /// <summary>
        /// Reused query object that GetCon overwrites before each search, so the list query and the
        /// export always see the filters as they are at call time.
        /// </summary>
        private CkLogMsg queryModel = new CkLogMsg();
        string hotelCode = string.Empty;
        private ObservableCollection<CkLogMsg> _CkLogList;

        public RoomCkLogVm()
        {
            // Init must run first, because it sets SelectedCkType, SelectedOprTime and
            // SelectedOpr, which GetCon reads during this first query.
            Init();
            ExecQueryCommand();
        }

        public void Init()
        {
            // Every query is scoped to the hotel of the logged-in user, which is read once here.
            hotelCode = ((THUser)User.GetUser()).HotelCode;

            // Value 0 ("全部") is turned into a null SecondMsgType in GetCon, so it does not filter.
            // Values 3, 4 and 5 are sent as the stage filter and match the labels that
            // DataTransformFunc gives back on export.
            CkTypeList = new ObservableCollection<ListItemTV>
            {
                new ListItemTV {Text = "全部",Value = 0},
                new ListItemTV {Text = "请求查房",Value = 3},
                new ListItemTV {Text = "查房中",Value = 4},
                new ListItemTV {Text = "查房OK",Value = 5},
            };
            SelectedCkType = CkTypeList[0];

            DateTime today = DateTime.Now;
            // End times are exclusive midnights. For "this month", AddDays(-today.Day+1) steps
            // back to day 1; on the 15th it adds -14. The custom entry has no range of its own,
            // and GetCon reads BeginTime and EndTime for it instead.
            OprTimeList = new ObservableCollection<TimeSelect>
            {
                new TimeSelect{StartTime=today.Date,EndTime=today.Date.AddDays(1),Name=Constants.Orderdate1},
                new TimeSelect{StartTime=GetThisWeekStartTime(),EndTime=today.AddDays(1).Date,Name=Constants.Orderdate13},
                new TimeSelect{StartTime=today.AddDays(-today.Day+1).Date,EndTime=today.Date.AddDays(1),Name=Constants.Orderdate5},
                new TimeSelect{StartTime=today.Date,EndTime=null,Name="自定义"},
            };
            SelectedOprTime = OprTimeList[0];

            UserList.Clear();
            foreach (var item in CommonFun.GetAllUserByHotel())
            {
                // The user with UserId "ThirdUser" is left out of the operator choices.
                if (item.UserId=="ThirdUser")
                    continue;
                UserList.Add(item.Copy());         
            }
            // The "全部" entry has a null UserId, which GetCon sends as a null Creater so that
            // operators are not filtered.
            UserList.Insert(0, new THUser { Name = "全部", UserId = null });   
            SelectedOpr = UserList[0];
        }

        /// <summary>
        /// 条件
        /// </summary>
        private void GetCon()
        {
            queryModel.RoomNo = RoomNo;
            queryModel.OrderNo = OrderNo;
            queryModel.Creater = SelectedOpr?.UserId;
            queryModel.HotelCode=hotelCode;
            queryModel.MainMsgType = 1;//查房日志
            // The selected Value is converted to int and sent as the stage, and 0 becomes null
            // just below.
            queryModel.SecondMsgType = Convert.ToInt32(SelectedCkType.Value);
            if (queryModel.SecondMsgType==0)
                queryModel.SecondMsgType = null;
            queryModel.TargetModule = 43;
            
            // Custom mode is recognised only by the entry's Name, so this text must stay the same
            // as the one used in Init.
            if (SelectedOprTime.Name == "自定义")
            {
                queryModel.CreateTime = BeginTime;
                // One day is added so that the chosen end date counts in full: an end day D
                // becomes midnight at the start of D+1. A null EndTime stays null and leaves the
                // range open at the end.
                queryModel.CreateTime1 = EndTime==null? EndTime:EndTime?.AddDays(1);
            }
            else
            {
                queryModel.CreateTime = SelectedOprTime.StartTime;
                queryModel.CreateTime1 = SelectedOprTime.EndTime;
            }
        }

        /// <summary>
        /// Weeks start on Monday. DayOfWeek counts Sunday as 0, so Sunday is moved to 7. On a
        /// Wednesday (3) this returns today minus 2 days; on a Sunday (7) it returns today minus 6,
        /// the Monday before.
        /// </summary>
        private DateTime GetThisWeekStartTime()
        {
            DateTime today = DateTime.Now.Date;
            int weekday = (int)today.DayOfWeek;
            if (weekday == 0)
                weekday = 7;

            return today.AddDays(1 - weekday);
        }

        /// <summary>
        /// 操作员自定义时间控件显示或隐藏
        /// </summary>
        public Visibility CustomVis
        {
            get { return _CustomVis; }
            set
            {
                _CustomVis = value;
                RaisePropertyChanged("CustomVis");
            }
        }

        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime? BeginTime
        {
            get { return _BeginTime; }
            set
            {
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }

        /// <summary>
        /// 请求类型
        /// </summary>
        public ObservableCollection<ListItemTV> CkTypeList
        {
            get { return _CkTypeList; }
            set
            {
                _CkTypeList = value;
                RaisePropertyChanged("CkTypeList");
            }
        }

        /// <summary>
        /// 选中请求类型
        /// </summary>
        public ListItemTV SelectedCkType
        {
            get { return _SelectedCkType; }
            set
            {
                _SelectedCkType = value;
                RaisePropertyChanged("SelectedCkType");
            }
        }

        /// <summary>
        /// 操作时间列表
        /// </summary>
        public ObservableCollection<TimeSelect> OprTimeList
        {
            // Created on first read, so bindings never see null.
            get { return _OprTimeList?? (_OprTimeList = new ObservableCollection<TimeSelect>()); }
            set
            {
                _OprTimeList = value;
                RaisePropertyChanged("OprTimeList");
            }
        }

        /// <summary>
        /// 选中操作时间
        /// </summary>
        public TimeSelect SelectedOprTime
        {
            // Returns an empty TimeSelect rather than null, so GetCon can read Name even when
            // nothing is selected.
            get { return _SelectedOprTime??(_SelectedOprTime=new TimeSelect()); }
            set
            {
                _SelectedOprTime = value;
                RaisePropertyChanged("SelectedOprTime");
            }
        }

        /// <summary>
        /// 房号
        /// </summary>
        public string RoomNo
        {
            get { return _RoomNo; }
            set
            {
                _RoomNo = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderNo
        {
            get { return _OrderNo; }
            set
            {
                _OrderNo = value;
                RaisePropertyChanged("OrderNo");
            }
        }

        /// <summary>
        /// 选中操作员
        /// </summary>
        public THUser SelectedOpr
        {
            get { return _SelectedOpr; }
            set
            {
                _SelectedOpr = value;
                RaisePropertyChanged("SelectedOpr");
            }
        }

        /// <summary>
        /// 操作员列表
        /// </summary>
        public ObservableCollection<THUser> UserList
        {
            get
            {
                // Created on first read, because Init calls Clear on this collection before
                // anything has assigned it.
                if (_UserList == null)
                    _UserList = new ObservableCollection<THUser>();
                return _UserList;
            }
            set
            {
                _UserList = value;
                RaisePropertyChanged("UserList");
            }
        }

        /// <summary>
        /// 分页
        /// </summary>
        public DataPage<CkLogMsg> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<CkLogMsg>();
                }
                return _page;
            }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }

        /// <summary>
        /// 查房日志列表
        /// </summary>
        public ObservableCollection<CkLogMsg> CkLogList
        {
            get
            {
                if (_CkLogList == null)
                    _CkLogList = new ObservableCollection<CkLogMsg>();
                return _CkLogList;
            }
            set
            {
                _CkLogList = value;
                RaisePropertyChanged("CkLogList");
            }
        }

        /// <summary>
        /// 查询命令
        /// </summary>
        public ICommand QueryCommand
        {
            // A new command object is created on every read; the query starts at the default
            // page.
            get { return new DelegateCommand(ExecQueryCommand); }
        }

        /// <summary>
        /// 翻页命令
        /// </summary>
        public ICommand PageChangedCommand
        {
            // The pager passes the new page index as the command parameter, which must be a boxed
            // int for this cast. The page size stays the default.
            get { return new DelegateCommand<object>(o => ExecQueryCommand((int)o, Constants.Pagesize)); }
        }

        public void ExecQueryCommand()
        {
            ExecQueryCommand(Constants.PageIndex, Constants.Pagesize);
        }

        public void ExecQueryCommand(int pageindex, int pagesize)
        {
            // GetCon runs here on the calling thread, before the background load starts, so
            // queryModel is complete when the load lambda reads it.
            this.IsBusy = true;
            GetCon();
            PageUtil pageUtil = new PageUtil() { PageIndex = pageindex, Pagesize = pagesize };

            new AsyncLoadData().LoadData
                (
                () =>
                {
                    // Page is replaced as a whole, and the bound list is then pointed at that
                    // page's items.
                    Page = ServiceConnect.HotelConnect.SearchCkLogMsgList(queryModel, pageUtil);
                    CkLogList = Page.List;
                },
                () =>
                {
                    // The second callback clears the busy flag set at the start of this method.
                    this.IsBusy = false;
                }
                );
        }

        /// <summary>
        /// 导出命令
        /// </summary>
        public ICommand ExportCommand
        {
            get { return new DelegateCommand(ExecExportCommand); }
        }

        private void ExecExportCommand()
        {
            // ExcelPartial receives the sheet title, the column map, a batch loader that takes a
            // count, the value converter and a callback. The callback shows a notice that the
            // export is running in the background.
            ExportToExcel.ExcelPartial<CkLogMsg, List<CkLogMsg>>("查房日志", CreateDic(), CreateExportDataSoure
                , DataTransformFunc, () =>
                {
                    CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = "正在后台导出中，请稍后" });
                });
        }

        /// <summary>
        /// 创建Excel表头
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            // Keys are CkLogMsg property names and values are the column headers. Only these
            // properties are exported, in this order.
            return new Dictionary<string, string>() 
            { 
                {"OrderNo","订单号"},
                {"SecondMsgType","业务类型"},
                {"MsgContent","业务详情"},
                {"RoomNo","房号"},
                {"GuestName","客户"},
                {"CreateTime","操作时间"},
                {"Creater","操作员"}
            };
        }

        private object DataTransformFunc(string name, object value)
        {
            object o = null;
            if (name == "SecondMsgType")
            {
                // The value is cast straight to int, so the SecondMsgType of each row must be set.
                // A stage not listed here is exported as null, because o stays null.
                switch ((int)value)
                {
                    case (int)SocketBase.Enums.SecondMsgType.ROOM_CHK_WAIT_STATE:
                        o = "请求查房";
                        break;
                    case (int)SocketBase.Enums.SecondMsgType.ROOM_CHKING_STATE:
                        o = "查房中";
                        break;
                    case (int)SocketBase.Enums.SecondMsgType.ROOM_CHK_OK:
                        o = "查房OK";
                        break;
                    default:
                        break;
                }
            }
            else
                o = value;

            return o;
        }

        /// <summary>
        /// The count that the exporter passes in is used as the page index, and each call reads up
        /// to 1000 rows. GetCon runs again so that every batch uses the current filters.
        /// </summary>
        private List<CkLogMsg> CreateExportDataSoure(int exportCount)
        {
            GetCon();

            DataPage<CkLogMsg> dpage = ServiceConnect.HotelConnect.SearchCkLogMsgList(queryModel, new PageUtil { PageIndex = exportCount, Pagesize = 1000 });
            return dpage.List.ToList();
        }
    }
}
