/*
 * Shows a warehouse summary report through CommReport, whose OnLoadData callback pulls rows using
 * a filter object that the form's controls keep up to date. Init sets the month's date range and
 * fills the warehouse and source pickers, each led by an "全部" entry whose null code means no
 * filter. When the W-EJCK parameter is "1" and the user is not admin, warehouses are limited to
 * those the user manages, both in the picker and in unfiltered results. The constructor subscribes
 * the callback before Init and the first display, and search redisplays the report with the
 * current filter.
 */
using ALMERO.StockManage.Model;
using ALMERO.StockManage.ServiceConnect;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Shared.Utils;
using StockModels.ModelSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using StockModels;
namespace ALMERO.StockManage.View
{
    /// <summary>
    /// StoreHouseSummaryRptView.xaml 的交互逻辑
    /// </summary>
    public partial class StoreHouseSummaryRptView : UserControl
    {
        private string reportPath = @"View\StoreHouseSummaryRpt.rdlx";
        private ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Holds the report filter. The selection and date handlers write into it, and the data
        /// callback reads it.
        /// </summary>
        private StoreHouseSummaryModel Par = new StoreHouseSummaryModel { HotelCode = StockUsers.GetStockUser().HotelCode };
        
        private string siteName;
        private DateTime? BeginTime;
        private DateTime? EndinTime;
        /// <summary>
        // 是否启用仓库负责人
        /// </summary>
        private bool _isUsingWarehouseManager;
        /// <summary>
        /// 仓库负责人的列表
        /// </summary>
        private List<WarehouseManagerModel> _managerList = new List<WarehouseManagerModel>();
        public StoreHouseSummaryRptView()
        {
            InitializeComponent();
            this.crp.OnLoadData += OnLocateDataSource;
            // BusinessSource 1 takes the hotel name as the report's site title, and any other
            // value takes the site name.
            siteName = StockUsers.GetStockUser().BusinessSource == 1 ? StockUsers.GetStockUser().HotelName : StockUsers.GetStockUser().SiteName; 
            Init();
            Load_Reprot();
        }

        private void Init()
        {
            //默认当月日期
            DateTime Dt = DateTime.Now;
            DateTime dt1 = new DateTime(Dt.Year, Dt.Month, 1);
            BeginTime = dt1;
            // Adding one month to day 1 and going back one day gives the month's last day, e.g.
            // day 30 of a 30-day month.
            EndinTime = dt1.AddMonths(1).AddDays(-1);
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndinTime;

            //是否启用仓库负责人
            string cost = StockConnect.SearchSysParameterForList(new StockSysParaModel() { Code = "W-EJCK", HotelCode = StockUsers.GetStockUser().HotelCode }).Single().FirstValue;
            // The lower-case comparison exempts "admin" in any letter case from the restriction.
            if (cost == "1" && StockUsers.GetStockUser().UserId.ToLower() != "admin")
            {
                this._isUsingWarehouseManager = true;
                this._managerList = StockConnect.SearchWarehouseManagerForList(new WarehouseManagerModel()
                {
                    HotelCode = StockUsers.GetStockUser().HotelCode,
                    UserId = StockUsers.GetStockUser().UserId
                }).ToList();
            }
            var dts = StockConnect.SearchWarehouseForList(new WarehouseModel() { HotelCode = StockUsers.GetStockUser().HotelCode });
            if (this._isUsingWarehouseManager)
            {
                // A warehouse is kept only if some manager row has the same warehouse code.
                dts = dts.Where((x) =>
                {
                    return this._managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null;
                }).ToObservableCollection();
            }

            // The "全部" row's null code is what the selection handler turns into a null warehouse
            // filter.
            dts.Insert(0, new WarehouseModel() { WarehouseName = "全部", WarehouseCode = null });
            this.warehouse.ItemsSource = dts;
            this.warehouse.DisplayMemberPath = "WarehouseName";
            this.warehouse.SelectedIndex = 0;

            var list = StockConnect.SearchHotelAndSiteForList(new MELREVIO.Shared.BusinessSourceModel() { Hotel = StockUsers.GetStockUser().HotelCode });
            list.Insert(0, new MELREVIO.Shared.BusinessSourceModel() { Name = "全部", Code = null });
            source.ItemsSource = list;
            source.DisplayMemberPath = "Name";
            source.SelectedIndex = 0;
        }
        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }
        /// <summary>
        /// 报表显示 获取数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // The report may call this off the UI thread, so the text box is read through the
            // Dispatcher before the query runs.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Par.GoodsName = this.goodsname.Text;
            }));
            // The two dataset names are routed to the summary rows and the date-range row, and any
            // other pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            } if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }
        private object load_data()
        {
            var ss=StockConnect.SelectStoreHouseSummaryRpt(Par);
            // Filtering applies only when "全部" is chosen; a specific warehouse is already limited
            // by the picker's restricted list.
            if (this._isUsingWarehouseManager&&string.IsNullOrEmpty(this.Par.WarehouseCode))
            {
                ss = ss.Where((x) =>
                {
                    return this._managerList.Where(y => x.WarehouseCode == y.WarehouseCode).FirstOrDefault() != null;
                }).ToList();
            }
            return ss;
        }
        /// <summary>
        /// 获取报表日期
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            List<ReportDateModel> dataList = new List<ReportDateModel>();
            ReportDateModel DateModel = new ReportDateModel();
            // StartTime and EndTime are only assigned by the date handlers, so this expects them
            // to have run; an unset value throws here.
            DateModel.StartTime = Par.StartTime.Value;
            DateModel.EndTime = Par.EndTime.Value;
            dataList.Add(DateModel);
            return dataList;
        }
        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
        #region 事件函数

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("出库汇总表");
        }
        private void warehouse_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The cast result is dereferenced directly, so a null selection would throw.
            var code = (this.warehouse.SelectedItem as WarehouseModel).WarehouseCode;
            if (code != null)
            this.Par.WarehouseCode = code.ToString();            
            else
            this.Par.WarehouseCode = null;
        }

        private void source_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var code = (source.SelectedItem as MELREVIO.Shared.BusinessSourceModel).Code;
             if (code != null)
            Par.SiteCode = code.ToString();
             else
            Par.SiteCode = null;
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime of a cleared picker (null) gives DateTime.MinValue, not null.
            this.Par.StartTime = Convert.ToDateTime(bt.SelectedDate);
        }
        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            // Redisplaying makes the data callback read the filter again, including the current
            // goods name text.
            Load_Reprot();
        }
        #endregion
    }
}
