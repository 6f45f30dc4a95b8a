/*
 * Shows the breakfast-voucher report filtered to the state "回收" for one day chosen in BeginDate.
 * The shared CommReport renders the report and calls crp_OnLoadData for each dataset it needs, and
 * that handler reads the one-day window held in PAR. The date picker only rewrites PAR;
 * RadButton_Click redisplays the report so the new day takes effect.
 */
using ALMERO.Common.Report;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SynthesisReport.View
{
    /// <summary>
    /// SynthesisBreakFastRecycleRpt.xaml 的交互逻辑
    /// </summary>
    public partial class SynthesisBreakFastRecycleRpt : UserControl
    {
        private string hotelName = string.Empty;
        private readonly string reportPath = "AR\\BreakFastRecycleRpt.rdlx";
        /// <summary>
        /// Starts as today 00:00 to tomorrow 00:00 for the current user's hotel;
        /// BeginDate_SelectionChanged later replaces both times together.
        /// </summary>
        private  ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1), HotelCode = StockUsers.GetStockUser().HotelCode };
        CommReport crp = new CommReport();
        public SynthesisBreakFastRecycleRpt()
        {
            InitializeComponent();
            // Attached before the first DisplayReport call, so the initial render already has its
            // data handler.
            crp.OnLoadData += crp_OnLoadData;
            hotelName = StockUsers.GetStockUser().HotelName;
            BeginDate.SelectedDate = PAR.StartTime;
            crp.DisplayReport(ReportViewer, reportPath,hotelName);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // Only DataSet1 of DataSource1 gets voucher rows; any other dataset the report asks
            // for receives the single date-and-hotel-name row.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            return GetDateData();
        }



        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Redisplaying is what applies a new date, because the picker handler only updates
            // PAR.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }



        private object load_data()
        {
            return SynthesisReportConnect.SearchBreakfastVoucher(new TUBreakfastVoucher() { State = "回收", HotelCode = PAR.HotelCode, Validdate1 = PAR.StartTime.Value, Valid_date = PAR.EndTime.Value });

        }


        private object GetDateData()
        {
            var data = new List<ReportDateModel>();
            var temp = new ReportDateModel();
            temp.StartTime = PAR.StartTime.Value;
            temp.EndTime = PAR.EndTime.Value;
            temp.HotelName = hotelName;
            data.Add(temp);
            return data;
        }


        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("早餐券回收明细表",1);
        }

        private void BeginDate_SelectionChanged(object sender, object e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // Always a one-day window: picking day D gives D to D+1 at the picked time of day, and
            // a cleared picker converts to DateTime.MinValue and the day after it.
            PAR.EndTime = Convert.ToDateTime(BeginDate.SelectedDate).AddDays(1);
        }
    }
}
