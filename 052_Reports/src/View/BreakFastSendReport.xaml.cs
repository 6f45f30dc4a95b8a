/*
 * Lists breakfast vouchers in the 发放 state between two chosen days at the report hotel. The
 * constructor looks up the hotel name, sets both pickers to today and renders the layout.
 * CommReport's callback answers DataSet1 with the vouchers in PAR's range and any other request
 * with a one-row header of the dates and hotel name. Each picker updates one end of PAR, preview
 * re-renders, and export hands the report to CommReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonEnums = Common.CommonEnums;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Common;
using System.Windows.Controls;
using System.Windows;
using ALMERO.Common.Report;

namespace Reports.View
{
    public partial class BreakFastSendReport : UserControl
    {
        string hotelName = string.Empty;
        /// <summary>
        /// Defaults to today at 00:00 through tomorrow at 00:00, which matches both pickers showing
        /// today.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), EndTime = DateTime.Now.Date.AddDays(1) };
        //报表处理对象
        private CommReport crp = new CommReport();
        private string reportPath = "Reports\\AR\\BreakFastSendReport.rdlx";

        public BreakFastSendReport()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // First() throws if no hotel matches the report hotel code, which stops the
            // constructor.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = DateTime.Now.ToShortDateString();
            EndDate.DateTimeText = DateTime.Now.ToShortDateString();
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
            // Only issued-state vouchers inside the range are listed, limited to the report hotel
            // by HotelCode.
            return ServiceConnect.UserConnect.SearchBreakfastVoucherPage(new MELREVIO.Server.Models.User.TUBreakfastVoucher { HotelCode = PAR.HotelCode, State = "发放", Validdate1 = PAR.StartTime, Valid_date = PAR.EndTime }, null).List;
        }

        private object GetDateData()
        {
            List<ReportDateModel> datemodel = new List<ReportDateModel>();
            ReportDateModel dateitem = new ReportDateModel();
            // .Value throws if a date is null. With the shown code, PAR's dates come from the
            // initializer or from Convert.ToDateTime, so neither is null.
            dateitem.StartTime = PAR.StartTime.Value;
            dateitem.EndTime = PAR.EndTime.Value;
            dateitem.HotelName = hotelName;
            datemodel.Add(dateitem);
            return datemodel;
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("早餐券发放明细", 0);
        }



        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Parsed with the current culture, and text that is not a date throws FormatException.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // One day is added so that records from the chosen end day are included. Picking day D
            // for both ends gives D at 00:00 to D+1 at 00:00. Nothing here checks that the end
            // comes after the start.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).AddDays(1);
        }

    }
}
