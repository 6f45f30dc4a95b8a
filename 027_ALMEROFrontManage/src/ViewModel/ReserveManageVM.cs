/*
 * Backs the reservation list screen: it loads the user's business sites, builds a shared YUReserve
 * filter from name, mobile, site, state and time choices, and asks the front service for one page
 * of 20 reservations. Searching, external "RefushReserveList" messages and the deposit, edit,
 * cancel and recover dialogs all end in Refrush, so the grid always reloads after a change. Export
 * to Excel reuses the same filter object, so it exports whatever the last search asked for. The
 * site list must be loaded before the first search because the filter reads the selected site and
 * the full site code list.
 */
using ALMERO.Common;
using ALMERO.FrontPrint;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using ALMERO.Services.ServiceConnect;
using GalaSoft.MvvmLight.Messaging;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MELREVIO.CommonWindows.View;
using SocketBase;


namespace ALMERO.FrontManage.ViewModel
{
    public class ReserveManageVM : BaseViewModel
    {
        #region Constructor
        public ReserveManageVM()
        {
            // BusinessSiteInit runs first because Refrush reads SelectBusinessSiteInfo and
            // SiteCodeList to build the site filter.
            BusinessSiteInit();
            Refrush();
            // The refresh request is accepted both as a bare string and as a
            // NotificationMessage<String>, so senders of either form trigger the same reload.
            Messenger.Default.Register<string>(this, msg =>
            {
                if (msg == "RefushReserveList")
                {
                    Refrush();
                }
            });
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.NotificationMessage<String>>(this, nm =>
            {
                if (nm.Notification.Equals("RefushReserveList"))
                {
                    Refrush();
                }

            });
        }
        #endregion

        #region Common
        /// <summary>
        /// 搜索
        /// </summary>
        public void Refrush(int index = 1)
        {
            // The query runs inside AsyncLoadData; the second delegate clears IsBusy once loading
            // finishes.
            new AsyncLoadData().LoadData(() =>
            {
                // reserve is the single shared filter object, so each search overwrites the values
                // left by the previous one, and export later reads these same values.
                reserve.HotelCode = User.GetSiteCode().HotelCode;
                string siteCode = null;
                if (SelectBusinessSiteInfo.SiteCode == null)
                {
                    // With the "all sites" entry selected (null code), every loaded site code is
                    // joined into a quoted list, e.g. codes A and B give 'A','B'; an empty list
                    // gives ''.
                    siteCode = "'" + string.Join("','", SiteCodeList) + "'";
                }
                else
                {
                    siteCode = "'" + SelectBusinessSiteInfo.SiteCode + "'";
                }
                reserve.WhereSiteCode = siteCode;
                reserve.Name = Name;
                reserve.Mobile = Mobile;
                Init(reserve);
                // index is the page number passed to PageUtil; the default of 1 is used by the
                // search button and every dialog refresh.
                Page = ServiceConnect.FrontConnect.SearchReserveForPage(reserve, new PageUtil(index) { Pagesize = 20 });
                ReserveList = Page.List;
            }, () => { IsBusy = false; });
        }

        private void BusinessSiteInit()
        {
            try
            {
                // Asks the user service for the business sites tied to the current user id and
                // hotel, with business type 1.
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
                {
                    BusinessCode = User.GetUser().UserId,
                    BusinessType = (short)1,
                    HotelCode = User.GetUser().HotelCode
                });
                // Codes are collected before the "all" entry is inserted, so SiteCodeList holds
                // real site codes only and no null.
                BusinessSiteInfoList.ToList().ForEach(x =>
                {
                    SiteCodeList.Add(x.SiteCode);
                });
                // The inserted first entry has a null SiteCode, which Refrush treats as "search
                // every site".
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
                // First requires an entry whose code equals the user's current site code; with no
                // match it throws InvalidOperationException.
                SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).First();
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 根据状态和时间设置查询条件
        /// </summary>
        private void Init(YUReserve reserve)
        {
            // Maps the selected state label to the numeric State filter: the first entry and any
            // unknown text give null (no state filter), the others give 0, 1 and 2 in list order.
            switch (_AuditItem)
            {
                case "全部":
                    reserve.State = null;
                    break;
                case "未到":
                    reserve.State = 0;
                    break;
                case "已到":
                    reserve.State = 1;
                    break;
                case "取消":
                    reserve.State = 2;
                    break;
                default:
                    reserve.State = null;
                    break;
            }
            // Sets a date window from midnight; e.g. "today" searched at 14:00 on the 5th gives
            // BtTime 5th 00:00 and EndTime 6th 00:00, and unknown text falls back to that same
            // window.
            switch (SelectTimeList)
            {
                case "今天":
                    reserve.BtTime = DateTime.Now.Date;
                    reserve.EndTime = DateTime.Now.AddDays(1).Date;
                    break;
                case "明天":
                    reserve.BtTime = DateTime.Now.AddDays(1).Date;
                    reserve.EndTime = DateTime.Now.AddDays(2).Date;
                    break;
                case "未来一周":
                    reserve.BtTime = DateTime.Now.Date;
                    reserve.EndTime = DateTime.Now.AddDays(7).Date;
                    break;
                case "未来一月":
                    reserve.BtTime = DateTime.Now.Date;
                    reserve.EndTime = DateTime.Now.AddDays(30).Date;
                    break;
                case "自定义":
                    reserve.BtTime = BeTime.Date;
                    // The custom range is widened to the last second of the end day, e.g. EndTime
                    // 5th 14:30 becomes 5th 23:59:59, so reservations on that whole day are
                    // included.
                    reserve.EndTime = EndTime.Date.AddDays(1).AddSeconds(-1);
                    break;
                default:
                    reserve.BtTime = DateTime.Now.Date;
                    reserve.EndTime = DateTime.Now.AddDays(1).Date;
                    break;
            }
        }

