/*
 * Shows the stock-out detail report for the report hotel, filtered by warehouse, goods name and
 * period. The constructor sets the period to the current month up to the end of today, fills the
 * warehouse list after a leading catch-all entry and renders once. The pickers and the query
 * button write only to the shared PAR. The viewer pulls data through crp_OnLoadData, which reads
 * PAR at that moment, so edits show only after the query button renders again.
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
    /// 出库明细表
    /// </summary>
    public partial class PutOutDetailReport : System.Windows.Controls.UserControl
    {
        private ALMERO.Common.Report.CommReport crp;
        private string reportPath;
        private string hotelName;
        /// <summary>
        /// Filter state shared by the date handlers, the query button, the data loader and the
        /// period dataset.
        /// </summary>
        private MELREVIO.Server.NewModel.Common.ReportInPutParStore PAR;

        public PutOutDetailReport()
        {
            crp = new ALMERO.Common.Report.CommReport();

            reportPath = @"Reports\AR\PutOutDetailReport.rdlx";
          
            this.hotelName = string.Empty;
            // Default range: 00:00 on the first day of this month through 23:59:59 today.
            PAR = new MELREVIO.Server.NewModel.Common.ReportInPutParStore()
            {
                StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
            };
            InitializeComponent();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // Subscribed before the first render so that the render has a data supplier.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
          
            // First() throws if the lookup returns no hotel.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            // Shows the defaults in the pickers; edits there reach PAR through the
            // SelectionChanged handlers.
            this.BeginDate.DateTimeText = PAR.StartTime.ToString();
            this.EndDate.DateTimeText = PAR.EndTime.ToString();

            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // Each warehouse found becomes an item with its code as Value and its title as Text.
            var dep = ServiceConnect.WareHouseConnect.SearchWWarehouse(new MELREVIO.Server.Models.Depot.TWWarehouse(), "1");
            foreach (var item in dep)
            {
                ComboBoxItem com = new ComboBoxItem();
                com.Value   =  item.WarehouseCode;
                com.Text = item.WarehouseTitle;
                this.comCardType.Items.Add(com);
            }
            // The index-0 entry holds Value 0 and is selected initially.
            this.comCardType.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            this.comCardType.SelectedIndex = 0;

            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Choosing the leading entry yields "0", which is replaced by null so that no
            // warehouse code is passed.
            string warehousecode = (this.comCardType.SelectedItem as ComboBoxItem).Value.ToString();
            PAR.WareHouseCode = warehousecode;
            if (PAR.WareHouseCode == "0")
            {
                PAR.WareHouseCode = null;
            }
            // A trimmed goods name; an empty box passes an empty string.
            PAR.GoodsName = txtCardNum.Text.Trim();
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        /// <summary>
        /// Answers by name: DataSet1 returns the detail rows, DataSet2 returns the period and hotel
        /// row, and other requests return null.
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
            return ServiceConnect.WareHouseConnect.SelectPutOutDetailReport(PAR);
        }

        /// <summary>
        /// Builds a one-row dataset of period and hotel name, read from PAR when the layout
        /// requests it.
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
            crp.ExprtOut("出库明细表", 0);
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start takes the parsed picker value, including any time part.
            PAR.StartTime = Convert.ToDateTime(this.BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end becomes the picked day's last second, 23:59:59, so records from that whole
            // day are included.
            PAR.EndTime = Convert.ToDateTime(this.EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
    }
}
