/*
 * Lists breakfast vouchers in the 回收 state for one chosen day at the report hotel. The constructor
 * looks up the hotel name and renders the layout at once. CommReport's callback answers DataSet1
 * with the vouchers in PAR's range and any other request with a one-row header of the dates and
 * hotel name. Picking a date moves PAR to that day, preview re-renders, and export hands the
 * report to CommReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonEnums = Common.CommonEnums;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.User;
using MELREVIO.Server.NewModel.Common;
using Reports.ReportModels;
using System.Windows.Controls;
using System.Windows;
using ALMERO.Common.Report;

namespace Reports.View
{
    public partial class BreakFastRecycleRpt : UserControl
    {
        string hotelName = string.Empty;
        /// <summary>
        /// Defaults to a one-day window from today at 00:00 to tomorrow at 00:00, used until a date
        /// is picked.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1) };
        //报表处理对象
        private CommReport crp = new CommReport();
        private string reportPath = "Reports\\AR\\BreakFastRecycleRpt.rdlx";

        public BreakFastRecycleRpt()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            // Shows today's date in the picker, the same day the default PAR window covers.
            BeginDate.DateTimeText = DateTime.Now.ToShortDateString();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else
            {
                // Every request other than DataSource1/DataSet1 gets the header row, not null.
                return GetDateData();
            }
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        private object load_data()
        {
            // The range goes to the service as Validdate1 for the start and Valid_date for the
            // end.
            return ServiceConnect.UserConnect.SearchBreakfastVoucher(new TUBreakfastVoucher { State = "回收", HotelCode = CommonEnums.ReportHotelCode, Validdate1 = PAR.StartTime.Value, Valid_date = PAR.EndTime.Value });
        }

        private object GetDateData()
        {
            List<ReportDateModel> datemodel = new List<ReportDateModel>();
            ReportDateModel dateitem = new ReportDateModel();
            dateitem.StartTime = PAR.StartTime.Value;
            dateitem.EndTime = PAR.EndTime.Value;
            dateitem.HotelName = hotelName;
            datemodel.Add(dateitem);
            return datemodel;
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("早餐券回收明细表", 0);
        }



        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The text is parsed with the current culture, and text that is not a date throws
            // FormatException. Picking a day D gives D at 00:00 to D+1 at 00:00 when the text has
            // no time part.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
            PAR.EndTime = Convert.ToDateTime(BeginDate.DateTimeText).AddDays(1);
        }
    }
}
