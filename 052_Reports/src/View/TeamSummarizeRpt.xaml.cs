/*
 * Shows a team account summary report for the report hotel in an ActiveReports viewer and exports
 * it. The constructor sets the pickers to run from the first of the current month to the last
 * second of today, and renders the report once; the query button renders it again. For each
 * dataset the report helper requests, the callback copies the check-in range, team name and client
 * name into a shared filter on the UI thread. It then returns either the summary rows from the
 * user service or a one-row date header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GrapeCity.ActiveReports;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using NewHotel=MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.Models.User;

namespace Reports.View
{
    public partial class TeamSummarizeRpt : UserControl
    {
        CommReport crp = new CommReport();
        private string reportPath = "Reports\\AR\\TeamSummarizeRpt.rdlx";
        private String hotelName = string.Empty;
        /// <summary>
        /// Filter with the report hotel code. Its check-in times, team name and customer are
        /// written again on each data request.
        /// </summary>
        private TUTeam PAR = new TUTeam() { Hotelcode = Common.CommonEnums.ReportHotelCode };
        private DateTime? begintime;
        private DateTime? endtime;

        public TeamSummarizeRpt()
        {
            InitializeComponent();
            crp.OnLoadData += OnLocateDataSource;
            // First() throws if no hotel has the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(
                   new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            init();
        }
        /// <summary>
        /// 载入报表数据
        /// </summary>
        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("团队账务汇总表", 0);
        }
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }
        private void init()
        {
            var tmpDate = DateTime.Now;

            var firstDate = new DateTime(tmpDate.Year, tmpDate.Month, 1);
            // Tomorrow at midnight; subtracting one second below gives 23:59:59 today as the
            // default end of the check-in range.
            var lastDate = new DateTime(tmpDate.Year, tmpDate.Month, tmpDate.Day).AddDays(1);
            BeginDate.SelectedValue = firstDate;
            EndDate.SelectedValue = lastDate.AddSeconds(-1);

            Load_Reprot();
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Invoke blocks until the UI thread has copied the control values, so the query below
            // sees this load's filter.
            this.Dispatcher.Invoke(new Action(
                () =>
                {
                    PAR.StartInTime = BeginDate.SelectedValue;
                    PAR.EndInTime = EndDate.SelectedValue;
                    PAR.TeamName = TeamName.Text;
                    PAR.Customer = ClientName.Text;
                }));
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else return null;
        }
        private object load_data()
        {
            // This report's rows come from the user service rather than the hotel service, using
            // the filled TUTeam filter.
            return ServiceConnect.UserConnect.SearchTeamSummarizeRpt(PAR);
        }
        private object GetDateData()
        {
            // A one-item list, so the DataSet2 header binds to a single start and end pair.
            List<ReportDateModel> lists = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            // A cleared picker leaves its nullable time empty, so the default DateTime is used.
            model.StartTime = PAR.StartInTime.GetValueOrDefault();
            model.EndTime = PAR.EndInTime.GetValueOrDefault();
            lists.Add(model);

            return lists;

        }

    }
}
