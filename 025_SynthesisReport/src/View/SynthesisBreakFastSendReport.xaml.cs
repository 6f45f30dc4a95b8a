/*
 * Shows the breakfast-voucher report filtered to the state "发放" between two independently picked
 * times. CommReport renders the report and calls crp_OnLoadData per dataset, which builds its
 * query from PAR. Each picker rewrites one end of PAR, and only RadButton_Click redisplays the
 * report with the new range.
 */
using System;
using System.Collections.Generic;
using ALMERO.Common.Report;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SynthesisReport.ServerConnect;
using MELREVIO.Server.Models.User;
using SynthesisReport.ReportModels;
using MELREVIO.Server.NewModel.Common;

namespace SynthesisReport.View
{
    /// <summary>
    /// SynthesisBreakFastSendReport.xaml 的交互逻辑
    /// </summary>
    public partial class SynthesisBreakFastSendReport : UserControl
    {
        #region 属性
        private string hotelName = string.Empty;
        private readonly string reportPath = "AR\\BreakFastSendReport.rdlx";
        /// <summary>
        /// Defaults to today 00:00 through tomorrow 00:00 for the user's hotel; the constructor
        /// copies both values into the two pickers.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1), HotelCode = StockUsers.GetStockUser().HotelCode};
        CommReport crp = new CommReport();
        public SynthesisBreakFastSendReport()
        {
            InitializeComponent();
            // Attached before DisplayReport so the first render can already request data.
            crp.OnLoadData += crp_OnLoadData;
            hotelName = StockUsers.GetStockUser().HotelName;
            BeginDate.SelectedDate = PAR.StartTime;
            EndDate.SelectedDate = PAR.EndTime;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        #endregion
        /// <summary>
        /// 前台报表数据处理
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 of DataSource1 receives voucher rows; every other dataset gets the one-row
            // list of dates and hotel name.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            return GetDateData();
        }



        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }



        private object load_data()
        {
            // Calls the paged search with null as its second argument and keeps only its List. The
            // nullable times are passed as they are, without .Value.
            return SynthesisReportConnect.SearchBreakfastVoucherPage(new TUBreakfastVoucher() { State = "发放", Validdate1 = PAR.StartTime, Valid_date = PAR.EndTime ,HotelCode=PAR.HotelCode},null).List;

        }


        private object GetDateData()
        {
            var data = new List<ReportDateModel>();
            var temp = new ReportDateModel();
            // .Value does not throw after a picker change, because Convert.ToDateTime yields a
            // non-null DateTime, which is DateTime.MinValue for a cleared picker.
            temp.StartTime = PAR.StartTime.Value;
            temp.EndTime = PAR.EndTime.Value;
            temp.HotelName = hotelName;
            data.Add(temp);
            return data;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("早餐券发放明细表",1);
        }

        private void BeginDate_SelectionChanged(object sender, object e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.SelectedDate);
        }

        private void EndDate_SelectionChanged(object sender, object e)
        {
            // The picked value is used as is, with no day added, so the end bound is exactly what
            // the end picker holds.
            PAR.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
        }
    }
}
