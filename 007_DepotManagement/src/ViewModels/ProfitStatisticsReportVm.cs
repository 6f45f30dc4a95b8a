/*
 * View model for a profit statistics report. It offers a goods picker, preset date ranges and
 * optional custom dates, fetches the matching WSale rows from the warehouse service, and exports
 * them to Excel. The constructor runs Init and then Refresh. Refresh reloads the goods, keeps the
 * previous selection where it can, and calls Search. Search turns the preset and any custom dates
 * into start and end bounds, sends a TWSale query, and replaces WSaleList. Export copies WSaleList
 * into a list and hands it, with a column header map, to the NPOI exporter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;
using Common.Command;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Win32;
using Model.UserModels;
using Common.ViewModelBase;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Depot;
using Common;
using System.Windows.Input;
using System.Windows;

namespace DepotManagement.ViewModels
{
    public class ProfitStatisticsReportVm : BaseViewModel
    {
        private RelayCommand _searchCommand;
        private string _SearchGoodsName;
        private DateTime? _BeginDate;
        private DateTime? _EndDate;
        /// <summary>
        /// Starts as an empty collection so bindings and export see no null before the first
        /// Search.
        /// </summary>
        private ObservableCollection<WSale> _twSales =new ObservableCollection<WSale>();
        private ObservableCollection<OrderInquiryDate> orderdateList;
        private OrderInquiryDate selectOrderDate;
        private ObservableCollection<WGoods> _GoodsList=new ObservableCollection<WGoods>();
        /// <summary>
        /// Starts as an empty WGoods so SelectedGoods has a value before Init runs.
        /// </summary>
        private WGoods _SelectedGoods = new WGoods();
        private bool _IsExpanded;


        public ProfitStatisticsReportVm()
        {
            // Init must run first: Search reads _SelectOrderDate, which Init sets, and Refresh
            // reads SelectedGoods.
            Init();
            Refresh();
           
        }

        private void Init()
        {
            _OrderDateList = new ObservableCollection<OrderInquiryDate>();
            
            // The list order is the order shown in the picker, so index 1 below selects
            // Orderdate1.
            _OrderDateList.Add(new OrderInquiryDate {OrderDate = Common.Constants.Orderdate7 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate1 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate2 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate3 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate4 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate5 });
            _OrderDateList.Add(new OrderInquiryDate { OrderDate = Common.Constants.Orderdate6 });
            // The default preset is Orderdate1, which Search turns into today's range.
            _SelectOrderDate = _OrderDateList[1];
            BeginDate = null;
            EndDate =null;
            //阻发送的商品不统计
            GoodsList = ServiceConnect.WareHouseConnect.SearchWGoods(new TWGoods()  { SaleByZero = 0 },"1");
            // The placeholder comes first so index 0 always means no single product. Its null
            // GoodsCode goes straight into the TWSale query.
            GoodsList.Insert(0, new WGoods { GoodsCode = null, GoodsTitle = "全部" });
            SelectedGoods = GoodsList[0];
        }

        public void Refresh()
        {
            // The old selection is kept here because setting GoodsList below replaces every
            // instance.
            WGoods selectGoods=SelectedGoods;
            //阻发送的商品不统计
            GoodsList = ServiceConnect.WareHouseConnect.SearchWGoods(new TWGoods()  { SaleByZero = 0 },"1");
            GoodsList.Insert(0, new WGoods { GoodsCode = null, GoodsTitle = "全部" });

            // Whether the old item is found depends on how WGoods defines equality. If it is not
            // found, the selection falls back to the placeholder at index 0.
            if (GoodsList.Contains(selectGoods))
            {
                SelectedGoods = GoodsList[GoodsList.IndexOf(selectGoods)];
            }
            else
            {
                SelectedGoods = GoodsList[0];
            }
            Search();
        }


        public ICommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // The command is made once on first read and then reused. SelectDateCommand
                    // below builds a new instance on each get.
                    _searchCommand = new RelayCommand(param => Search());
                }
                return _searchCommand;
            }
        }

        public DelegateCommand SelectDateCommand
        {
            get { return new DelegateCommand(ExecSelectDate, CanExecSelectDate); }
        }

        private void ExecSelectDate()
        {
            Search();
        }

        private bool CanExecSelectDate()
        {
            return true;
        }

        private void Search()
        {
            try
            {
                DateTime now = System.DateTime.Now;
                DateTime? startTime = null;
                DateTime? endTime = null;
                // Each preset gives a start bound and an end bound one day past the last day it
                // covers. If the selection matches none of the branches, both bounds stay null.
                if (_SelectOrderDate.OrderDate == Common.Constants.Orderdate1)
                {
                    startTime = now.Date;
                    endTime = now.Date.AddDays(1);
                }
                else if (_SelectOrderDate.OrderDate == Common.Constants.Orderdate2)
                {
                    startTime = now.Date.AddDays(-1);
                    endTime = now.Date;
                }
                else if (_SelectOrderDate.OrderDate == Common.Constants.Orderdate3)
                {
                    // Three days including today: two days back, through to tomorrow's midnight.
                    startTime = now.Date.AddDays(-2);
                    endTime = now.Date.AddDays(1);
                }
                else if (_SelectOrderDate.OrderDate == Common.Constants.Orderdate4)
                {
                    // Seven days including today.
                    startTime = now.Date.AddDays(-6);
                    endTime = now.Date.AddDays(1);
                }
                else if (_SelectOrderDate.OrderDate == Common.Constants.Orderdate5)
                {
                    // Goes back to the 1st of the current month. On the 15th, for example,
                    // AddDays(-15+1) moves back 14 days to the 1st.
                    startTime = now.Date.AddDays(-now.Day+1);
                    endTime = now.Date.AddDays(1);
                }
                else if (_SelectOrderDate.OrderDate == Common.Constants.Orderdate6)
                {
                    // Goes back one month from the current month's 1st, giving the 1st of the
                    // previous month. The end is the 1st of the current month, so the whole
                    // previous month is covered.
                    startTime=now.Date.AddDays(-now.Day+1).AddMonths(-1);
                    endTime = now.Date.AddDays(-now.Day+1);
                }
                // Custom dates override the preset bounds, each one on its own. Setting only
                // BeginDate keeps the preset's end.
                if(BeginDate.HasValue)
                {
                    startTime = BeginDate.Value.Date;
                }
                if (EndDate.HasValue)
                {
                    // Adds one day so the chosen end day is included. Unlike BeginDate, the time
                    // part is not cut off first.
                    endTime = EndDate.Value.AddDays(1);
                }

                TWSale search = new TWSale
                {
                    WhereBeginTime = startTime,WhereEndTime = endTime, GoodsCode = SelectedGoods.GoodsCode
                };

                WSaleList = ServiceConnect.WareHouseConnect.SearchWSale(search);
            }
            catch (Exception)
            {
                throw;
            }

        }
        #region 绑定
        public ObservableCollection<WSale> WSaleList
        {
            // Rebuilds an empty collection if it was set to null, so readers such as the export
            // never get null.
            get { if (_twSales == null)
                {
                    _twSales = new ObservableCollection<WSale>();
                }
                return _twSales;
            }
            // The setter replaces the whole collection and raises a change, so the grid rebinds to
            // the new query result.
            set { _twSales = value; RaisePropertyChanged("WSaleList"); }
        }

        public string SearchGoodsName
        {
            get
            {
                return _SearchGoodsName;
            }
            set
            {
                _SearchGoodsName = value;
                RaisePropertyChanged("SearchGoodsName");
            }
        }

        public DateTime? BeginDate
        {
            get
            {
                return _BeginDate;
            }
            set
            {
                _BeginDate = value;
                RaisePropertyChanged("BeginDate");
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return _EndDate;
            }
            set
            {
                _EndDate = value;
                RaisePropertyChanged("EndDate");
            }
        }

        public ObservableCollection<OrderInquiryDate> _OrderDateList
        {
            get
            {
                return orderdateList;
            }
            set
            {
                orderdateList = value;
                RaisePropertyChanged("_OrderDateList");
            }
        }

        /// <summary>
        /// Search reads this field directly, so the selected preset must never be null when Search
        /// runs.
        /// </summary>
        public OrderInquiryDate _SelectOrderDate
        {
            get
            {
                return selectOrderDate;
            }
            set
            {
                selectOrderDate = value;
                RaisePropertyChanged("_SelectOrderDate");
            }
        }

        public ObservableCollection<WGoods> GoodsList
        {
            get
            {
                return _GoodsList;
            }
            set
            {
                _GoodsList = value;
                RaisePropertyChanged("GoodsList");
            }
        }

        public WGoods SelectedGoods
        {
            get
            {
                // Returning a new WGoods when the field is null keeps Search from failing on
                // GoodsCode. That object is not stored in the field.
                if (_SelectedGoods != null)
                    return _SelectedGoods;
                else
                    return new WGoods();
            }
            set
            {
                _SelectedGoods = value;
                RaisePropertyChanged("SelectedGoods");
            }
        }

        public bool IsExpanded
        {
            get
            { return _IsExpanded; }
            set
            {
                _IsExpanded = value;
                RaisePropertyChanged("IsExpanded");
                // Collapsing the panel clears the custom dates and resets the goods to the
                // placeholder. It does not run Search, so the shown rows stay the same until the
                // next search.
                if (!_IsExpanded)
                {
                    BeginDate = null;
                    EndDate = null;
                    // Assumes GoodsList holds at least the placeholder, which Init and Refresh
                    // always insert.
                    SelectedGoods = GoodsList[0];
                }
            }
        }

        #endregion

        #region 导出
        /// <summary>
        /// 导出命令
        /// </summary>
        public DelegateCommand<object> ExportCommand
        {
            // A new command instance is built on each read.
            get { return new DelegateCommand<object>(ExecExport, CanExecExport); }
        }

        private void ExecExport(object o)
        {
            ExportData();
        }

        /// <summary>
        /// 导出数据   
        /// </summary>
        private void ExportData()
        {
            MELREVIO.Shared.Utils.ExportToExcelByNPOI<WSale, List<WSale>> Exporter = new MELREVIO.Shared.Utils.ExportToExcelByNPOI<WSale, List<WSale>>();
            // Data is prepared and the file written only when a save path is set. If SetSavePath
            // returns false, nothing is exported.
            if (Exporter.SetSavePath("利润统计查询"))
            {
                // Exports what is currently shown in WSaleList. It does not run a new query.
                Exporter.dataToExport = CreateExportDataSoure();
                Exporter.customExportData = CreateDic_Guest();
                // The transform runs for each value as the exporter writes it, see
                // DataTransformFunc_Guest.
                Exporter.GenerateExcel(DataTransformFunc_Guest);
            }
        }

        /// <summary>
        /// 将数据元组的每一项加以额外计算 转换为新的字段与数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns>
        /// </returns>
        object DataTransformFunc_Guest(string name, object value)
        {
            object res = null;
            res = value;
            // The value is returned unchanged, so cells hold the raw property values.
            return res;
        }

        /// <summary>
        /// 绑定名字与EXCEL表头内容的字典
        /// </summary>
        /// <returns></returns>
        Dictionary<string, string> CreateDic_Guest()
        {
            // Keys must match WSale property names exactly. The values become the Excel header
            // text.
            return new Dictionary<string, string>()
	        {      
                {"Saletime","销售时间"},
                {"GoodsTitle","商品名称"},
                {"Num","数量"},
                {"Cost","成本单价"},
                {"GoodsCbTotalAmount","成本金额"},
                {"Price","销售单价"},
                {"GoodsTotalAmount","销售金额"},
                {"GoodsLrTotalAmount","利润金额"},
                {"GoodsLrl","利润率"},
	        };
        }

        /// <summary>
        /// 创建需要生成报表的数据源
        /// </summary>
        List<WSale> CreateExportDataSoure()
        {
            List<WSale> ds = new List<WSale>();
            // The new list holds the same WSale instances as WSaleList. The WSale made first in
            // each pass is replaced at once by the item from the loop.
            foreach (WSale o in WSaleList)
            {
                WSale temp = new WSale();
                temp = o;

                ds.Add(temp);
            }
            return ds;
        }
        bool CanExecExport(object o)
        {
            return true;
        }
        #endregion
    }
}
