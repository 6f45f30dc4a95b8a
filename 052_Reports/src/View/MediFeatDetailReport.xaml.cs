/*
 * Shows an agency performance detail report per salesman over a date range, backed by a shared
 * ReportInPutPar filter object named PAR. PAR starts at the current month to date. The date
 * pickers and the salesman combo box update its start, end and creator fields, and the load button
 * first passes it to SalesComm.SetPar with the wp1 panel. CommReport then calls crp_OnLoadData for
 * each data set: DataSet1 is filled by a service query that takes PAR, and DataSet2 gets a single
 * row echoing the date range and hotel name for the report header.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ALMERO.Common.Report;
using Common;
using Microsoft.Practices.Prism.Regions;
using MELREVIO.Server.Models.Utils;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;
using System.Printing;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using MELREVIO.Server.NewModel.Common;
using Reports.ReportCommon;

namespace Reports.View
{
    /// <summary>
    /// 销售员--中介业绩明细表
    /// </summary>
    public partial class MediFeatDetailReport : UserControl
    {
        CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\MediFeatDetailReport.rdlx";
        private string hotelName = string.Empty;
        /// <summary>
        /// The default range runs from midnight on the first of the current month to the last
        /// second of today. For example, at 10:00 on the 15th it covers the 1st at 00:00:00 through
        /// the 15th at 23:59:59.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1),
        };
        #region 构造方法
        public MediFeatDetailReport()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // The handler is attached before the first DisplayReport so the initial data requests
            // are answered.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            // The pickers show PAR's default range, so what is displayed matches the filter used
            // for the first draw.
            this.BeginDate.DateTimeText = PAR.StartTime.ToString();
            this.EndDate.DateTimeText = PAR.EndTime.ToString();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
            SalesComm.SetSalesWrapPanel(wp1);
        }
        #endregion

        /// <summary>
        /// 加载报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // SalesComm.SetPar receives the panel and PAR before the redraw, so the data callbacks
            // read PAR as that call leaves it.
            SalesComm.SetPar(wp1, PAR);
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        #region  查询数据
        object crp_OnLoadData(ALMERO.Common.Report.ReportDataSet rds)
        {
            object obj;
            // Any other data source or data set name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                obj = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                obj = GetDateData();
            }
            else
            {
                obj = null;
            }
            return obj;
        }

        object load_data()
        {
            // The whole filter object is sent to the service, so every field set on PAR affects
            // the result.
            return ServiceConnect.HotelConnect.SelectMediFeatDetailReport(PAR);
        }

        /// <summary>
        /// 获取查询时间
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            // Builds the single header row from PAR's range. Reading .Value requires both times to
            // be set.
            ReportDateModel model = new ReportDateModel()
            {
                StartTime = PAR.StartTime.Value,
                EndTime = PAR.EndTime.Value,
                HotelName = hotelName,
            };
            list.Add(model);
            return list;
        }
        #endregion

        #region 另存
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("销售员--中介业绩明细表", 0);
        }
        #endregion

        /// <summary>
        /// 开始日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BeginDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The start time is used as parsed, without being moved to the start of the day.
            // Convert.ToDateTime throws FormatException when the text cannot be parsed.
            PAR.StartTime = Convert.ToDateTime(this.BeginDate.DateTimeText);
        }

        /// <summary>
        /// 结束日期
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EndDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The end is moved to the last second of the chosen day, so that whole day is
            // included. For example, choosing the 20th at any time gives the 20th at 23:59:59.
            PAR.EndTime = Convert.ToDateTime(this.EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
        /// <summary>
        /// 销售员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void salesman_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBoxItem r = (sender as RadComboBox).SelectedItem as ComboBoxItem;

            // The cast to ComboBoxItem gives null when the selected item is of another type or
            // nothing is selected; a null item or null value clears the
            // salesman filter.
            if (r != null && r.Value != null)
                PAR.Creater = r.Value.ToString();
            else
                PAR.Creater = null;
        }
    }
}
