/*
 * Backs the window that searches shift handover records by date range, user name and business
 * site, and reprints a selected record. The constructor sets both dates to the current day, fills
 * the site list through Init, then loads the first page through Refresh. Refresh runs the service
 * query in the background and sets IsBusy around it. GetWhereSiteCode turns the site choice into a
 * quoted SQL value list that both the search and the reprint send to the service. The reprint maps
 * the selected shift onto a print model, fetches its receivable items and prints it on the UI
 * dispatcher.
 */
using ALMERO.Common;
using ALMERO.FrontPrint;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.PageSplit;
using ALMERO.SvcModel.User;
using AutoMapper;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Shared.BaseModel;
using MELREVIO.Shared.Thread;
using MELREVIO.Shared.Utils;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ALMERO.SvcModel.Print.RealPrint;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Windows;

namespace ALMERO.FrontManage.ViewModel
{
    /// <summary>
    /// 查询交班解款单界面的DataContext
    /// </summary>
    public class QueryShiftWindowViewVM : BaseViewModel
    {
        /// <summary>
        /// 查询按钮绑定的命令
        /// </summary>
        private RelayCommand _SearchComm;
        /// <summary>
        /// 再次打印按钮绑定的命令
        /// </summary>
        private RelayCommand _ShiftPrintAgainCommand;
        /// <summary>
        /// 指示异步加载是否正在进行，如果正在查询时，按钮为不可用
        /// </summary>
        private bool _IsBusy;

        /// <summary>
        /// 营业点（班组）集合
        /// </summary>
        private ObservableCollection<YUSubjectionBusiness> _businessSiteInfoList;
        /// <summary>
        /// 当前选择的营业点（班组）
        /// </summary>
        private YUSubjectionBusiness _selectBusinessSiteInfo;
        /// <summary>
        /// 当前编码用户的可营业点SiteCode集合
        /// </summary>
        private List<string> _siteCodeList;

        /// <summary>
        /// 当前分页界面的数据集合
        /// </summary>
        private DataPage<YUShift> _page;
        /// <summary>
        /// 当前分页界面的交班费用条目数据集合
        /// </summary>
        private DataPage<ShiftReceivablesInfoModel> _ShiftPage;


        /// <summary>
        /// 查询结果数据集合
        /// </summary>
        private ObservableCollection<YUShift> yUShiftList;
        /// <summary>
        /// 当前选择的查询数据结果集合项
        /// </summary>
        private YUShift _selectYUShiftItem;
        /// <summary>
        /// 查询开始时间
        /// </summary>
        private DateTime _BeginTime;
        /// <summary>
        /// 查询结束时间
        /// </summary>
        private DateTime _EndTime;
        /// <summary>
        /// 用户名字
        /// </summary>
        string _shiftName;

