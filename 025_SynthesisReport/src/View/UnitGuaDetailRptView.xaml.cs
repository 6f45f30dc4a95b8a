/*
 * Shows a unit charge-account detail report in a GrapeCity ActiveReports viewer and lets the user
 * filter and export it. The constructor picks a single-site or all-site report layout, fills the
 * filter controls, and displays the report. The report then asks for data through the CommReport
 * load callback. That callback answers each data set from the shared Par filter object. Par starts
 * as today's range and is refilled from the controls whenever Search is clicked.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SynthesisReport.ServerConnect;
using SynthesisReport.ReportModels;
using ALMERO.Common;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitGuaDetailRptView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitGuaDetailRptView : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportName = string.Empty;
        /// <summary>
        /// Passed as the third argument to DisplayReport. In all-site mode it is replaced by the
        /// hotel name.
        /// </summary>
        private string siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;
        private DateTime? BeginTime = null;
        private DateTime? EndinTime = null;
        /// <summary>
        /// Filter state shared by the search click and the data callbacks. It defaults to today
        /// 00:00 up to tomorrow 00:00, so the first load covers one calendar day.
        /// </summary>
        private UnitGuaDetailModel Par = new UnitGuaDetailModel
        {
            HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode,
            SiteCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteCode,
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1)
        };
        private bool _isAll = false;


        #region 构造
        public UnitGuaDetailRptView(bool isAll)
        {
            InitializeComponent();
            _isAll = isAll;
            if (_isAll)
            {
                // In all-site mode the source combo stays hidden at index 0, so the search click
                // still sends its null SiteCode.
                labsource.Visibility = Visibility.Hidden;
                source.Visibility = Visibility.Hidden;
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName;
                reportName = "SynthesisUnitGuaDetailRpt.rdlx";
            }
            else
            {
                reportName = "UnitGuaDetailRpt.rdlx";
            }
            // Subscribed before Load_Reprot so the report's data requests reach this handler.
            crp.OnLoadData += Crp_OnLoadData;
            Init();
            Load_Reprot();
        }
        #endregion


        #region 方法

        // 初始化
        private void Init()
        {
            BeginTime = DateTime.Now.Date;
            EndinTime = DateTime.Now.Date.AddDays(1);
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndinTime;
            var sourceList = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = StockUsers.GetStockUser().UserId, HotelCode = StockUsers.GetStockUser().HotelCode });
            // The "全部" entry goes at index 0 with a null SiteCode and is selected by default.
            sourceList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
            this.source.ItemsSource = sourceList;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;
            this.state.ItemsSource = new List<string> { "全部", "已结", "未结" };
            this.state.SelectedIndex = 0;

            //get subject complex binding
            this.cb_classify.Items.Clear();
            YUSubjectionClassify rCondition = new YUSubjectionClassify();
            rCondition.SubjectType = ALMERO.Common.Constants.DWLX;
            foreach (YUSubjectionClassify item in SynthesisReportConnect.SearchYUSubjectionClassifyList(rCondition))
            {
                this.cb_classify.Items.Add(item.Copy());
            }
            // Inserted after the loop so the null-TypeCode "全部" entry sits first, ahead of the
            // loaded classifications.
            this.cb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            this.cb_classify.SelectedIndex = 0;
        }

        // 报表绑定
        private void Load_Reprot()
        {
            // The report file is looked up under the AR folder, using the layout name chosen in
            // the constructor.
            crp.DisplayReport(ReportViewer, @"AR\" + reportName, siteName);
        }

        /// <summary>
        /// 报表数据
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            BeginTime = DateTime.Now.Date;
            EndinTime = DateTime.Now.Date.AddDays(1);
            // The date pickers can only be read on the UI thread. Dispatcher.Invoke runs this
            // synchronously there. If either date is empty, both are reset to today and tomorrow.
            Action action = new Action(() =>
            {
                if (bt.SelectedDate == null || et.SelectedDate == null)
                {
                    this.bt.SelectedDate = DateTime.Now.Date;
                    this.et.SelectedDate = DateTime.Now.Date.AddDays(1);
                }
                BeginTime = Convert.ToDateTime(bt.SelectedDate);
                EndinTime = Convert.ToDateTime(et.SelectedDate);
            });
            base.Dispatcher.Invoke(action);
            // The report requests each data set by name. DataSet1 gets the detail rows and
            // DataSet2 gets the date range. Any other name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            else
                return null;
        }

        private object load_data()
        {
            // IsAll is set on every load, so the query always matches the layout picked in the
            // constructor.
            Par.IsAll = _isAll;
            return SynthesisReportConnect.SelectUnitGuaRptDetail(Par);
        }

        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            // Value does not throw here, because both the initializer and the search click always
            // assign these dates.
            model.StartTime = Par.StartTime.Value;
            model.EndTime = Par.EndTime.Value;
            list.Add(model);
            return list;
        }

        #endregion

        #region click event
        // 查询
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Par.CreaterName = creater.Text;
            Par.Unitname = unitName.Text;
            Par.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
            // If no date is picked, Convert.ToDateTime on the null value yields DateTime.MinValue.
            Par.StartTime = Convert.ToDateTime(bt.SelectedDate);
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
            Par.SettleStr = state.SelectedItem.ToString();
            Par.ClassifyCode = (this.cb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
            // The report is redisplayed so its data callbacks run again with the updated Par.
            Load_Reprot();
        }

        // 导出
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // The export title is fixed. The second argument is 1 in all-site mode and 0
            // otherwise.
            crp.ExprtOut("单位挂账明细表", _isAll ? 1 : 0);
        }
        #endregion

        public class ComboBoxItem
        {
            public string Text { get; set; }
            public object Value { get; set; }
            /// <summary>
            /// A combo box without a display path shows Text, because that is what ToString
            /// returns.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
