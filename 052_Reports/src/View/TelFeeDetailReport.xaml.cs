/*
 * Shows a telephone call-fee detail report filtered by date range and extension number. The
 * constructor sets PAR to run from the first day of the current month to the last second of today,
 * fills the pickers and param from it, looks up the hotel name and displays the report. For
 * DataSet1, load_data copies the current control values into param and fetches call-fee rows.
 * DataSet2 gets one header row built from PAR. Picker changes update PAR, and the refresh button
 * displays the report again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Reports;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using System.Data;
using MELREVIO.Server.Models;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using Common;
using MELREVIO.Server.Models.Hotel;

namespace Reports.View
{
    /// <summary>
    /// TelFeeDetailReport.xaml 的交互逻辑
    /// </summary>
    public partial class TelFeeDetailReport : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = @"Reports\AR\TelFeeDetailRpt.rdlx";
        string hotelName = string.Empty;
        DateTime? beginDate;
        DateTime? endDate;
        string extentionNumber = string.Empty;
        /// <summary>
        /// ConsumeTime2 is the midnight after today minus one second, which is 23:59:59 today.
        /// </summary>
        THAccounts PAR = new THAccounts() { HotelCode = Common.User.GetHotel().HotelCode, ConsumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), ConsumeTime2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        Hashtable param = new Hashtable();
        public TelFeeDetailReport()
        {           
            this.InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            // First() throws unless the service returns at least one hotel for the report hotel
            // code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode}).First().Name;
			BeginDate.DateTimeText = PAR.ConsumeTime.ToString();
			EndDate.DateTimeText = PAR.ConsumeTime2.ToString();
			// These entries are only defaults; load_data overwrites all three before each query.
			param.Add("StartTime", PAR.ConsumeTime);
            param.Add("EndTime", PAR.ConsumeTime2);
            param.Add("ExtentionNumber", txt_extention.Text);
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();

            }

            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();

            }
            else
            {
                return null;
            }
        }
        object load_data()
        {
            // The controls are read on the UI thread through the dispatcher, because the data
            // callback may run on another thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
                extentionNumber = txt_extention.Text;
            }));
            param["StartTime"] = beginDate;
            param["EndTime"] = endDate;
            param["ExtentionNumber"] = extentionNumber;
            List<MELREVIO.Server.NewModel.User.TUCallFee> list = ServiceConnect.UserConnect.SearchUCallFeeForRpt(param);
            foreach (MELREVIO.Server.NewModel.User.TUCallFee pr in list)
            {
                pr.SCallTime = getTimeBySeconds(pr.CallTime.Value);
            }
            return list;
        }
        string getTimeBySeconds(int seconds)
        {
            // Splits the seconds into hours, minutes and a remainder, padding each to two digits.
            // For example, 3725 gives 1 hour with 125 left, then 2 minutes and 5 seconds, so
            // "01:02:05". Input of zero or less gives "00:00:00".
            int hour = 60 * 60;
            int minute = 60;
            if (seconds <= 0) return "00:00:00";
            int reHour = seconds / hour;
            if (reHour > 0)
            {
                seconds = seconds - reHour * hour;
            }
            int reMinute = seconds / minute;
            if (reMinute > 0)
            {
                seconds = seconds - reMinute * minute;
            }
            return (reHour >= 10 ? reHour.ToString() : "0" + reHour.ToString()) + ":" + (reMinute >= 10 ? reMinute.ToString() : "0" + reMinute.ToString()) + ":" + (seconds >= 10 ? seconds.ToString() : "0" + seconds.ToString());
        }
        object GetDateData()
        {
            // Header dataset: a single row with the PAR range and the hotel name.
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = PAR.ConsumeTime.Value;
            model.EndTime = PAR.ConsumeTime2.Value;
            model.HotelName = hotelName;
            list.Add(model);
            return list;
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("电话记录明细报表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Keeps PAR in step with the picker text, so the header shows the chosen range.
            PAR.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.ConsumeTime2 = Convert.ToDateTime(EndDate.DateTimeText);
        }

		private void RadButton_Click(object sender, RoutedEventArgs e)
		{
			
			// Displaying the report again makes it request its datasets again, so the current
			// filters are read.
			crp.DisplayReport(ReportViewer, reportPath, hotelName);
		}
 }
}
