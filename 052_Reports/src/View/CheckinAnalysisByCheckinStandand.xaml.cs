/*
 * Shows a check-in analysis report grouped by check-in standard for one business date. The
 * constructor hooks Crp_OnLoadData to the shared CommReport and then calls FillReportData, which
 * displays the rdlx layout under the logged-in user's hotel name. When the report asks for
 * DataSource1/DataSet1, load_data reads the date picker on its UI thread, falling back to
 * yesterday, and returns the hotel service's rows for that date. The query button runs
 * FillReportData again, and export goes through the same CommReport.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Server.Models.Hotel;
using Reports.ReportModels;
using MELREVIO.Shared;
using Common;

namespace Reports.View
{
    /// <summary>
    /// 入住分析表（按入住标准）
    /// @date:2015年2月12日
    /// </summary>
    public partial class CheckinAnalysisByCheckinStandand : UserControl
    {

        CommReport crp = new CommReport();

        string hotelName = string.Empty;

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public CheckinAnalysisByCheckinStandand()
        {
            InitializeComponent();
            // The handler is attached before FillReportData so that data requests made while the
            // report is displayed reach Crp_OnLoadData.
            crp.OnLoadData += Crp_OnLoadData;
            FillReportData();
        }

        /// <summary>
        /// 填充
        /// @date:2015年2月12日
        /// </summary>
        private void FillReportData()
        {

            try
            {
                // The hotel name is read again on every display, so the header follows the user's
                // current hotel.
                hotelName = User.GetHotel().Name;

                crp.DisplayReport(ReportViewer, "Reports\\AR\\CheckinAnalysisByCheckinStandand.rdlx", hotelName);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 报表递归方法
        /// @date:2015年2月12日
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Only this source and dataset pair gets data; any other dataset the layout names gets
            // null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 加载数据
        /// @date:2015年2月12日
        /// </summary>
        /// <returns>分析数据集</returns>
        public object load_data()
        {
            var result = new List<CheckinAnalysisByStandardModel>();
            // Default business date is midnight of the previous day, whatever time the report is
            // run.
            DateTime selectDate = DateTime.Now.Date.AddDays(-1);
            // The picker is a WPF control and must be read on its own thread; Invoke blocks until
            // the lambda runs, so selectDate is settled before the service call.
            Date.Dispatcher.Invoke(new Action(() =>
            {
                if (Date.SelectedDate != null)
                {
                    selectDate = Convert.ToDateTime(Date.SelectedDate);
                }
                else
                {
                    // With no date chosen, yesterday is written back into the picker so it shows
                    // the date actually used; selectDate keeps its default.
                    Date.SelectedDate = DateTime.Now.Date.AddDays(-1);
                }
            }));

            var query = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant { Code = Common.Constants.YRJZ, HotelCode = Common.CommonEnums.ReportHotelCode }).FirstOrDefault().FirstValue;

            // Rows are filtered by business date, the report hotel code and IsDisable = 0, and the
            // service result is returned as the dataset unchanged.
            var checkinAnalysisList = ServiceConnect.HotelConnect.SearchHCheckinAnalysisByStandand(new THCheckinAnalysisByStandand { BusinessDate = selectDate, HotelCode = Common.CommonEnums.ReportHotelCode, IsDisable = 0 });
            
            return checkinAnalysisList;
        }

        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入住分析表-按入住标准");
        }

        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Redisplaying makes load_data read the picker again, so a newly chosen date takes
            // effect.
            FillReportData();
        }

    }
}
