/*
 * Shows the unit consumption detail report for a date range, a unit name and, except in the
 * hotel-wide type 1, a source site. The constructor builds Par, sets up the pickers and source
 * list in Init and displays the report. CommReport then calls OnLocateDataSource, which queries
 * with Par. btnSearch_Click copies the controls into Par and redisplays.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SynthesisReport.ReportCommon;
using ALMERO.Common.Report;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using ALMERO.SvcModel.Report;
using MELREVIO.Shared.UserCommon;
using ALMERO.SvcModel.User;
using System.Data;
using MELREVIO.Server.NewModel.Common;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitConsumptionDetailRptView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitConsumptionDetailRptView : UserControl
    {
        /// <summary>
        /// These only seed the pickers in Init; queries read Par.
        /// </summary>
        private DateTime? BeginTime;
        private DateTime? EndinTime;
        private UnitConsumptionDetailRptModel Par;
        CommReport crp;
        private string siteName;
        private string strHotel;
        private int _type;
        public UnitConsumptionDetailRptView(int type = 0)
        {
            // Initial window runs from today 00:00 to tomorrow 00:00 for the user's hotel.
            Par = new UnitConsumptionDetailRptModel() { HotelCode = StockUsers.GetStockUser().HotelCode, BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1) };
            crp = new CommReport();
            siteName = StockUsers.GetStockUser().SiteName;
            strHotel = StockUsers.GetStockUser().HotelCode;
            // InitializeComponent and the _type assignment must both precede Init, which sets the
            // pickers and branches on _type.
            InitializeComponent();
            _type = type;
            Init();
            crp.OnLoadData += OnLocateDataSource;
            Load_Reprot();
        }
        /// <summary>
        /// 绑定时间
        /// </summary>
        void Init()
        {
            BeginTime = DateTime.Now.Date;
            EndinTime = DateTime.Now.Date.AddDays(1);
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndinTime;
            // Type 1 collapses the source controls and shows the hotel name in the header.
            if (_type == 1)
            {
                labsource.Visibility = Visibility.Collapsed;
                source.Visibility = Visibility.Collapsed;
                siteName = StockUsers.GetStockUser().HotelName;

            }
            else
            {
                var temp = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness() { BusinessCode = StockUsers.GetStockUser().UserId, HotelCode = StockUsers.GetStockUser().HotelCode });
                // "全部" goes first with a null SiteCode and is selected by default.
                temp.Insert(0, new YUSubjectionBusiness() { SiteName = "全部", SiteCode = null });
                source.ItemsSource = temp;
                source.DisplayMemberPath = "SiteName";
                source.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 载入
        /// </summary>
        private void Load_Reprot()
        {
            // Type 1 uses the Synthesis layout; other types use the plain one.
            if (_type == 1)
            {
                crp.DisplayReport(ReportViewer, "AR\\SynthesisUnitConsumptionDetailRpt.rdlx", siteName);
            }
            else
            {
                crp.DisplayReport(ReportViewer, "AR\\UnitConsumptionDetailRpt.rdlx", siteName);
            }
        }
        /// <summary>
        /// 数据处理
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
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
            // Unmatched datasets get null.
            return null;
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            return SynthesisReportConnect.SearchUnitConsumptionDetailRptList(Par);

        }
        /// <summary>
        /// 时间集合
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            var data = new List<ReportDateModel>();
            var temp = new ReportDateModel();
            // Par's times are never null, because the initializer sets them and searches assign
            // Convert.ToDateTime results.
            temp.StartTime = Par.BeginTime.Value;
            temp.EndTime = Par.EndTime.Value;

            data.Add(temp);
            return data;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {

            // The text is not trimmed, so surrounding spaces reach the query.
            Par.UnitName = unitName.Text;
            if (_type == 1)
            {
                // Type 1 never filters by site.
                Par.SiteCode = null;
            }
            else
            {
                Par.SiteCode = (source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate);
            // The end is taken as picked, with no day added; a cleared picker becomes
            // DateTime.MinValue.
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
            Load_Reprot();

        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位消费明细表",_type);
        }

    }
}
