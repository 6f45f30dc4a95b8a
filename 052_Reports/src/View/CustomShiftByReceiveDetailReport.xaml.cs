/*
 * Shows the shift receive detail report for one shift of the report hotel. init takes the first
 * shift from the first page of a shift search as the default, fetches the hotel name and renders.
 * ClassName_Click lets the user pick another shift, which only takes effect when the query button
 * calls LoadRoprt again. The data callback and the report parameters both read ThShiftSelected, so
 * it must be set before a report is shown.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Utils;
using System.Windows.Controls.Primitives;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
namespace Reports.View
{
    public partial class CustomShiftByReceiveDetailReport : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        string hotelName = string.Empty;
        string classNo = string.Empty;


        public CustomShiftByReceiveDetailReport()
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            init();
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            return null;
        }
        private object load_data()
        {
            return ServiceConnect.HotelConnect.ShiftByReceiveDetailRpt(ThShiftSelected.No);
        }

        /// <summary>
        /// Shift the report is built for; it stays null until init finds a shift or the user picks
        /// one.
        /// </summary>
        MELREVIO.Server.Models.Hotel.THShift ThShiftSelected;
        public void init()
        {
            // The search is limited to shifts with Whether set to 1 and to the first page, so the
            // default is the first entry of that page.
            THShift param = new THShift() { Whether=1, Hotelcode = Common.CommonEnums.ReportHotelCode };
            PageUtil page = new PageUtil(1) { Pagesize = Common.Constants.Pagesize, PageIndex = Common.Constants.PageIndex };
            var list = ServiceConnect.HotelConnect.SearchHShiftPage(param, page).List;
            if (list.Count > 0)
            {
                ThShiftSelected = list.First();
                ClassNo.Text = ThShiftSelected.No;
            }
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            LoadRoprt();
        }

        private void LoadRoprt()
        {
            // With no hotel name or no selected shift, the viewer is left untouched instead of
            // being rendered with blank parameters.
            if (string.IsNullOrEmpty(hotelName) || null == ThShiftSelected || string.IsNullOrEmpty(ThShiftSelected.No))
            {
                return;
            }
            // These are passed to the report by position, in this order: hotel name, shift number,
            // creator, then start and end time as text.
            List<string> paraList = new List<string>();
            paraList.Add(hotelName);
            paraList.Add(ThShiftSelected.No);
            paraList.Add(ThShiftSelected.Creator);
            paraList.Add(ThShiftSelected.Starttime.ToString());
            paraList.Add(ThShiftSelected.Endtime.ToString());
            crp.DisplayReport(ReportViewer, @"Reports\AR\CustomShiftByReceiveDetailRpt.rdlx", null, paraList);
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            LoadRoprt();
        }

        private void ClassName_Click(object sender, RoutedEventArgs e)
        {
            SelectClass select = new SelectClass();
            select.ShowDialog();
            // An empty shift number, as when the dialog is closed without a choice, keeps the
            // previous shift.
            if (!string.IsNullOrEmpty(select.shiftNo))
            {
                ThShiftSelected = select.ThShiftSelected;
                ClassNo.Text = select.shiftNo;
            }
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("交班明细--本班权责表", 0);
        }
    }
}
