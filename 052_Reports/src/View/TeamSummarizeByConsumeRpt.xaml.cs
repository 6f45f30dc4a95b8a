/*
 * Shows a team accounting report grouped by consumption for the report hotel. A Hashtable, PAR,
 * carries the hotel code, begin and end times and team name to the user service. Its filter keys
 * start as null and are refreshed from the controls each time the report asks for data.
 * Load_Reprot passes the hotel name and report title as parameters, and one callback serves both
 * the rows (DataSet1) and a one-row date range (DataSet2).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// TeamSummarizeByConsumeRpt.xaml 的交互逻辑
    /// </summary>
    public partial class TeamSummarizeByConsumeRpt : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\TeamSummarizeByOrderRpt.rdlx";
        private DateTime? begintime;
        private DateTime? endtime;
        private string hotelName = string.Empty;
        /// <summary>
        /// All four keys are added up front, so later code sets them by indexer and never adds them
        /// again.
        /// </summary>
        Hashtable PAR = new Hashtable();
        public TeamSummarizeByConsumeRpt()
        {
            InitializeComponent();
            this.PAR.Add("HotelCode", CommonEnums.ReportHotelCode);
            this.PAR.Add("BeginTime", null);
            this.PAR.Add("EndTime", null);
            this.PAR.Add("TeamName", null);
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            this.hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            init();
        }

        private void Load_Reprot()
        {
            var pamam = new List<string> { this.hotelName, "团队账务统计表（按消费）" };
            crp.DisplayReport(ReportViewer, reportPath, "", pamam);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("团队账务统计表（按消费）");
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        /// <summary>
        /// 默认查询数据
        /// </summary>
        private void init()
        {
            // Default window is today 00:00:00 to 23:59:59. That is the start of tomorrow minus one
            // second.
            var _nowday = DateTime.Now;
            var begindate = _nowday.Date;
            var enddate = _nowday.Date.AddDays(1);
            this.BeginDate.SelectedValue = begindate;
            this.EndDate.SelectedValue = enddate.AddSeconds(-1);
            Load_Reprot();
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Dispatcher.Invoke runs the copy on the UI thread and waits for it to finish, so the
            // controls can be read even if the report engine calls this from another thread.
            Dispatcher.Invoke(new Action(() =>
            {
                this.PAR["BeginTime"] = this.BeginDate.SelectedValue;
                this.PAR["EndTime"] = this.EndDate.SelectedValue;
                // An empty team box sends an empty string, not null.
                this.PAR["TeamName"] = this.TeamName.Text;
            }));

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return this.load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return this.GetDateData();
            }
            else
            {
                return null;
            }
        }

        private object load_data()
        {
            // The hotel code, times and team name go to the service through PAR as last refreshed
            // by OnLocateDataSource.
            return ServiceConnect.UserConnect.SearchTeamAccountInfoRpt(this.PAR, 2);
        }

        private object GetDateData()
        {
            List<ReportDateModel> repList = new List<ReportDateModel>();
            var _rpt = new ReportDateModel();
            // Convert.ToDateTime returns DateTime.MinValue for a null value, so a cleared picker
            // shows MinValue in the range.
            _rpt.StartTime = Convert.ToDateTime(this.PAR["BeginTime"]);
            _rpt.EndTime = Convert.ToDateTime(this.PAR["EndTime"]);
            repList.Add(_rpt);
            return repList;
        }
    }
}