        private void RefushTableState(string orderNo)
        {
            MessageEx.RefreshTableState(new List<RefreshTableState>());
        }
        #endregion

        #region VModel
        /// <summary>
        /// Shared filter object written by Refrush and read by CreateExportDataSoure.
        /// </summary>
        YUReserve reserve = new YUReserve();
        /// <summary>
        /// 姓名
        /// </summary>
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; RaisePropertyChanged("Name"); }
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; RaisePropertyChanged("Mobile"); }
        }

        private ObservableCollection<string> auditlist;
        /// <summary>
        /// 审核状态集合
        /// </summary>
        public ObservableCollection<string> _AuditList
        {
            get
            {
                // The label list is built on first read; Init matches these exact strings, so
                // changing a label here needs the same change there.
                if (auditlist == null)
                {
                    auditlist = new ObservableCollection<string>();
                    auditlist.Add("全部");
                    auditlist.Add("未到");
                    auditlist.Add("已到");
                    auditlist.Add("取消");
                }
                return auditlist;
            }
            set { auditlist = value; RaisePropertyChanged("_AuditList"); }
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        private string audititem;

        /// <summary>
        /// 选择的审核状态
        /// </summary>
        public string _AuditItem
        {
            // With nothing chosen yet, the first label is picked, which Init treats as no state
            // filter.
            get { return audititem ?? (audititem = _AuditList.First()); }
            set { audititem = value; RaisePropertyChanged("_AuditItem"); }
        }



        #region  时间

        private ObservableCollection<string> _timeList;
        public ObservableCollection<string> TimeList
        {
            get
            {
                if (_timeList == null)
                {
                    _timeList = new ObservableCollection<string>();
                    _timeList.Add("今天");
                    _timeList.Add("明天");
                    _timeList.Add("未来一周");
                    _timeList.Add("未来一月");
                    _timeList.Add("自定义");
                }
                return _timeList;
            }
            set { _timeList = value; RaisePropertyChanged("TimeList"); }
        }

        private string _selectTimeList;
        public string SelectTimeList
        {
            // Defaults to the first time option, so the initial search covers today only.
            get { return _selectTimeList ?? (_selectTimeList = TimeList.First()); }
            set { _selectTimeList = value; RaisePropertyChanged("SelectTimeList"); }
        }

        private Visibility _IsShowDateTime = Visibility.Collapsed;
        public Visibility IsShowDateTime
        {
            get { return _IsShowDateTime; }
            set { _IsShowDateTime = value; RaisePropertyChanged("IsShowDateTime"); }
        }

        private ObservableCollection<YUReserve> _reserveList = new ObservableCollection<YUReserve>();
        public ObservableCollection<YUReserve> ReserveList
        {
            get { return _reserveList; }
            set { _reserveList = value; RaisePropertyChanged("ReserveList"); }
        }

        private DataPage<YUReserve> _Page;
        public DataPage<YUReserve> Page
        {
            get { return _Page; }
            set { _Page = value; RaisePropertyChanged("Page"); }
        }

        /// <summary>
        /// Both dates start at construction time and are read only when the custom time option is
        /// chosen.
        /// </summary>
        private DateTime _BeTime = DateTime.Now;
        public DateTime BeTime
        {
            get { return _BeTime; }
            set { _BeTime = value; RaisePropertyChanged("BeTime"); }

        }

        private bool _IsBusy;
        public bool IsBusy
        {
            get { return _IsBusy; }
            set { _IsBusy = value; RaisePropertyChanged("IsBusy"); }
        }

        private DateTime _EndTime = DateTime.Now;

        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; RaisePropertyChanged("EndTime"); }
        }
        #endregion

        #region 营业点

        /// <summary>
        /// 所有营业点
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;

        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            // Created lazily so BusinessSiteInit can insert into it even before the service list
            // is assigned.
            get { return _businessSiteInfoList ?? (_businessSiteInfoList = new ObservableCollection<YUSubjectionBusiness>()); }
            set { _businessSiteInfoList = value; RaisePropertyChanged("BusinessSiteInfoList"); }
        }
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 选择的营业点
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Returns a blank entry when unset, so its null SiteCode sends Refrush down the
            // all-sites path instead of failing on null.
            get { return _selectBusinessSiteInfo ?? (_selectBusinessSiteInfo = new YUSubjectionBusiness()); }
            set { _selectBusinessSiteInfo = value; RaisePropertyChanged("SelectBusinessSiteInfo"); }
        }
        private List<string> _siteCodeList;
        /// <summary>
        /// 营业点code 集合
        /// </summary>
        public List<string> SiteCodeList
        {
            // The first read creates the list through the property setter, which also raises a
            // change notification.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set { _siteCodeList = value; RaisePropertyChanged("SiteCodeList"); }
        }
        #endregion
        #endregion

        #region Command
        public RelayCommand _SearchComm;
        public ICommand SearchComm
        {
            // Created once and cached, so the same command instance is returned on every read.
            get { return _SearchComm ?? (_SearchComm = new RelayCommand(param => { searchMethod(); })); }
        }
        private void searchMethod()
        {
            Refrush();
        }

        public RelayCommand _ExportComm;
        public ICommand ExportComm
        {
            get { return _ExportComm ?? (_ExportComm = new RelayCommand(param => { exportMethod(); })); }
        }
        private void exportMethod()
        {
            ExportData();
        }
        #endregion

        private void ExportData()
        {
            // Passes the sheet title, the column headers, a batch loader, a per-cell value
            // converter and a callback that shows a "running in background" notice to the shared
            // Excel exporter.
            ExportToExcel.ExcelPartial<YUReserve, List<YUReserve>>(
                            "预订管理",
                            CreateDic(),
                            CreateExportDataSoure,
                            DataTransformFunc,
                            () =>
                            {
                                NotificationShow.ShowInformationBox("正在后台导出中，请稍后");
                            },
                            null,
                            1000,
                            10000);
        }
        /// <summary>
        /// Turns the numeric IsChooseDishes and State columns into labels; any other number in
        /// those two columns yields null, and every other column passes through unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object result = null;
            switch (name)
            {
                case "IsChooseDishes":
                    // Convert.ToInt16 turns a null object into 0, so a missing value shows the
                    // label for 0.
                    if (Convert.ToInt16(value) == 0)
                    {
                        result = "否";
                    }
                    else if (Convert.ToInt16(value) == 1)
                        result = "是";
                    break;
                case "State":
                    if (Convert.ToInt16(value) == 0)
                    {
                        result = "未到";
                    }
                    else if (Convert.ToInt16(value) == 1)
                    {
                        result = "已到";
                    }
                    else if (Convert.ToInt16(value) == 2)
                    {
                        result = "取消";
                    }
                    break;
                default:
                    result = value;
                    break;
            }
            return result;
        }
        private Dictionary<string, string> CreateDic()
        {
            // Keys are YUReserve property names and values are column headers; the IsChooseDishes
            // and State keys must match the cases in DataTransformFunc.
            return new Dictionary<string, string>
			        {
                        {"OrderNo", "预订单号"},
                        {"Name", "预订人"},
                        {"Mobile", "预订电话"},
                        {"MealNumber", "人数"},
                        {"ReserveTable", "预订桌台"},
                        {"InTime", "预抵时间"},
                        {"SiteName", "来源"},
                        {"IsChooseDishes", "点菜"},
                        {"State", "状态"},
                        {"CreateTime", "预订时间"},
                        {"Remark", "备注"},
                    };
        }
        private List<YUReserve> CreateExportDataSoure(int exeCount)
        {
            // exeCount is handed to PageUtil as the page index, with 1000 rows per page, using the
            // filter from the last search rather than the controls' current values.
            return ServiceConnect.FrontConnect.SearchReserveForPage(reserve, new PageUtil(exeCount) { Pagesize = 1000 }).List.ToList();
        }

        #region  预定

        /// <summary>
        /// 预定金
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> DepoitCom
        {
            // A new command object is created on every read of this property, unlike the cached
            // search and export commands.
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(DepoitMethod); }
        }

        private void DepoitMethod(object o)
        {
            // The command parameter is expected to be the YUReserve row; ShowDialog blocks, so the
            // list reloads only after the deposit window closes.
            Window win = new ReserveChildView.DepositView(o as YUReserve);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            Refrush();
        }
        #endregion

        #region 修改
        public GalaSoft.MvvmLight.Command.RelayCommand<object> UpdateCom
        {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(updateCom); }
        }

        private void updateCom(object o)
        {
            // Opens the reservation edit window for the row, then reloads once it is closed.
            Window win = new ChildView.AddReserve(o as YUReserve, 2);
            win.Owner = Application.Current.MainWindow;
            win.ShowDialog();
            Refrush();
        }

        #endregion

        #region  取消

        /// <summary>
        /// 取消预定
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> CancleCom
        {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(cancleCom); }
        }

        private void cancleCom(object o)
        {
            // Here the command parameter is read as the order number string.
            string orderNo = o as string;
            var dableAccounts = ServiceConnect.FrontConnect.SearchDepositAccountsForList(new YUAccounts() { OrderNo = orderNo }).ToList();
            // Any positive total of deposit money on the order blocks cancelling and leaves the
            // list untouched.
            if (dableAccounts.Sum(x => x.Money) > 0)
            {
                NotificationShow.ShowWarningBox("该订单已收取预订金，不允许取消！");
                return;
            }
            InputDialog input = new InputDialog()
            {
                Title = "取消预定",
                Message = "取消原因：",
            };
            input.Owner = Application.Current.MainWindow;
            input.ShowDialog();
            // Closing or cancelling the reason dialog aborts without any change.
            if (input.DialogResult != true) return;
            string remark = input.Text;
            // Sets State to 2 with the entered reason as Remark, scoped to the current hotel and
            // site.
            if (ServiceConnect.FrontConnect.UpdateYUReserve(new YUReserve
            {
                OrderNo = orderNo,//预订单号
                State = (short)2,//状态
                HotelCode = User.GetSiteCode().HotelCode,
                SiteCode = User.GetSiteCode().SiteCode,
                Remark = remark
            }))
            {
                NotificationShow.ShowSuccessBox("成功！");
                //操作日志
                YUOperation opt = new YUOperation();
                opt.OperationType = "其他";
                opt.Creater = User.GetUser().UserId;
                opt.Ip = User.GetHostIp();
                opt.Computer = User.GetHostName();
                opt.SideCode = User.GetSiteCode().SiteCode;
                opt.LogType = (short)1;
                opt.OrderNo = orderNo;
                // The table number comes from the listed row whose order number matches orderNo.
                var cancelledItem = ReserveList.FirstOrDefault(x => x.OrderNo == orderNo);
                // If the row is no longer in the loaded list, the log entry is saved without a
                // table number.
                if (cancelledItem != null) opt.TableNumber = cancelledItem.ReserveTable;
                // The description embeds the order number, the operator's name and the local time
                // at the moment of logging.
                opt.OperationDescription = "预定取消(订单号：" + orderNo + ",操作人：" + User.GetUser().Name + ",操作时间：" + DateTime.Now + ")";

                ServiceConnect.FrontConnect.SaveOperation(opt);
            }
            else
            {
                NotificationShow.ShowSuccessBox("失败！");
            }
            // Reached after both success and failure, but not after the early returns above.
            Refrush();
        }
        #endregion

        #region  修改预定状态

        /// <summary>
        /// 还原至待处理状态
        /// </summary>
        public GalaSoft.MvvmLight.Command.RelayCommand<object> RecoverCom
        {
            get { return new GalaSoft.MvvmLight.Command.RelayCommand<object>(recoverCom); }
        }
        private void recoverCom(object o)
        {
            // Same flow as cancelling, without the deposit check or a reason: confirm, then set
            // State back to 0.
            string orderNo = o as string;
            ChildView.NoticeView cv1 = new ChildView.NoticeView("确定将该预订单恢复到“未到”状态吗？");
            cv1.Owner = Application.Current.MainWindow;
            cv1.ShowDialog();
            // The notice window's flag is 1 only when the user confirmed; otherwise nothing is
            // updated and no reload happens.
            if (cv1.flag == 1)
            {
                if (ServiceConnect.FrontConnect.UpdateYUReserve(new YUReserve
                {
                    OrderNo = orderNo,//预订单号
                    State = (short)0,//状态
                    HotelCode = User.GetSiteCode().HotelCode,
                    SiteCode = User.GetSiteCode().SiteCode
                }))
                {
                    NotificationShow.ShowSuccessBox("成功！");
                }
                else
                {
                    NotificationShow.ShowSuccessBox("失败！");
                }

                Refrush();
            }

        }
        #endregion

        private YUReserve _selectReserveItem;
        public YUReserve SelectReserveItem
        {
            get { return _selectReserveItem; }
            set { _selectReserveItem = value; RaisePropertyChanged("SelectReserveItem"); }
        }
    }
}
