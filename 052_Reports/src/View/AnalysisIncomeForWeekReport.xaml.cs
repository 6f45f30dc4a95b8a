/*
 * Shows a weekly income analysis report for a chosen date range and lets the user export it. The
 * constructor sets default dates, subscribes to the report's data callback and calls Load_Reprot,
 * and the search button repeats that call. Load_Reprot reads the pickers, works out
 * BeginBusinessTime and EndBusinessTime from the hotel's business records, and asks CommReport to
 * display the report file. The report then pulls DataSet1 through load_data and DataSet2 through
 * GetDateData. Both depend on the date fields that Load_Reprot has just set.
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
    public partial class AnalysisIncomeForWeekReport : UserControl
    {
        CommReport crp;
        DateTime? beginDate;
        DateTime? endDate;
        /// <summary>
        /// Shared by the data query and the DataSet2 row; they are set only in Load_Reprot.
        /// </summary>
        DateTime BeginBusinessTime;
        DateTime EndBusinessTime;
        public AnalysisIncomeForWeekReport()
        {
            crp = new CommReport();
            
            // Defaults to the month to date, e.g. on the 17th the range runs from the 1st to the
            // 16th.
            beginDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            endDate = DateTime.Now.Date.AddDays(-1);
            InitializeComponent();
            EndDate.SelectedDate = endDate;
            BeginDate.SelectedDate = beginDate;
            // Both pickers stop at yesterday, so today can never be chosen.
            EndDate.SelectableDateEnd = endDate;
            BeginDate.SelectableDateEnd = endDate;

            // Subscribing before Load_Reprot runs means the first display can already request
            // data.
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
            // Only DataSet1 (income rows) and DataSet2 (time bounds) of DataSource1 are served;
            // other requests return null.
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
            string HotelName = string.Empty;
            string hc = User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(hc))
                HotelName = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel { HotelCode = hc }).FirstOrDefault().Name;
            else
                HotelName = User.GetHotel().Name;
            // The business record for each chosen date supplies the exact start and end times of
            // the range.
            ObservableCollection<HBusinessReports> BeginBusinessList = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness { BusinessDate = beginDate });
            ObservableCollection<HBusinessReports> EndBusinessList = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness { BusinessDate = endDate });
            if (BeginBusinessList.Count > 0)
            {
                BeginBusinessTime = BeginBusinessList.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                // With no business record, the bounds fall back to midnight of beginDate and the
                // midnight after endDate, e.g. an end date of the 16th gives the 17th at 00:00.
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
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AnalysisIncomeForWeekRpt.rdlx", HotelName);

        }

        private List<ReportDateModel> GetDateData()
        {

            // Picker values are read on the control's dispatcher thread, because WPF controls may
            // only be touched there, while the report may call back on another thread.
            Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedValue.HasValue)
                    beginDate=BeginDate.SelectedValue;
                if (EndDate.SelectedValue.HasValue)
                    endDate=EndDate.SelectedValue;
            }));
            List<ReportDateModel> list = new List<ReportDateModel>();

            // A single row carries the business-time bounds from the last Load_Reprot call; the
            // date refresh above leaves them as they were.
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
            // The query gets both the calendar dates and the business-time bounds, plus the report
            // hotel code from CommonEnums.
            return ServiceConnect.HotelConnect.SearchAnalysisIncomeForWeekRpt(new ReportInPutPar { StartTime = beginDate, EndTime = endDate, HotelCode = CommonEnums.ReportHotelCode, BeginBusinessTime = BeginBusinessTime, EndBusinessTime = EndBusinessTime });
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {

            // Exports through CommReport with the weekly report's title string.
            crp.ExprtOut("营业收入分析表（星期）", 0);
        }
    }
}
