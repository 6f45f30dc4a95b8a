/*
 * Shows a monthly operating-income analysis report for a range that defaults to the first day of
 * the current year through yesterday. Load_Reprot reads the date pickers and resolves a hotel name
 * for the header. It then looks up business records for the first and last day to set
 * business-time bounds, and asks the report helper to render the layout. The helper then calls
 * Crp_OnLoadData for each dataset the layout needs, and that handler passes the request to
 * load_data or GetDateData. Both of those read the business-time fields that Load_Reprot set, so
 * Load_Reprot must run before the report asks for data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports;

using Model.HotelModels;
using System.Collections.ObjectModel;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Common;
using MELREVIO.Server.NewModel.Common;
namespace Reports.View
{
    /// <summary>
    /// 营业收入分析表(月) - 默认查询当年1月1日到前一天的数据
    /// </summary>
    public partial class AnalysisIncomeForMonthReport : UserControl
    {
        /// <summary>
        /// Report helper that renders the layout into the viewer and raises OnLoadData with the
        /// data source and dataset names it needs; one instance is reused on every refresh.
        /// </summary>
        CommReport crp = new CommReport();
        DateTime? beginDate = null;
        DateTime? endDate = null;
        /// <summary>
        /// Business-day bounds are written by Load_Reprot and read later by both dataset callbacks.
        /// </summary>
        private DateTime BeginBusinessTime; // 开始营业时间
        private DateTime EndBusinessTime;   // 结束营业时间


        public AnalysisIncomeForMonthReport()
        {
  
            // The default range leaves out today, so only completed business days are shown.
            beginDate = new DateTime(DateTime.Now.Year, 1, 1);
            endDate = DateTime.Now.Date.AddDays(-1);
             
            InitializeComponent();
            EndDate.SelectedDate = endDate;
            BeginDate.SelectedDate = beginDate;

            // The handler is subscribed before the first Load_Reprot so the initial render's data
            // requests reach it.
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        #region Load
        private void Load_Reprot()
        {
            // A picker overrides the stored date only when it has a value, so a cleared picker
            // keeps the previous date.
            if (BeginDate.SelectedDate.HasValue)
            {
                beginDate = BeginDate.SelectedDate;
            }
            if (EndDate.SelectedDate.HasValue)
            {
                endDate = EndDate.SelectedDate;
            }

            string hotelName = string.Empty;
            string defaultCode = User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(defaultCode))
            {
                hotelName = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel() { HotelCode = defaultCode }).FirstOrDefault().Name;
            }
            else
            {
                hotelName = User.GetHotel().Name;
            }
 
            // Business records for the first and last day let the range follow actual business
            // open and close times instead of calendar midnights.
            ObservableCollection<HBusinessReports> hBusinessReportsBeginDate =
                    ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness() { BusinessDate = beginDate });
            ObservableCollection<HBusinessReports> hBusinessReportsEndDate =
                     ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness() { BusinessDate = endDate });
            
            if (hBusinessReportsBeginDate.Count > 0)
            {
                
                BeginBusinessTime = hBusinessReportsBeginDate.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                
                // With no business record, the start bound falls back to midnight at the start of
                // the begin date.
                BeginBusinessTime = beginDate.Value;
            }

            if (hBusinessReportsEndDate.Count > 0)
            {
               
                EndBusinessTime = hBusinessReportsEndDate.First().TuBusiness.BusinessEndDatetime.Value;
            }
            else
            {
               
                // The fallback end is midnight after the end date, so the whole last day is
                // covered; for example, an end on the 5th gives the start of the 6th.
                EndBusinessTime = endDate.Value.AddDays(1);
            }
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AnalysisIncomeForMonthRpt.rdlx",hotelName, null);
        }



        object Crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 carries the income rows and DataSet2 a single row with the period bounds;
            // any other name gets null.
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
        private object GetDateData()
        {
            // The pickers are read through the dispatcher so they are accessed on the control's
            // thread; Invoke waits until the read finishes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate.HasValue) beginDate = BeginDate.SelectedDate;
                if (EndDate.SelectedDate.HasValue) endDate = EndDate.SelectedDate;
            }));

            // The row holds only the business-time bounds, so it reflects the values from the most
            // recent Load_Reprot.
            List<ReportDateModel> result = new List<ReportDateModel>();
            ReportDateModel models = new ReportDateModel();
            models.StartTime = BeginBusinessTime;
            models.EndTime = EndBusinessTime;
            result.Add(models);
            return result;
        }
        private object load_data()
        {

            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate.HasValue) beginDate = BeginDate.SelectedDate;
                if (EndDate.SelectedDate.HasValue) endDate = EndDate.SelectedDate;
            }));
            // Sends both the calendar dates and the business-time bounds, filtered by the report
            // hotel code.
            return ServiceConnect.HotelConnect.SearchAnalysisIncomeForMonthRpt(new ReportInPutPar
            {
                StartTime = beginDate,
                EndTime = endDate,
                HotelCode = CommonEnums.ReportHotelCode,
                BeginBusinessTime = BeginBusinessTime,
                EndBusinessTime = EndBusinessTime
            });
        }
        #endregion


        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("营业收入分析表（月）",0);
        }
    }
}
