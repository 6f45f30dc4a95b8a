/*
 * Lists order relations whose InvoicState is Constants.JZZT0, together with their account totals.
 * The constructor and the search command both run QueryUOrderRela from the first page. It builds a
 * TUOrderRela filter from the Name, RoomNo and GoWhy text fields and fetches one page of
 * OrderRelaModel rows through ServiceConnect.UserConnect. It then asks the same service for
 * aggregated sums, which GetOrderAccountAggregated copies into the Sum* properties. The filter
 * stays in a field, so a later export requests the last search's rows again without paging values
 * and writes them to Excel with the headers from CreateDic.
 */
using System;
using System.Collections;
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
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Model.Common;
using Model.HotelModels;
using MELREVIO.Server.Models.User;
using Model;

namespace Reception.ViewModel
{
    /// <summary>
    /// Bound view model; Page, OrdersList and every Sum* property raise PropertyChanged on each
    /// set, so the grid and totals redraw after a query replaces them.
    /// </summary>
    public class GoNodesGuestFolioVm:BaseViewModel
    {
        private IUnityContainer _unity;
        private IRegionManager _region;
        /// <summary>
        /// Filter from the most recent QueryUOrderRela. It is assigned only inside the load
        /// delegate, and ExportData reads it again, so an export uses the criteria of the last
        /// search rather than what is typed now.
        /// </summary>
        TUOrderRela uOrderRela;
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="unity">Prism unity实例</param>
        /// <param name="region">Prism 区域管理实例</param>
        public GoNodesGuestFolioVm(IUnityContainer unity, IRegionManager region)
        {
            DisPlayName = "走账客人账务";
            this._unity = unity;
            this._region = region;
            // Loads the first page straight away, so the screen opens with data before any search.
            Refresh();
        }

        #endregion

