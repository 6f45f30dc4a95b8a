/*
 * Shows a forward room-state report for a span of dates for the report hotel, defaulting to today
 * through six days ahead. LoadRoprt copies the pickers into startTime and endTime before calling
 * DisplayReport. That order matters because Crp_OnLoadData, which the report fires for DataSet1,
 * reads those fields to query the user service. The end picker is held to at most 30 days after
 * the begin date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using GrapeCity.ActiveReports.Viewer.Wpf;
using System.Data;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models;
using Common;

namespace Reports.View
{
    /// <summary>
    /// RoomStateForwardReport.xaml 的交互逻辑
    /// </summary>
    public partial class RoomStateForwardReport : UserControl
    {
        private DateTime startTime;
        private DateTime endTime;
        private CommReport crp = new CommReport();
        private string hotelName = string.Empty;
        private string reportPath = @"Reports\AR\RoomStateForwardRpt.rdlx";
        /// <summary>
        /// This is read once when the control is built; the current user must be a THUser, or
        /// reading Name fails.
        /// </summary>
        private string thisUser = (Common.User.GetUser() as THUser).Name;
        public RoomStateForwardReport()
        {
            InitializeComponent();
            // The begin calendar starts its display at today.
            this.BeginDate.DisplayDateStart = DateTime.Now.Date;
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);
            Init();
        }

        private object Crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return LoadData();
            }
            else
            {
                return null;
            }
        }

        private object LoadData()
        {
            // Only the date parts are sent, so any time of day on the pickers is dropped.
            return ServiceConnect.UserConnect.GetRoomStateForwardRptList(startTime.Date,endTime.Date, CommonEnums.ReportHotelCode);
        }

        public void Init()
        {
            this.BeginDate.SelectedValue = DateTime.Now.Date;
            // Today plus six gives a seven-day window, inside the 30-day limit.
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(6);
            this.hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            this.LoadRoprt();
        }

        /// <summary>
        /// Does nothing while either picker is empty. The report gets its parameters in this
        /// order: hotel, start, end, user.
        /// </summary>
        private void LoadRoprt()
        {
            if (!this.BeginDate.SelectedValue.HasValue || !this.EndDate.SelectedValue.HasValue)
            {
                return;
            }
            startTime = this.BeginDate.SelectedValue.Value;
            endTime = this.EndDate.SelectedValue.Value;
            // These four strings are report parameters; the hotel name goes here, and the third
            // DisplayReport argument is null.
            List<string> p = new List<string> { hotelName,this.BeginDate.SelectedValue.Value.ToString("yyyy-MM-dd"),this.EndDate.SelectedValue.Value.ToString("yyyy-MM-dd"),thisUser};
            crp.DisplayReport(ReportViewer, reportPath, null,p);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            LoadRoprt();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("远期房态报表");
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // For example, with begin on day D and end on D+31 the span is 31 days, so the end is
            // set back to D+30 and a message is shown.
            if (this.EndDate.SelectedValue.HasValue && this.BeginDate.SelectedValue.HasValue && (this.EndDate.SelectedValue.Value - this.BeginDate.SelectedValue.Value).TotalDays > 30)
            {
                this.EndDate.SelectedValue = this.BeginDate.SelectedValue.Value.AddDays(30);
                System.Windows.MessageBox.Show("所选时间的时间间隔不能超过30天");
            }
        }
    }
}
