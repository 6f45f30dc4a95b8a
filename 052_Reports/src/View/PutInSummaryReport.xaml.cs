/*
 * Shows the stock-in summary report for the report hotel, filtered by warehouse, goods name and
 * period. The constructor defaults the period to the current month up to the end of today, loads
 * the warehouses into the list under a leading catch-all entry and renders once. The pickers and
 * the query button only update the shared PAR. crp_OnLoadData reads PAR when the viewer requests
 * data, so new filters appear only after the query button renders again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using Common;

namespace Reports.View
{
    /// <summary>
    /// 入库汇总表
    /// </summary>
    public partial class PutInSummaryReport : System.Windows.Controls.UserControl
    {
        private ALMERO.Common.Report.CommReport crp;
        private string reportPath;
        private string hotelName;
        /// <summary>
        /// Filters shared by the date handlers, the query button, the data loader and the period
        /// dataset.
        /// </summary>
        private MELREVIO.Server.NewModel.Common.ReportInPutParStore PAR;

        public PutInSummaryReport()
        {
            crp = new ALMERO.Common.Report.CommReport();

            reportPath = @"Reports\AR\PutInSummaryReport.rdlx";
          
            this.hotelName = string.Empty;
            // Default period: 00:00 on the 1st of this month through 23:59:59 today.
            PAR = new MELREVIO.Server.NewModel.Common.ReportInPutParStore()
            {
                StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
            };
            InitializeComponent();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // Registered before the first DisplayReport so that the render can obtain data.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
          
            // First() throws when no hotel matches the report hotel code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            // Shows the defaults in the pickers; user changes flow back into PAR through the
            // SelectionChanged handlers.
            this.BeginDate.DateTimeText = PAR.StartTime.ToString();
            this.EndDate.DateTimeText = PAR.EndTime.ToString();

            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // Each warehouse returned adds an item holding its code as Value and its title as
            // Text.
            var dep = ServiceConnect.WareHouseConnect.SearchWWarehouse(new MELREVIO.Server.Models.Depot.TWWarehouse(), "1");
            foreach (var item in dep)
            {
                ComboBoxItem com = new ComboBoxItem();
                com.Value   =  item.WarehouseCode;
                com.Text = item.WarehouseTitle;
                this.comCardType.Items.Add(com);
            }
            // The index-0 entry has Value 0 and starts selected.
            this.comCardType.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            this.comCardType.SelectedIndex = 0;

            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The leading entry's Value 0 becomes "0" and is then swapped for null, so no
            // warehouse code goes out.
            string warehousecode = (this.comCardType.SelectedItem as ComboBoxItem).Value.ToString();
            PAR.WareHouseCode = warehousecode;
            if (PAR.WareHouseCode == "0")
            {
                PAR.WareHouseCode = null;
            }
            // The goods name is trimmed, so a blank box sends an empty string.
            PAR.GoodsName = txtCardNum.Text.Trim();
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        /// <summary>
        /// Matches the requested dataset: DataSet1 returns the summary rows, DataSet2 returns the
        /// one-row period set, and anything else returns null.
        /// </summary>
        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return this.load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            return ServiceConnect.WareHouseConnect.SelectPutInSummaryReport(PAR);
        }

        /// <summary>
        /// Builds a single row of period and hotel name, taken from PAR at the moment the layout
        /// asks for it.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            date.StartTime = PAR.StartTime.Value;
            date.EndTime = PAR.EndTime.Value;
            date.HotelName = hotelName;
            list.Add(date);
            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入库汇总表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start keeps the time of day parsed from the picker text.
            PAR.StartTime = Convert.ToDateTime(this.BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end is set to 23:59:59 of the chosen day so that the entire day is included.
            PAR.EndTime = Convert.ToDateTime(this.EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
    }
}
