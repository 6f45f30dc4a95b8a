/*
 * Shows the reserve-details report for one chosen day of the report hotel. The constructor sets
 * the day to today, looks up the hotel name and wires OnLocateDataSource before the first
 * Load_Report, since the report pulls its rows through that callback. Clicking the query button
 * copies the picker's day into _bd and reloads, and load_data then sends _bd with the hotel code
 * to the room service.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Common;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Telerik.Windows.Controls;

namespace Reports.View
{
    /// <summary>
    /// DetailsOfTodayReserveRpt.xaml 的交互逻辑
    /// </summary>
    public partial class DetailsOfTodayReserveRpt : UserControl
    {
        private string hotelName = string.Empty;

        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\DetailsOfTodayReserveRpt.rdlx";
        private PageDocument document;

        /// <summary>
        /// Day sent as ReserveTime; it becomes null when the picker is cleared, and the service
        /// then gets a null value.
        /// </summary>
        private DateTime? _bd;

        public DetailsOfTodayReserveRpt()
        {
            this.InitializeComponent();
            this.YD_Date.SelectedValue = DateTime.Now.Date;

            _bd = DateTime.Now.Date;

            // Days after today cannot be picked.
            this.YD_Date.SelectableDateEnd = DateTime.Today;

            // First() throws if the lookup returns no hotel.
            this.hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            Load_Report();

        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Both branches return the same rows, so every data set the report asks for gets the
            // reservation list.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return this.load_data();
            }
            else
            {
                return this.load_data();
            }
        }

        public void Load_Report()
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private object load_data()
        {
            return ServiceConnect.RoomConnect.SearchDetailsOfTodayReserveRpt(new Hashtable { { "Hotelcode", CommonEnums.ReportHotelCode }, { "ReserveTime", _bd } });
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("今日预订明细表");
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            if (YD_Date.SelectedValue.HasValue)
            {
                _bd = YD_Date.SelectedValue.Value;
            }
            else
            {
                _bd = null;
            }
            Load_Report();
        }
    }
}
