/*
 * Shows a one-day report for the user's hotel, with the day chosen in the BeginDate picker.
 * Picking a date updates the shared ReportInPutPar at once to run from that midnight to the next.
 * The search button only redisplays, so the callbacks read the last picked date. DataSet1 comes
 * from SelectBreakFastDayReport with PAR, and every other dataset request gets a one-row range
 * carrying the hotel name.
 */
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SynthesisReport.ReportModels;
using SynthesisReport.ReportCommon;

namespace SynthesisReport.View
{
    /// <summary>
    /// SynthesisBreakFastDayReport.xaml 的交互逻辑
    /// </summary>
    public partial class SynthesisBreakFastDayReport : UserControl
    {
        #region 变量

        string hotelName;

        string reportPath;

        /// <summary>
        /// Query shared by the picker handler, load_data and GetDateData; StartTime and EndTime
        /// always stay one day apart.
        /// </summary>
        ReportInPutPar PAR;

        CommReport crp;
        #endregion

        #region 构造
        public SynthesisBreakFastDayReport()
        {
            hotelName = string.Empty;
            reportPath = "AR\\BreakFastDayReport.rdlx";
            // Defaults to today at midnight through tomorrow at midnight.
            PAR = new ReportInPutPar()
            {
                StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1),
                HotelCode = StockUsers.GetStockUser().HotelCode,
            };

            crp = new CommReport();


            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);

            hotelName = StockUsers.GetStockUser().HotelName;

            // Puts the picker on the same day that PAR starts with, so the first display and the
            // picker agree.
            BeginDate.SelectedDate = PAR.StartTime;

            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }

        #endregion
        /// <summary>
        /// 数据1
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // Any request other than DataSource1/DataSet1 is answered with the date row, whatever
            // its names.
            if ((rds.DataSource == "DataSource1") && (rds.DataSet == "DataSet1"))
            {
                return load_data();
            }
            else
            {
                return GetDateData();
            }
        }

        /// <summary>
        /// No fields are read here, because the dates were already copied into PAR when the picker
        /// changed.
        /// </summary>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName, null);
        }

        object load_data()
        {
            return SynthesisReportConnect.SelectBreakFastDayReport(PAR);
        }

        object GetDateData()
        {
            List<ReportDateModel> lst = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = PAR.StartTime.Value;
            model.EndTime = PAR.EndTime.Value;
            // The hotel name travels in the date row alongside the range.
            model.HotelName = hotelName;
            lst.Add(model);
            return lst;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("早餐券发放日报", 1);
        }

        private void BeginDate_SelectionChanged(object sender, object e)
        {
            // A null picker converts to DateTime.MinValue. The end is always the next day: picking
            // the 10th covers midnight of the 10th to midnight of the 11th.
            PAR.StartTime = Convert.ToDateTime(BeginDate.SelectedDate);
            PAR.EndTime = Convert.ToDateTime(BeginDate.SelectedDate).AddDays(1);
        }

    }
}
