/*
 * Lists order records page by page, filtered by creation date range, a settlement-state choice and
 * a fixed InState value. It can also show one order's account entries and export the records to
 * Excel. The constructor runs init to fill the state choices and then runs the first query.
 * QueryUOrderRela builds a TUOrderRela filter from BeginDateTime, EndDateTime and SelectState,
 * keeps it in tuOrderreal, and fills Page and OrdersList inside AsyncLoadData while IsBusy is
 * raised. The export later reruns that stored filter without paging. QueryInfo loads the account
 * entries of a chosen order into that order's own list.
 */
using MELREVIO.Server.Models.Utils;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MELREVIO.Server.Models.Hotel;
using Model;
using Model.Common;
using Model.HotelModels;
using Common;
using Common.Event;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using MELREVIO.Client.Services;
using Common.Command;
using MELREVIO.Server.Models.User;
using Common.ViewModelBase;

namespace Reception.ViewModel
{
    public class TemporaryAccVm : BaseViewModel
    {
        private Microsoft.Practices.Unity.IUnityContainer _unity;
        private Microsoft.Practices.Prism.Regions.IRegionManager _region;

        /// <summary>
        /// Filter of the most recent query, assigned inside the load delegate and reused by
        /// CreateExportDataSoure. An export therefore follows the last executed query, not criteria
        /// edited since then. It stays null until a query has assigned it.
        /// </summary>
        TUOrderRela tuOrderreal;

        public TemporaryAccVm(Microsoft.Practices.Unity.IUnityContainer unity, Microsoft.Practices.Prism.Regions.IRegionManager region)
        {
            // init must run before Refresh because the query reads SelectState.State, and
            // SelectState is null until init sets it.
            DisPlayName = "非在住客账务";
            _unity = unity;
            _region = region;
            init();
            Refresh();
        }
        /// <summary>
        /// data init
        /// </summary>
        void init()
        {
            // The first entry, with an empty State, is the default choice. Its State is passed to
            // the query as the InvoicState filter, as are "3", "0" or "1" for the other entries.
            StateList = new ObservableCollection<SelectionState>();
            StateList.Add(new SelectionState { State = "", Name = "全部" });
            StateList.Add(new SelectionState { State = "3", Name = "已结" });
            StateList.Add(new SelectionState { State = "0", Name = "走结" });
            StateList.Add(new SelectionState { State = "1", Name = "未结" });
            SelectState = StateList[0];
        }

        //刷新
        public void Refresh()
        {
            // Always loads the page index and size defined in Constants; the page currently shown
            // is not reused.
            QueryUOrderRela(Constants.PageIndex, Constants.Pagesize);
        }



        //查询
        public void QueryUOrderRela(int pageindex, int pagesize)
        {
            try
            {
                // IsBusy is raised before loading and lowered only by the completion delegate
                // given to LoadData.
                IsBusy = true;

                new AsyncLoadData().LoadData(
                () =>
                     {
                         // A new instance is assigned; the bound list is not cleared on this
                         // worker thread.
                         OrdersList = new ObservableCollection<OrderRelaModel>();
                         // The filter is built from the dates and state as they are when the work
                         // delegate runs, and is kept in the field for the export.
                         tuOrderreal = new TUOrderRela
                         {
                             InState = Constants.RZZT5,
                             CreateBeginTime = BeginDateTime,
                             CreateEndTime = EndDateTime,
                             InvoicState = SelectState.State
                         };

                         // The page request asks for pageindex and pagesize. OrdersList then takes
                         // the returned page's List, replacing the empty collection set just
                         // above.
                         Page = ServiceConnect.UserConnect.QueryUOrderRelaAccPage(tuOrderreal, new PageUtil { PageIndex = pageindex, Pagesize = pagesize }, null);
                         OrdersList = Page.List;
                     }
                ,
                () =>
                {
                    IsBusy = false;
                }
                );


            }
            catch (Exception ee)
            {
                // Errors caught here show only the generic Constants.EXCEPTION text, not the
                // exception's details.
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs { Message = Constants.EXCEPTION });
            }
        }


        //查询详情
        public void QueryInfo(int index, OrderRelaModel itemOrderRela)
        {
            // The passed order becomes SelectOrders, and its existing ThAccountsList is emptied
            // before the service result replaces it, so the caller's model is changed in place.
            SelectOrders = itemOrderRela;
            SelectOrders.ThAccountsList.Clear();
            // Entries are looked up by the order's RelaCode alone.
            SelectOrders.ThAccountsList = ServiceConnect.HotelConnect.QueryHAccounts(new THAccounts
            {
                RelaCode = SelectOrders.RelaCode
            });

        }

        #region 清除查询条件
        private ICommand _cleanCommand;

        /// <summary>
        /// 清除查询条件
        /// </summary>
        public ICommand CleanCommand
        {
            get
            {
                // The command is created once and cached, and its parameter is ignored.
                return _cleanCommand ?? (_cleanCommand = new RelayCommand((param) =>
                {
                    CleanCom();
                }));
            }
        }

        private void CleanCom()
        {
            // Resets the criteria only. No query runs, so the list keeps its current results until
            // the next refresh.
            BeginDateTime = null;
            EndDateTime = null;
            SelectState = StateList[0];
        }
        #endregion


        #region  账单状态
        private ObservableCollection<SelectionState> _StateList = null;

