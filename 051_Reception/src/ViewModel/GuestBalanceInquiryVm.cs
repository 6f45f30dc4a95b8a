/*
 * Shows guests' balances as a paged grid of GuestBalanceModel rows, plus totals over all matching
 * rows. QueryAccoutsOrder builds a TUOrder filter from Name, RoomNo, TheCustomer and the IsChecked
 * flag, then loads one page through QueryGuestBalanceAcc. When asked to, it calls QuerySummary
 * from its completion delegate. QuerySummary adds the totals up locally when the page already
 * holds every match, and otherwise asks the service for a summary row. The constructor, the search
 * command and each change of IsChecked rerun the query from the first page, and the export reuses
 * the last filter without paging values.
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
using MELREVIO.Server.Models.Utils;
using MELREVIO.Server.Models.User;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.HotelModels;

namespace Reception.ViewModel
{
    /// <summary>
    /// Bound view model; the list, page and every Sum* setter raise PropertyChanged, so the grid
    /// and totals bar redraw whenever they are replaced.
    /// </summary>
    public class GuestBalanceInquiryVm : BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// Latest filter. Both QueryAccoutsOrder and the service branch of QuerySummary overwrite
        /// it, and CreateExportDataSoure reads whichever one was stored last.
        /// </summary>
        TUOrder tuOrder;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="unity">Prism unity实例</param>
        /// <param name="region">Prism 区域管理实例</param>
        public GuestBalanceInquiryVm(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "在住客人余额";

            this._unity = unity;

            this._region = region;

            // Loads the first page, with totals, as soon as the view model is created.
            Refresh();
        }

        #endregion

        #region 功能函数
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Refresh always asks for the summary too, so toggling IsChecked also recomputes the
            // totals.
            QueryAccoutsOrder(Constants.PageIndex, Constants.Pagesize, true);
        }
        /// <summary>
        /// 查询在住客人余额
        /// </summary>
        public void QueryAccoutsOrder(int pageindex, int pagesize, bool querySummary)
        {
            try
            {
                // Reset in the completion delegate before QuerySummary is called, so the busy
                // state does not cover a service-side summary query.
                IsBusy = true;
                new AsyncLoadData().LoadData(
                    () =>
                    {
                        // A new filter is built per query, so criteria from an earlier search
                        // cannot leak into this one.
                        tuOrder = new TUOrder();
                        // When checked, the filter gets Channel "1"; when unchecked, Channel is
                        // left unset.
                        if (IsChecked == true)
                        {
                            tuOrder.Channel = "1";
                        }
                         // Replaces the bound list before the query, so the grid shows empty while
                         // the request runs; it is not cleared on this worker thread.
                         AccountsOrdersList = new ObservableCollection<GuestBalanceModel>();
                         if (!string.IsNullOrWhiteSpace(this.Name))
                         {
                             tuOrder.Name = Name;
                         }
                         if (!string.IsNullOrWhiteSpace(this.RoomNo))
                         {
                             tuOrder.RoomNo = RoomNo;
                         }
                         // Copied even when null or blank, unlike Name and RoomNo, which are
                         // skipped when they are whitespace.
                         tuOrder.TheCustomer = TheCustomer;
                         // Fetches one page with the flags true, false; the summary query in
                         // QuerySummary instead uses false, true and passes no paging.
                         var list = ServiceConnect.UserConnect.QueryGuestBalanceAcc(tuOrder,
                                                            new PageUtil(1)
                                                            {
                                                                PageIndex=pageindex, Pagesize=pagesize
                                                            }, true, false);
                         Page = list;

                         // The grid shares the collection held by Page.List, which QuerySummary
                         // later sums when every match is on this page.
                         AccountsOrdersList = Page.List;
                        
                    },
                    () =>
                    {
                        IsBusy = false;

                        // Every caller shown passes true, so the totals are recomputed after each
                        // load.
                        if (querySummary)
                        {
                            QuerySummary();
                        }
                    });
            }
            catch (Exception)
            {
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }

        /// <summary>
        /// Chooses where the totals come from. If TotalCount equals the number of rows on this
        /// page, every match is loaded and the sums are taken locally: 8 matches with a page size
        /// of 20 gives 8 rows, so local sums. With 45 matches and 20 rows on the page, the counts
        /// differ and a second query fetches a summary row.
        /// </summary>
        private void QuerySummary()
        {
            if (Page.PageUtil.TotalCount==Page.List.Count)
            {
                // Null amounts count as 0, and the casts send every total through the decimal? Sum
                // overload. With no matches, TotalCount 0 equals an empty list, so each total
                // becomes 0.
                SumPrice = Page.List.Sum(cc => (decimal?) (cc.Price ?? 0));
                SumHydb = Page.List.Sum(cc => cc.Hydb ?? 0);
                SumYj = Page.List.Sum(cc => cc.ExistDeposit ?? 0);

                SumYsq = Page.List.Sum(cc => cc.Ysq ?? 0);
                SumQtys = Page.List.Sum(cc => (decimal?)(cc.Totalys ?? 0));
                SumXf = Page.List.Sum(cc => cc.Zxf ?? 0);

                SumXj = Page.List.Sum(cc => cc.Xj ?? 0);
                SumYhk = Page.List.Sum(cc => cc.Yhk ?? 0);
                SumQtsk = Page.List.Sum(cc => (decimal?) (cc.Qtsk ?? 0));
                
                SumSk = Page.List.Sum(cc => cc.Zsk ?? 0);
                SumYe = Page.List.Sum(cc => cc.Ye ?? 0);
            }
            else
            {
                new AsyncLoadData().LoadData(
                    () =>
                    {
                        // Rebuilds the filter from the current field values instead of reusing the
                        // page query's filter, and stores it in tuOrder again.
                        tuOrder = new TUOrder();
                        if (IsChecked == true)
                        {
                            tuOrder.Channel = "1";
                        }
                        if (!string.IsNullOrWhiteSpace(this.Name))
                        {
                            tuOrder.Name = Name;
                        }
                        if (!string.IsNullOrWhiteSpace(this.RoomNo))
                        {
                            tuOrder.RoomNo = RoomNo;
                        }
                        tuOrder.TheCustomer = TheCustomer;
                        // No paging values and the flags false, true; the first row of the result
                        // carries the totals in its Sum* members.
                        var list = ServiceConnect.UserConnect.QueryGuestBalanceAcc(tuOrder, null, false, true);
                        // If the summary list comes back empty, every total keeps the value from
                        // the previous query.
                        if (list.List.Count>0)
                        {
                            var bean = list.List[0];

                            SumPrice = bean.SumPrice;
                            SumHydb = bean.SumHydb;
                            SumYj = bean.SumYj;

                            SumYsq = bean.SumYsq;
                            SumQtys = bean.SumQtys;
                            SumXf = bean.SumXf;

                            SumXj = bean.SumXj;
                            SumYhk = bean.SumYhk;
                            SumQtsk = bean.SumQtsk;

                            SumSk = bean.SumSk;
                            SumYe = bean.SumYe;    
                        }
                        
                    },
                    () =>
                    {
                    });
            }
        }
        #endregion

        #region 查询按钮
        private ICommand _searchCommand;

        /// <summary>
        /// 查询按钮
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // Built once, on the first read; IsSearch is constantly true, so the command
                    // can always execute.
                    _searchCommand = new RelayCommand(param => ExcuteSearchCommand(), param => IsSearch == true);
                }
                return _searchCommand;
            }
        }

        public bool IsSearch
        {
            get
            {
                return true;
            }
        }

        public void ExcuteSearchCommand()
        {
            // Like Refresh, this restarts at the first page and requests the totals.
            QueryAccoutsOrder(Constants.PageIndex, Constants.Pagesize, true);
        }
       
        #endregion

        #region 属性
        private DataPage<GuestBalanceModel> _page;
        public DataPage<GuestBalanceModel> Page
        {
            // Never returns null; an empty DataPage is created on first read, and QuerySummary
            // reads Page.List and Page.PageUtil from it.
            get { return _page ?? (_page = new DataPage<GuestBalanceModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private ObservableCollection<GuestBalanceModel> _accountsOrdersList;

        public ObservableCollection<GuestBalanceModel> AccountsOrdersList
        {
            get { return _accountsOrdersList ?? (_accountsOrdersList = new ObservableCollection<GuestBalanceModel>()); }
                
            set
            {
                _accountsOrdersList = value;
                RaisePropertyChanged("AccountsOrdersList");
            }
        }

        private ObservableCollection<Accounts> _thAccounts;
        /// <summary>
        /// 明细账
        /// </summary>
        public ObservableCollection<Accounts> ThAccountsList
        {
            get { return _thAccounts ?? (_thAccounts = new ObservableCollection<Accounts>()); }
            set
            {
                _thAccounts = value;
                RaisePropertyChanged("ThAccountsList");
            }
        }
        /// <summary>
        /// 加载已离店客人
        /// </summary>
        private bool _isChecked;
        /// <summary>
        /// The setter calls Refresh without checking whether the value changed, so every
        /// assignment, including one from code, reruns the first-page query and its totals.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged("IsChecked");
                Refresh();
            }
        }
        /// <summary>
        /// 房价
        /// </summary>
        private decimal? _sumPrice = 0;
        /// <summary>
        /// _sumPrice and _sumYj start at 0, while the other totals start null until the first
        /// summary arrives.
        /// </summary>
        public decimal? SumPrice
        {
            get { return _sumPrice; }
            set
            {
                _sumPrice = value;
                RaisePropertyChanged("SumPrice");
            }
        }
       
        private decimal? _sumYj = 0;
        /// <summary>
        /// 押金
        /// </summary>
        public decimal? SumYj
        {
            get { return _sumYj; }
            set
            {
                _sumYj = value;
                RaisePropertyChanged("SumYj");
            }
        }
        /// <summary>
        /// 预授权
        /// </summary>
        private decimal? _sumYsq;
        public decimal? SumYsq
        {
            get { return _sumYsq; }
            set
            {
                _sumYsq = value;
                RaisePropertyChanged("SumYsq");
            }
        }
        private decimal? _sumSk;

        public decimal? SumSk
        {
            get { return _sumSk; }
            set
            {
                _sumSk = value;
                RaisePropertyChanged("SumSk");
            }
        }
        private decimal? _sumXf;

        public decimal? SumXf
        {
            get { return _sumXf; }
            set
            {
                _sumXf = value;
                RaisePropertyChanged("SumXf");
            }
        }
        private decimal? _sumYe;
        public decimal? SumYe
        {
            get { return _sumYe; }
            set
            {
                _sumYe = value;
                RaisePropertyChanged("SumYe");
            }
        }
        /// <summary>
        /// 会员担保
        /// </summary>
        private decimal? _sumHydb;
        public decimal? SumHydb
        {
            get { return _sumHydb; }
            set
            {
                _sumHydb = value;
                RaisePropertyChanged("SumHydb");
            }
        }

        private decimal? _sumQtys;
        /// <summary>
        /// 其他应收
        /// </summary>
        public decimal? SumQtys
        {
            get { return _sumQtys; }
            set
            {
                _sumQtys = value;
                RaisePropertyChanged("SumQtys");
            }
        }
        private decimal? _sumXj;

        /// <summary>
        /// 现金小计
        /// </summary>
        public decimal? SumXj
        {
            get { return _sumXj; }
            set
            {
                _sumXj = value;
                RaisePropertyChanged("SumXj");
            }
        }
        private decimal? _sumYhk;

        /// <summary>
        /// 银行卡小计
        /// </summary>
        public decimal? SumYhk
        {
            get { return _sumYhk; }
            set
            {
                _sumYhk = value;
                RaisePropertyChanged("SumYhk");
            }
        }
        private decimal? _sumQtsk;

        /// <summary>
        /// 其他小计
        /// </summary>
        public decimal? SumQtsk
        {
            get { return _sumQtsk; }
            set
            {
                _sumQtsk = value;
                RaisePropertyChanged("SumQtsk");
            }
        }
        private string name;
        /// <summary>
        /// Plain search criteria; unlike IsChecked, setting Name, RoomNo or TheCustomer triggers no
        /// query.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string roomNo;
        public string RoomNo
        {
            get { return roomNo; }
            set
            {
                roomNo = value;
                RaisePropertyChanged("RoomNo");
            }
        }

        private string _TheCustomer;
        public string TheCustomer
        {
            get { return _TheCustomer; }
            set
            {
                _TheCustomer = value;
                RaisePropertyChanged("TheCustomer");
            }
        }
        #endregion

        #region
        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            // Each read of the property creates a new DelegateCommand; CanExecExport always
            // returns true.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        private bool CanExecExport(Object o)
        {
            return true;
        }

        private void ExecExport(object o)
        {
            ExportData();
        }


        private void ExportData()
        {
            var export = new MELREVIO.Shared.Utils.ExportToExcelByNPOI<GuestBalanceModel, List<GuestBalanceModel>>();
            // The rows are fetched and the file written only when SetSavePath returns true;
            // otherwise the export query never runs.
            if (export.SetSavePath("在住客人余额"))
            {
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                //导出按钮触发的函数
                export.GenerateExcel(DataTransformFunc);
            }
        }
        /// <summary>
        /// Per-cell transform given to GenerateExcel; it returns each value unchanged, whatever the
        /// column name.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object obj = null;

            obj = value;


            return obj;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys name GuestBalanceModel members directly, with no dotted paths, unlike the folio
            // export's mapping; values are the Chinese column headers.
            return new Dictionary<string, string>()
                       {
                                {"OrderNo","订单号"},
                                {"RoomNo","房号"},
                                {"Name","姓名"},
                                {"Type","类型"},
                                {"CheckInTime","抵店"},
                                {"DueCheckOutTime","离店"},
                                {"StandardName","入住标准"},
                                {"Price","房价"},
                                {"ExistDeposit","押金"},
                                {"Hydb","会员担保"},
                                {"Ysq","预授权"},
                                {"Totalys","其他应收合计"},
                                {"Xj","现金小计"},
                                {"Yhk","银行卡小计"},
                                {"Qtsk","其他小计"},
                                {"Zsk","总收款"},
                                {"Zxf","总消费"},
                                {"Ye","余额"},
                                {"GuestSource","客户"},
                                {"Remark","备注"},
                       };
        }

        private List<GuestBalanceModel> CreateExportDataSoure()
        {
            // Reruns QueryGuestBalanceAcc with the stored filter, null paging and the same true,
            // false flags as the paged query, so the file follows the last search rather than the
            // fields as currently typed.
            var listResource = ServiceConnect.UserConnect.QueryGuestBalanceAcc(
                tuOrder, null, true, false).List;
            return listResource.ToList();
        }
        #endregion
    }
}
