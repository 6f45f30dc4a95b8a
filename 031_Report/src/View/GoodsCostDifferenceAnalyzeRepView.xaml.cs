/*
 * Shows a goods cost difference report filtered by date range and goods category. Unlike the other
 * views, Par is kept current by the picker change handlers rather than by the search button. The
 * search button only redisplays the report. Init sets the default month range and fills the
 * category list, and the report pulls its rows and date header through OnLocateDataSource.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.Common.Report;
using MELREVIO.Shared.BaseModel;
using StockModels;
using StockModels.ModelSet;
using ALMERO.StockManage.Model;

namespace Report.View
{
    /// <summary>
    /// GoodsCostDifferenceAnalyzeRepView.xaml 的交互逻辑
    /// </summary>
    public partial class GoodsCostDifferenceAnalyzeRepView : UserControl
    {
        private string reportPath = @"AR\GoodsCostDifferenceAnalyzeRpt.rdlx";
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Only HotelCode is set here. BeginTime, EndTime and CategoryCode are filled by the picker
        /// change handlers.
        /// </summary>
        ALMERO.SvcModel.Report.GoodsCostAnalyzeRptModel Par = new ALMERO.SvcModel.Report.GoodsCostAnalyzeRptModel() { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode };

        string siteName;
        DateTime? BeginTime;
        DateTime? EndinTime;

        public GoodsCostDifferenceAnalyzeRepView()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            // A BusinessSource of 1 titles the report with the hotel name; any other value,
            // including null, uses the site name.
            if ((int?)MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == 1)
            {
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName;
            }
            else
            {
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;
            }
            Init();
            Load_Reprot();
        }

        /// <summary>
        /// Defaults to the whole current month. For any day in March, dt1 is March 1 and EndinTime
        /// is April 1 minus one day, which is March 31.
        /// </summary>
        void Init()
        {
            var dt = DateTime.Now;
            DateTime dt1 = new DateTime(dt.Year, dt.Month, 1);
            BeginTime = dt1;
            EndinTime = dt1.AddMonths(1).AddDays(-1);
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndinTime;
            // 物料类别
            var dt2 = ALMERO.StockManage.ServiceConnect.StockConnect.SearchGoodsCategoryForList(new GoodsCategoryModel() { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
            // The "全部" entry carries a null code, and goodsType_SelectionChanged turns it into no
            // category filter.
            dt2.Insert(0, new StockModels.ModelSet.GoodsCategoryModel() { CategoryName = "全部", CategoryCode = null });
            foreach (var item in dt2)
            {
                // Items are wrapped in the nested ComboBoxItem so the list shows CategoryName
                // while keeping CategoryCode in Value.
                ComboBoxItem comboBoxItem = new ComboBoxItem
                {
                    Text = item.CategoryName,
                    Value = item.CategoryCode
                };
                goodsType.Items.Add(comboBoxItem);
            }
            goodsType.SelectedIndex = 0;
        }

        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        /// <summary>
        /// No dispatcher call is needed here, because the dates come from Par rather than from the
        /// controls.
        /// </summary>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            return ALMERO.Services.ServiceConnect.ReportConnect.SelectGoodsCostDifferenceAnalyzeRpt(Par);
        }

        /// <summary>
        /// Reading .Value needs Par.BeginTime and Par.EndTime to have been set by the date handlers
        /// before the report loads.
        /// </summary>
        private object GetDateData()
        {
            var model = new List<ReportDateModel>();
            var md = new ReportDateModel();
            md.StartTime = Par.BeginTime.Value;
            md.EndTime = Par.EndTime.Value;
            model.Add(md);
            return model;
        }

        #region 操作按钮 查询 导出

        /// <summary>
        /// The filters are already in Par, so searching only redisplays the report.
        /// </summary>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }
        #endregion

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            //报表导出表名
            crp.ExprtOut("物料成本差异分析报表",0);
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime turns a cleared picker (null) into DateTime.MinValue rather than
            // null.
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate);
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        private void goodsType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combox = sender as ComboBox;
            var CategoryCode = (combox.SelectedItem as ComboBoxItem);
            // The "all" entry is found by its display text, so a real category named "全部" would
            // also clear the filter.
            if (CategoryCode.Text == "全部")
            {
                Par.CategoryCode = null;
            }
            else
            {
                Par.CategoryCode = CategoryCode.Value.ToString();
            }
        }

        /// <summary>
        /// ToString returns Text so the ComboBox displays the category name.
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

    }
}