        /// <summary>
        /// 账单状态
        /// </summary>
        public ObservableCollection<SelectionState> StateList 
        {
            get { return _StateList; }
            set
            {
                _StateList = value;
                RaisePropertyChanged("StateList");
            }
        }


        private SelectionState _SelectState;
        public SelectionState SelectState
        {
            get
            {
                return _SelectState;
            }
            set
            {
                _SelectState = value;
                RaisePropertyChanged("SelectState");
            }
        }
        /// <summary>
        /// One choice in the settlement-state filter: State is the value sent as InvoicState, and
        /// Name is the label shown.
        /// </summary>
        public class SelectionState
        {
            public string State { get; set; }
            public string Name { get; set; }
        }


        #endregion

        #region 总条数
        /// <summary>
        /// Created lazily so bindings never read null, and replaced whole by each query result.
        /// </summary>
        private DataPage<OrderRelaModel> _page = null;
        public DataPage<OrderRelaModel> Page
        {
            get
            {
                if (_page == null)
                {
                    _page = new DataPage<OrderRelaModel>();
                }
                return _page;
            }
            set { _page = value; RaisePropertyChanged("Page"); }
        }

        #endregion

        #region  接口返回值
        private ObservableCollection<OrderRelaModel> _ordersList = null;
        /// <summary>
        /// 订单集合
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
            set { _ordersList = value; RaisePropertyChanged("OrdersList"); }
        }
        #endregion

        private OrderRelaModel _selectOrders = null;

        public OrderRelaModel SelectOrders
        {
            get
            {
                // Before any selection, the getter creates and keeps an empty OrderRelaModel
                // instead of returning null.
                return _selectOrders ?? (_selectOrders = new OrderRelaModel());
            }
            set { _selectOrders = value; RaisePropertyChanged("SelectOrders"); }
        }

        private ObservableCollection<Accounts> _thAccounts;

        public ObservableCollection<Accounts> ThAccountsList
        {
            get { return _thAccounts ?? (_thAccounts = new ObservableCollection<Accounts>()); }
            set { _thAccounts = value; RaisePropertyChanged("ThAccountsList"); }
        }

        private string _isremark = "更多>>";

        public string IsRemark
        {
            get { return _isremark; }
            set
            {
                _isremark = value;
                RaisePropertyChanged("IsRemark");
            }
        }


        private bool _isInquiry;

        public bool IsInquiry
        {
            get { return _isInquiry; }
            set
            {
                _isInquiry = value;
                RaisePropertyChanged("IsInquiry");
            }
        }


        private DateTime? _beginDateTime;

        public DateTime? BeginDateTime
        {
            get { return _beginDateTime; }
            set
            {
                _beginDateTime = value;
                RaisePropertyChanged("BeginDateTime");

            }
        }

        private DateTime? _endDateTime;

        public DateTime? EndDateTime
        {
            get { return _endDateTime; }
            set
            {
                _endDateTime = value;
                RaisePropertyChanged("EndDateTime");

            }
        }





        #region 导出
        /// <summary>
        /// 导出Excel的命令
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            get
            {
                // Built anew on each read. CanExecExport always returns true, so exporting is
                // never disabled.
                return new DelegateCommand<object>(ExecExport, CanExecExport);
            }
        }
        /// <summary>
        /// 是否可以导出
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        private bool CanExecExport(object o)
        {
            return true;
        }

       
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="o"></param>
        private void ExecExport(object o)
        {
            // The command parameter is ignored.
            ExportData();

        }
        /// <summary>
        /// 导出数据
        /// </summary>
        private void ExportData()
        {
            var export = new ExportToExcelByNPOI<OrderRelaModel, List<OrderRelaModel>>();
            // Nothing is exported unless SetSavePath, given this name, returns true.
            if (export.SetSavePath("非在住客账务"))
            {
                // The rows come from a fresh query, not from the page on screen. CreateDic
                // supplies the property-to-header map, and DataTransformFunc is passed as the
                // value converter.
                export.dataToExport = CreateExportDataSoure();
                export.customExportData = CreateDic();
                export.GenerateExcel(DataTransformFunc);
            }
        }

        private object DataTransformFunc(string name, object value)
        {
            // Returns each value unchanged, so cells get the raw property values.
            object result = null;
            result = value;
            return result;
        }
        /// <summary>
        /// 定义要导出的属性 以及对应的中文名
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CreateDic()
        {
            Dictionary<string, string> result = null;

            // Keys are property paths on OrderRelaModel, and dotted keys such as UOrder.Zsk reach
            // into the nested UOrder. Values are the column headers.
            result = new Dictionary<string, string>
                         {
                             {"OrderNo","订单号"},
                             {"Invoicname","状态"},
                             {"InvoicTime","结账时间"},
                             {"UOrder.Zsk","收款"},
                             {"UOrder.Zxf","消费"},
                             {"UOrder.Ye","余额"},
                             {"InvoicShift","班次"},
                             {"Inoperator","操作员"},
                             {"CreateTime","创建时间"},
                         };


            return result;
        }

        /// <summary>
        /// 创建导出的数据源
        /// </summary>
        /// <returns></returns>
        private List<OrderRelaModel> CreateExportDataSoure()
        {
            // Unlike the paged query, this call passes null instead of a PageUtil, then copies the
            // returned List into a new List<OrderRelaModel>.
            return MELREVIO.Client.Services.ServiceConnect.UserConnect.QueryUOrderRelaAccPage(tuOrderreal, null, null).List.ToList();
        }


        #endregion

    }
}