        public QueryShiftWindowViewVM()
        {
            // Both dates start as the current moment, and Refresh widens them to whole days, so
            // the first search covers today only.
            BeginTime = DateTime.Now;
            EndTime = DateTime.Now;
            // Init must run before Refresh, because GetWhereSiteCode reads SelectBusinessSiteInfo
            // and SiteCodeList, which Init fills.
            Init();
            Refresh(Constants.PageIndex);
        }
        /// <summary>
        /// 加载营业点（班组）的查询条件和加载查询列表
        /// </summary>
        private void Init()
        {
            // SiteCodeList is filled before the "全部" entry is inserted, so its null SiteCode never
            // enters the list. If no returned site matches the login site, First throws and the
            // constructor fails. If the login site code is null, First matches the inserted "全部"
            // entry at index 0.
            try
            {
                //获取班组列表条件
                BusinessSiteInfoList = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = User.GetUser().UserId, BusinessType = (short)ALMERO.SvcModel.User.EnumDbType.YUSubjectionBusinessType.Site, HotelCode = User.GetUser().HotelCode });
                //获得当前编码用户可营业点SiteCode集合
                BusinessSiteInfoList.ToList().ForEach(x => SiteCodeList.Add(x.SiteCode));
                //默认选择项为"全部"
                BusinessSiteInfoList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
                //默认选择当前营业点
                SelectBusinessSiteInfo = BusinessSiteInfoList.Where(x => x.SiteCode == User.GetSiteCode().SiteCode).First();
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace, so a failed site lookup reaches the
                // caller of the constructor.
                throw;
            }
        }

        /// <summary>
        /// 刷新方法
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        public void Refresh(int pageIndex)
        {
            //查询期间是否忙
            IsBusy = true;
            //异步操作开始
            new AsyncLoadData().LoadData(() =>
            {
                //查询条件设置
                var condition = new YUShift
                {
                    BeginDatetime = Convert.ToDateTime(BeginTime.ToString("yyyy-MM-dd 00:00:00")),
                    EndDatetime = Convert.ToDateTime(EndTime.ToString("yyyy-MM-dd 23:59:59")),
                    UserName = ShiftName

                };
                //查询条件设置营业点（班组） 并根据班组不同采取不同的查询策略
                condition.WhereSiteCode = GetWhereSiteCode();
                //得到查询对象集合  并赋值页界面数据集合
                Page = ServiceConnect.FrontConnect.SearchShiftForList(condition, new PageUtil(pageIndex) { Pagesize = Constants.PageSize });
                //绑定查询数据结果
                YUShiftList = Page.List;

            }, () =>
            {
                //查询完毕方法
                IsBusy = false;
            });
        }
        /// <summary>
        /// 通过当前选择的班组查询条件  得到查询条件对应的班组Sql
        /// </summary>
        /// <returns>一个查询班组的Sql语句</returns>
        private string GetWhereSiteCode()
        {
            // Builds the body of an SQL IN list: allowed sites A and B give 'A','B'. With "全部"
            // selected and an empty SiteCodeList, string.Join returns "", so the result is ''.
            string whereSiteCode = null;
            //如果为全部时 则选择对应编码员的可营业点
            if (SelectBusinessSiteInfo.SiteCode == null)
            {
                // Each code has its quotes doubled before joining, so a code O'K becomes 'O''K'
                // and stays inside its quotes.
                whereSiteCode = "'" + string.Join("','", SiteCodeList.Select(x => EscapeSqlValue(x))) + "'";
            }
            //不为全部时  则SiteCode为对应项
            else
            {
                // A single selected site gives one quoted value, such as 'A'.
                whereSiteCode = "'" + EscapeSqlValue(SelectBusinessSiteInfo.SiteCode) + "'";
            }
            return whereSiteCode;
        }

        /// <summary>
        /// 转义Sql字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null passes through unchanged; string.Join and concatenation treat it as empty,
            // which gives ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询按钮绑定的命令
        /// </summary>
        public ICommand SearchComm
        {
            get
            {
                // The command is created on first read and then cached, so every binding gets the
                // same instance.
                return _SearchComm ?? (_SearchComm = new RelayCommand(param =>
                   {
                       SelectMethod();
                   }));
            }
        }
        /// <summary>
        /// 查询方法  从首页开始查询
        /// </summary>
        private void SelectMethod()
        {
            // Searching always restarts at Constants.PageIndex, so a new filter does not keep the
            // page number of an earlier result.
            Refresh(Constants.PageIndex);
        }
        /// <summary>
        /// 再次打印按钮绑定的命令
        /// </summary>
        public ICommand ShiftPrintAgainCommand
        {
            get
            {
                return _ShiftPrintAgainCommand ?? (_ShiftPrintAgainCommand = new RelayCommand(param =>
                    {
                        ShiftPrintAgainMethod();
                    }));
            }
        }
        /// <summary>
        /// 执行再次打印方法
        /// </summary>
        public void ShiftPrintAgainMethod()
        {
            // Dispatcher.Invoke runs the whole block on the UI thread and blocks the caller until
            // it ends, including the receivables service query below.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // With no row selected, the reprint does nothing and shows no message.
                    if (SelectYUShiftItem == null)
                    {
                        return;
                    }
                    // Reset clears the static AutoMapper configuration so that Initialize can run
                    // again on each reprint. Afterwards, the static mapper holds only the YUShift
                    // to ShiftPrintModel map.
                    Mapper.Reset();
                    //交班解款单对象映射
                    Mapper.Initialize(cfg => cfg.CreateMap<YUShift, ShiftPrintModel>());
                    ShiftPrintModel ViewModel = Mapper.Map<ShiftPrintModel>(SelectYUShiftItem);
                    ViewModel.DocName = "ShiftDoc";
                    ViewModel.OrderNo = SelectYUShiftItem.ShiftNo;                             //单据编号
                    // Removes every run of characters that are not capital letters A to Z, keeping
                    // only the letters of the shift number: "SH0012" gives "SH".
                    ViewModel.PrintBillType = Regex.Replace(ViewModel.OrderNo, @"[^A-Z]+", "");//打印单据
                    // DataID holds only the one shift number being reprinted.
                    ViewModel.DataID = (new List<string> { SelectYUShiftItem.ShiftNo }).ToList();
                    //查询交班费用条目对象
                    var condition = new YUAccounts();
                    condition.ClassNo = SelectYUShiftItem.ShiftNo;//班次
                    condition.HotelCode = User.GetUser().HotelCode;
                    condition.SiteCode = User.GetSiteCode().SiteCode;
                    // The site filter comes from the window's current site choice and SiteCode
                    // from the login site, not from the selected shift's own record.
                    condition.WhereSiteCode = GetWhereSiteCode();
                    // A page size of int.MaxValue fetches every receivable item of the shift in a
                    // single page, so the printout is not cut at Constants.PageSize.
                    ShiftPage = ServiceConnect.FrontConnect.SelectShiftReceivablesByIsShiftForPage(condition, new PageUtil(Constants.PageIndex) { Pagesize = int.MaxValue });
                    ViewModel.ReceivablesInfoList = ShiftPage.List.ToList();
                    //检测打印机是否已经设置
                    if (string.IsNullOrWhiteSpace(PrintSetConfig.GetShiftPrint()))
                    {
                        // The printer setting is checked only after the receivables query, so that
                        // query still runs when no printer is configured.
                        NotificationShow.ShowWarningBox("没有找到打印机!请重新设置打印机！");
                        return;
                    }
                    try
                    {
                        // A failure while printing is shown as a warning and goes no further.
                        // Failures in mapping or querying reach the outer catch instead.
                        FrontRealPrint.FrontPrint(ViewModel, PrintTemplateController.PrintTemplateTypeValue.ShiftRenderer.ToString());
                    }
                    catch (Exception ex)
                    {
                        NotificationShow.ShowWarningBox(ex.Message);
                        return;
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Rethrows so that the exception leaves Dispatcher.Invoke and reaches whoever
                    // called ShiftPrintAgainMethod.
                    throw;
                }

            }));
        }

        /// <summary>
        /// 指示异步加载是否正在进行，如果正在查询时，按钮为不可用
        /// </summary>
        public bool IsBusy
        {
            get { return _IsBusy; }
            set
            {
                // PropertyChanged is raised only on a real change, so setting the same value twice
                // does not notify the bound buttons again.
                if (_IsBusy != value)
                {
                    _IsBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }
        /// <summary>
        /// 营业点（班组）集合
        /// </summary>
        public ObservableCollection<YUSubjectionBusiness> BusinessSiteInfoList
        {
            // The getter creates an empty collection when none is set, so it never returns null,
            // even after null is assigned.
            get { return _businessSiteInfoList = _businessSiteInfoList ?? new ObservableCollection<YUSubjectionBusiness>(); }
            set
            {
                _businessSiteInfoList = value;
                RaisePropertyChanged("BusinessSiteInfoList");
            }
        }
        /// <summary>
        /// 当前选择的营业点（班组）
        /// </summary>
        public YUSubjectionBusiness SelectBusinessSiteInfo
        {
            // Never returns null. The default empty object has a null SiteCode, so
            // GetWhereSiteCode treats "no selection" the same as "全部".
            get { return _selectBusinessSiteInfo = _selectBusinessSiteInfo ?? new YUSubjectionBusiness(); }
            set
            {
                _selectBusinessSiteInfo = value;
                RaisePropertyChanged("SelectBusinessSiteInfo");
            }
        }
        /// <summary>
        /// 当前编码用户的可营业点SiteCode集合
        /// </summary>
        public List<string> SiteCodeList
        {
            // The first read assigns through the setter, so creating the empty list also raises
            // PropertyChanged for SiteCodeList.
            get { return _siteCodeList ?? (SiteCodeList = new List<string>()); }
            set
            {
                _siteCodeList = value;
                RaisePropertyChanged("SiteCodeList");
            }
        }
        /// <summary>
        /// 当前分页界面的数据集合
        /// </summary>
        public DataPage<YUShift> Page
        {
            // Gives an empty page before the first query finishes, so bindings to Page never see
            // null.
            get { return _page = _page ?? new DataPage<YUShift>(); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        /// <summary>
        /// 当前分页界面的交班费用条目数据集合
        /// </summary>
        public DataPage<ShiftReceivablesInfoModel> ShiftPage
        {
            // Replaced on every reprint with the receivables of the shift being printed.
            get { return _ShiftPage = _ShiftPage ?? new DataPage<ShiftReceivablesInfoModel>(); }
            set
            {
                _ShiftPage = value;
                RaisePropertyChanged("ShiftPage");
            }
        }

        /// <summary>
        /// 查询结果数据集合
        /// </summary>
        public ObservableCollection<YUShift> YUShiftList
        {
            get
            {
                // Lazily created, so the grid has an empty collection until Refresh assigns
                // Page.List.
                if (yUShiftList == null)
                {
                    yUShiftList = new ObservableCollection<YUShift>();
                }
                return yUShiftList;
            }
            set
            {
                yUShiftList = value;
                RaisePropertyChanged("YUShiftList");
            }
        }
        /// <summary>
        /// 当前选择的查询数据结果集合项
        /// </summary>
        public YUShift SelectYUShiftItem
        {
            // Can be null when no row is selected; ShiftPrintAgainMethod checks for this before
            // use.
            get { return _selectYUShiftItem; }
            set
            {
                _selectYUShiftItem = value;
                RaisePropertyChanged("SelectYUShiftItem");
            }
        }
        /// <summary>
        /// 查询开始时间
        /// </summary>
        public DateTime BeginTime
        {
            get { return _BeginTime; }
            set
            {
                // Only the date part matters, because Refresh formats it to 00:00:00 of that day:
                // 14:30 becomes midnight.
                _BeginTime = value;
                RaisePropertyChanged("BeginTime");
            }
        }
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public DateTime EndTime
        {
            get { return _EndTime; }
            set
            {
                // Refresh extends this to 23:59:59 of the same day, so records from the whole end
                // day are included.
                _EndTime = value;
                RaisePropertyChanged("EndTime");
            }
        }
        /// <summary>
        /// 用户名字
        /// </summary>   
        public string ShiftName
        {
            // Sent as the UserName search condition and stays null until the user enters a value.
            get { return _shiftName; }
            set
            {
                _shiftName = value;
                RaisePropertyChanged("ShiftName");
            }
        }
    }
}
