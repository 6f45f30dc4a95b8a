/*
 * Shows a daily income analysis report for a chosen date range and lets the user export it. The
 * constructor sets default dates, subscribes to the report's data callback and calls Load_Reprot,
 * and the search button calls it again. Load_Reprot reads the pickers, turns the dates into
 * BeginBusinessTime and EndBusinessTime, and hands the report file to CommReport for display. When
 * the report asks for data, DataSet1 is served by load_data and DataSet2 by GetDateData, and both
 * read the shared date fields. Load_Reprot must therefore set those fields before the report is
 * displayed.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Common;
using System.Collections.Generic;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using System.Collections.ObjectModel;
using Model.HotelModels;

namespace Reports.View
{
    public partial class AnalysisIncomeForDayReport : UserControl
    {
        CommReport crp;
        DateTime? beginDate;
        DateTime? endDate;
        /// <summary>
        /// Business-time bounds worked out by Load_Reprot from the hotel's business records; both
        /// the data query and the DataSet2 row use them.
        /// </summary>
        DateTime BeginBusinessTime;
        DateTime EndBusinessTime;
        public AnalysisIncomeForDayReport()
        {
            crp = new CommReport();

            // Defaults to an eight-day window ending yesterday: on the 10th, begin is the 2nd and
            // end is the 9th.
            beginDate = DateTime.Now.Date.AddDays(-8);
            endDate = DateTime.Now.Date.AddDays(-1);
            InitializeComponent();
            EndDate.SelectedDate = endDate;
            BeginDate.SelectedDate = beginDate;
            // Capping both pickers at yesterday keeps today out of any range the user can pick.
            EndDate.SelectableDateEnd = endDate;
            BeginDate.SelectableDateEnd = endDate;

            // Subscribing before the first Load_Reprot call lets the report's data requests reach
            // Crp_OnLoadData.
            crp.OnLoadData += Crp_OnLoadData;


            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {

            Load_Reprot();

        }        

        /// <summary>
        /// 报表数据行
        /// </summary>
        protected object Crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 carries the income rows and DataSet2 the single row of time bounds; any
            // other dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private void Load_Reprot() {
            if (BeginDate.SelectedValue.HasValue)
                beginDate = BeginDate.SelectedValue;
            if (EndDate.SelectedValue.HasValue)
                endDate = EndDate.SelectedValue;
            
            string HotelName=string.Empty;
            string hc = User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(hc))
                HotelName = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel { HotelCode = hc }).FirstOrDefault().Name;
            else
                HotelName = User.GetHotel().Name;
            // Each chosen date is looked up as a business date: the first record's start time
            // opens the range, and the end record's end time closes it.
            ObservableCollection<HBusinessReports> BeginBusinessList = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness { BusinessDate = beginDate });
            ObservableCollection<HBusinessReports> EndBusinessList = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness { BusinessDate = endDate });
            if (BeginBusinessList.Count > 0)
            {
                BeginBusinessTime = BeginBusinessList.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                // With no business record, the bounds fall back to calendar days: midnight of
                // beginDate, and midnight after endDate, so an end date of the 9th gives the 10th
                // at 00:00.
                BeginBusinessTime = beginDate.Value;
            }
            if (EndBusinessList.Count > 0)
            {
                EndBusinessTime = EndBusinessList.First().TuBusiness.BusinessEndDatetime.Value;
            }
            else
            {
                EndBusinessTime = endDate.Value.AddDays(1);
            }

            crp.DisplayReport(ReportViewer, "Reports\\AR\\AnalysisIncomeForDayRpt.rdlx", HotelName);

        }

        private List<ReportDateModel> GetDateData() {

            // Dispatcher.Invoke runs the picker reads on the control's UI thread, which WPF
            // controls require, even when the report asks for data from another thread.
            Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedValue.HasValue)
                    beginDate=BeginDate.SelectedValue;
                if (EndDate.SelectedValue.HasValue)
                    endDate=EndDate.SelectedValue;
            }));
            List<ReportDateModel> list = new List<ReportDateModel>();
            
            // Returns one row holding the bounds last computed by Load_Reprot; re-reading the
            // pickers above does not change them.
            ReportDateModel model = new ReportDateModel();

            model.StartTime = BeginBusinessTime;
            model.EndTime = EndBusinessTime;
            list.Add(model);
            return list;
        }

        private object load_data()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedValue.HasValue)
                    beginDate=BeginDate.SelectedValue;
                if (EndDate.SelectedValue.HasValue)
                    endDate=EndDate.SelectedValue;
            }));
            // Sends both the calendar dates and the business-time bounds to the server, with the
            // hotel code taken from CommonEnums.ReportHotelCode.
            return ServiceConnect.HotelConnect.SearchAnalysisIncomeForDayRpt(new ReportInPutPar { StartTime = beginDate, EndTime = endDate, HotelCode = CommonEnums.ReportHotelCode,BeginBusinessTime=BeginBusinessTime,EndBusinessTime=EndBusinessTime });
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            // Export goes through the same CommReport that displayed the report, using this title
            // string.
            crp.ExprtOut("营业收入分析表（天）", 0);



        }
    }
}