        #region 功能函数
        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Always restarts at Constants.PageIndex with Constants.Pagesize, so any page the user
            // had moved to is dropped.
            QueryUOrderRela(Constants.PageIndex, Constants.Pagesize);
        }
        /// <summary>
        /// 查询入住单账务
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        public void QueryUOrderRela(int pageindex, int pagesize)
        {
            try
            {
                // Set before the load starts and reset only in the second delegate, so the busy
                // state spans both the page query and the aggregate call.
                IsBusy = true;
                new AsyncLoadData().LoadData(
                    () =>
                        {
                            // Dispatcher.Invoke runs the Clear on the UI thread and waits for it,
                            // so the old rows leave the bound view before the empty collection
                            // replaces it.
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => OrdersList.Clear()));
                            OrdersList = new ObservableCollection<OrderRelaModel>();
                            
                            // A new filter is built for every query, so criteria from an earlier
                            // search never carry over; InvoicState is fixed here and the screen
                            // cannot change it.
                            uOrderRela = new TUOrderRela()
                                            {
                                                InvoicState = Constants.JZZT0,
                                            };
                            // Blank or whitespace fields are left unset rather than sent as empty
                            // strings; for example, a Name of "  " adds no name criterion.
                            if (!string.IsNullOrWhiteSpace(this.Name))
                            {
                                uOrderRela.Name = Name;
                            }
                            if (!string.IsNullOrWhiteSpace(this.RoomNo))
                            {
                                uOrderRela.Roomn = RoomNo;
                            }
                            if (!string.IsNullOrWhiteSpace(this.GoWhy))
                            {
                                uOrderRela.GoWhy = GoWhy;
                            }

                            // Fetches one page using the caller's pageindex and pagesize; the
                            // returned DataPage carries both the rows and the paging data that
                            // Page exposes.
                            var list = ServiceConnect.UserConnect.QueryUOrderRelaAccPage(uOrderRela,
                                                               new PageUtil(1)
                                                                   {
                                                                   PageIndex = pageindex, Pagesize = pagesize
,
                                                                   }, null);
                            Page = list;

                            // OrdersList points at the same collection as Page.List, so the grid
                            // and the page object share their rows.
                            OrdersList = Page.List;

                            // The aggregate call is given the filter but no paging values, unlike
                            // the page query just above.
                            GetOrderAccountAggregated(uOrderRela);
                        },
                    () =>
                        {
                            // This second delegate is the only place IsBusy returns to false.
                            IsBusy = false;
                        });
            }
            catch (Exception)
            {
                // Shows the generic Constants.EXCEPTION text, and the exception object itself is
                // discarded.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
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
                    // Created once, on the first read; its can-execute predicate is IsSearch,
                    // which is constantly true, so the search button is always enabled.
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
            // Same call as Refresh, so every search starts again from the default first page.
            QueryUOrderRela(Constants.PageIndex, Constants.Pagesize);
        }
       
        #endregion

        #region 属性
        private DataPage<OrderRelaModel> _page;
        public DataPage<OrderRelaModel> Page
        {
            // Never returns null, because an empty DataPage is created on first read; bindings can
            // therefore read Page before any query has run.
            get { return _page ?? (_page = new DataPage<OrderRelaModel>()); }
            set
            {
                _page = value;
                RaisePropertyChanged("Page");
            }
        }
        private ObservableCollection<OrderRelaModel> _ordersList;

        /// <summary>
        /// Lazily created like Page. The setter swaps in a whole new collection, so the view
        /// follows it through the PropertyChanged notification rather than through changes to the
        /// old instance.
        /// </summary>
        public ObservableCollection<OrderRelaModel> OrdersList
        {
            get
            {
                if (_ordersList == null)
                {
                    _ordersList = new ObservableCollection<OrderRelaModel>();
                }
                        
                return _ordersList;
            }
            set
            {
                _ordersList = value;
                RaisePropertyChanged("OrdersList");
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
        /// Starts at 0, while the other totals start null, so before the first aggregate result
        /// only this total shows a number.
        /// </summary>
        private decimal? _sumDeposit = 0;
        public decimal? SumDeposit
        {
            get { return _sumDeposit; }
            set
            {
                _sumDeposit = value;
                RaisePropertyChanged("SumDeposit");
            }
        }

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
        private decimal? _sumZsk;

        public decimal? SumZsk
        {
            get { return _sumZsk; }
            set
            {
                _sumZsk = value;
                RaisePropertyChanged("SumZsk");
            }
        }
        private decimal? _sumZxf;

        public decimal? SumZxf
        {
            get { return _sumZxf; }
            set
            {
                _sumZxf = value;
                RaisePropertyChanged("SumZxf");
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

        private decimal? _sumQtys;
        public decimal? SumQtys
        {
            get { return _sumQtys; }
            set
            {
                _sumQtys = value;
                RaisePropertyChanged("SumQtys");
            }
        }
        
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

        
        private string name;
        /// <summary>
        /// Search criteria bound to the input fields; setting them does not re-query, and only
        /// Refresh or the search command reads them.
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

        private string goWhy;
        public string GoWhy
        {
            get { return goWhy; }
            set
            {
                goWhy = value;
                RaisePropertyChanged("GoWhy");
            }
        }
        #endregion

        #region 统计查询
        /// <summary>
        /// Copies the service's aggregate result into the Sum* properties. Entries are enumerated
        /// as DictionaryEntry and each key is matched ordinally, case-sensitive, against fixed
        /// names. Unknown keys are ignored, and a total whose key is absent keeps its previous
        /// value.
        /// </summary>
        public void GetOrderAccountAggregated(TUOrderRela uorderRela)
        {
            foreach (DictionaryEntry item in ServiceConnect.UserConnect.GetOrderAccountAggregated(uorderRela))
            {
                if ("SumDeposit".Equals(item.Key))
                {
                    // A null value becomes the boxed int 0, which Convert.ToDecimal turns into 0m;
                    // for example, SumDeposit with value null sets SumDeposit to 0. A value that
                    // cannot be converted makes Convert.ToDecimal throw.
                    SumDeposit = Convert.ToDecimal(item.Value ?? 0);
                }
                else if ("SumHydb".Equals(item.Key))
                {
                    SumHydb = Convert.ToDecimal(item.Value ?? 0);
                }
                else if ("SumYsq".Equals(item.Key))
                {
                    SumYsq = Convert.ToDecimal(item.Value ?? 0);
                }
                else if ("SumQtys".Equals(item.Key))
                {
                    SumQtys = Convert.ToDecimal(item.Value ?? 0);
                }
                else if ("SumZsk".Equals(item.Key))
                {
                    SumZsk = Convert.ToDecimal(item.Value ?? 0);
                }
                else if ("SumZxf".Equals(item.Key))
                {
                    SumZxf = Convert.ToDecimal(item.Value ?? 0);
                }
                else if ("SumYe".Equals(item.Key))
                {
                    SumYe = Convert.ToDecimal(item.Value ?? 0);
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            // Each read of the property builds a new DelegateCommand; CanExecExport always returns
            // true.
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
            var export = new MELREVIO.Shared.Utils.ExportToExcelByNPOI<OrderRelaModel, List<OrderRelaModel>>();
            // The export rows are fetched and the file written only when SetSavePath returns true;
            // otherwise no export query runs.
            if (export.SetSavePath("走结客人账务"))
            {
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                //导出按钮触发的函数
                export.GenerateExcel(DataTransformFunc);
            }
        }
        /// <summary>
        /// Passed to GenerateExcel as the per-cell transform; it receives the column name and value
        /// and returns the value unchanged.
        /// </summary>
        private object DataTransformFunc(string name, object value)
        {
            object obj = null;

            obj = value;


            return obj;
        }

        private Dictionary<string, string> CreateDic()
        {
            // Keys name OrderRelaModel members, many reaching into its UOrder member through a
            // dotted path, and values are the Chinese column headers.
            return new Dictionary<string, string>
            {
                    {"OrderNo","订单号"},
                    {"UOrder.RoomNo","房号"},
                    {"UOrder.Name","姓名"},
                    {"UOrder.CheckInTime","抵店"},
                    {"OutTime","离店"},
                    {"UOrder.StandardName","入住标准"},
                    {"UOrder.Price","房价"},
                    {"UOrder.ExistDeposit","押金"},
                    {"UOrder.Hydb","会员担保"},
                    {"UOrder.Ysq","预授权"},
                    {"UOrder.Totalys","其他应收合计"},
                    {"UOrder.Zsk","总收款"},
                    {"UOrder.Zxf","总消费"},
                    {"UOrder.Ye","余额"},
                    {"UOrder.GuestSource","客户"},
                    {"GoWhy","走结原因"},
                    {"Outoperator","操作员"},
            };
        }

        private List<OrderRelaModel> CreateExportDataSoure()
        {
            // Repeats the folio query with the stored filter and null paging, unlike the paged
            // call in QueryUOrderRela, and copies the rows into a List for the exporter.
            var listResource = ServiceConnect.UserConnect.QueryUOrderRelaAccPage(
                uOrderRela, null, null).List;
            return listResource.ToList();
        }


        #endregion
    }
}
