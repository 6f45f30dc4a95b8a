/*
 * Shows an inbound-stock detail report filtered by date range, warehouse, bill type, source,
 * auditor text and goods name. The constructor fills the filter lists and then displays the
 * report. The selection and date handlers write each choice into the shared Par object. Data
 * requests arrive at OnLocateDataSource, which is registered on crp.OnLoadData; it returns either
 * the detail rows or a one-row date range built from Par. When warehouse-manager mode is on and
 * the user is not admin, both the warehouse list and the report rows are limited to the warehouses
 * in _managerList.
 */
using ALMERO.Common.Report;
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Server.Models;
using MELREVIO.Shared;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ALMERO.StockManage.View
{
    /// <summary>
    /// 入库明细表
    /// </summary>
    public partial class InWarhouseDetailRptView : UserControl
    {
        /// <summary>
        /// Relative path of the report layout, passed to DisplayReport every time the report is
        /// shown.
        /// </summary>
        private string reportPath = @"View\InWarhouseDetailRpt.rdlx";
        private string siteName;

        /// <summary>
        /// Report helper: its OnLoadData event is wired to OnLocateDataSource in the constructor,
        /// and it also performs the export.
        /// </summary>
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Query parameters shared by every filter handler and both data callbacks; HotelCode is
        /// fixed from the current stock user when the view is created.
        /// </summary>
        StockModels.ModelSet.YWStockRecordViewModel Par = new StockModels.ModelSet.YWStockRecordViewModel { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode};
        
        /// <summary>
        /// These only seed the initial control dates in Init; the dates actually queried live in
        /// Par.BeginTime and Par.EndTime.
        /// </summary>
        private DateTime? BeginTime;
        private DateTime? EndinTime;
        /// <summary>
        /// Set in Init when manager mode applies; load_data checks it again to trim rows when no
        /// single warehouse is chosen.
        /// </summary>
        private bool _isUsingWarehouseManager;
        private List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();

        public InWarhouseDetailRptView()
        {
            InitializeComponent();
            // Registered before Load_Reprot runs, so the handler is already in place when the
            // first report is displayed.
            crp.OnLoadData += new Common.Report.LoadDataDelegate(OnLocateDataSource);
            // The report's site title is the hotel name when BusinessSource is 1, otherwise the
            // site name.
            siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == 1 ? MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName : MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;
            Init();
            Load_Reprot();
        }

        #region 初始化

        private void Init()
        {
            #region 基本参数

            // Manager mode needs the W-EJCK parameter's FirstValue to be "1" and a user id other
            // than admin (compared in lower case), so admin always sees every warehouse.
            if (StockConnect.SearchSysParameterForList(new StockSysParaModel { Code = "W-EJCK", HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode }).FirstOrDefault().FirstValue == "1" && MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                _isUsingWarehouseManager = true;
                // The user's warehouse assignments; both the warehouse list below and load_data
                // match on their WarehouseCode.
                _managerList = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode, UserId = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().UserId })
                    .ToList();
            }
            #endregion

            var sysStartDate = DateTime.Now;
            var postDate = new DateTime(sysStartDate.Year, sysStartDate.Month, 1);
            BeginTime = postDate;
            // The range runs from the first to the last day of the current month: adding one month
            // to the 1st and stepping back one day gives day 30 in a 30-day month, or day 28 or 29
            // in February.
            EndinTime = postDate.AddMonths(1).AddDays(-1);

            //调起始日期
            bt.SelectedDate = BeginTime;

            //调截至日期
            et.SelectedDate = EndinTime;

            #region 仓库

            var whN = StockConnect.SearchWarehouseForList(new StockModels.ModelSet.WarehouseModel { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });

            if (_isUsingWarehouseManager)
            {
                // A warehouse is kept only if some manager record has the same WarehouseCode, so
                // an empty _managerList leaves only the 全部 entry.
                whN = whN.Where(x => _managerList.Where(y => y.WarehouseCode == x.WarehouseCode).FirstOrDefault() != null).ToObservableCollection();
            }

            // The 全部 entry at index 0 carries a null code, and warehouse_SelectionChanged turns it
            // into a null WarhouseCode, which means no warehouse filter.
            whN.Insert(0, new WarehouseModel { WarehouseName = "全部", WarehouseCode = null });
            foreach (var item in whN)
            {
                var cbItem = new ComboBoxItem()
                {
                    Text = item.WarehouseName,
                    Value = item.WarehouseCode,
                };
                warehouse.Items.Add(cbItem);
            }
            //默认选中第一个
            warehouse.SelectedIndex = 0;
            #endregion

            //单据类型
            type.Items.Add(new ComboBoxItem()
            {
                Text = "全部",
                Value = null,
            });
            // type_SelectionChanged ignores Value and sends the entry's Text itself as BillType,
            // so these entries need no Value.
            type.Items.Add(new ComboBoxItem()
            {
                Text = "入库单",
                Value = null,
            });
            type.Items.Add(new ComboBoxItem()
            {
                Text = "调拨入库",
                Value = null,
            });
            type.Items.Add(new ComboBoxItem()
            {
                Text = "报溢入库",
                Value = null,
            });
            type.Items.Add(new ComboBoxItem()
            {
                Text = "其他入库",
                Value = null,
            });
            type.Items.Add(new ComboBoxItem()
            {
                Text = "盘存单",
                Value = null,
            });
            //默认选中第一个
            type.SelectedIndex = 0;


            #region 来源
            // Sources for the current hotel, again headed by a 全部 entry whose null Code
            // source_SelectionChanged turns into a null SiteCode.
            var sN = StockConnect.SearchHotelAndSiteForList(new BusinessSourceModel { Hotel = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });

            sN.Insert(0, new BusinessSourceModel { Name = "全部", Code = null });
            foreach (var item in sN)
            {
                var cbItem = new ComboBoxItem()
                {
                    Text = item.Name,
                    Value = item.Code,
                };
                source.Items.Add(cbItem);
            }
            source.SelectedIndex = 0;
            #endregion
        }
        #endregion

        private void Load_Reprot()
        {
            // Runs at construction and on every search; the report's data sets are served by
            // OnLocateDataSource through the OnLoadData handler.
            crp.DisplayReport(ReportViewer, reportPath, siteName, null);
        }



        /// <summary>
        /// Serves one data set per call, keyed by DataSource and DataSet names: DataSet1 gets the
        /// detail rows, DataSet2 the date range, and any other name gets null. Dispatcher.Invoke
        /// copies the two text boxes into Par on the UI thread and waits, so the query sees the
        /// text as it is at request time.
        /// </summary>
        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            //线程中获取UI控件上的值
            this.Dispatcher.Invoke(new Action(() => {
                // The creater text box fills Par.Auditor.
                Par.Auditor = creater.Text;
                Par.GoodsName = goodsname.Text;
            }));

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }

        private object load_data()
        {
            var list = StockConnect.SelectInWarehouseDetailRpt(Par);
            // With 全部 selected in manager mode the query covers every warehouse, so rows are
            // trimmed here to warehouses in _managerList; a specific choice already comes from the
            // filtered list.
            if (_isUsingWarehouseManager && Par.WarhouseCode == null)
            {
                list = list
                    .Where(x => _managerList.Where(y => y.WarehouseCode == x.WarhouseCode).FirstOrDefault() != null).ToList();
            }
            return list;
        }

        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            // .Value throws if either Par date was never set, so both date handlers must have run
            // before the report asks for DataSet2.
            model.StartTime = Par.BeginTime.Value;
            model.EndTime = Par.EndTime.Value;
            list.Add(model);
            return list;
        }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入库明细表", 0);
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate);
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        private void source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem Item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // The check matches the display text 全部 rather than Value; any other source passes its
            // Code as SiteCode.
            if (Item.Text == "全部")
            {
                Par.SiteCode = null;
            }
            else
            {
                Par.SiteCode = Item.Value.ToString();
            }
        }

        private void type_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem Item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (Item.Text == "全部")
            {
                Par.BillType = null;
            }
            else
            {
                // The Chinese bill-type name itself is the filter value sent to the query.
                Par.BillType = Item.Text.ToString();
            }
        }

        private void warehouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem Item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            if (Item.Text == "全部")
            {
                Par.WarhouseCode = null;
            }
            else
            {
                Par.WarhouseCode = Item.Value.ToString();
            }
        }

        #region ComboBox没有Value绑定所以只能这样强转出来类型其实就是本页面下面定义的

        /// <summary>
        /// Nested type that hides the WPF ComboBoxItem inside this class, so every ComboBoxItem
        /// created or cast here is this Text/Value pair; ToString returns Text, which is what the
        /// ComboBox shows for each entry.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        } 
        #endregion

    }
}
