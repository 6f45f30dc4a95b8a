/*
 * Shows the put-out summary report filtered by date range, warehouse and goods name, all held in
 * one ReportInPutParStore, PAR. The date pickers update PAR as they change. The warehouse and
 * goods name are copied in only when the query button is pressed, just before the report is
 * redrawn. crp_OnLoadData serves DataSet1 from the warehouse service and DataSet2 as a one-row
 * header with the range and the hotel name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Client.Services;
using ALMERO.Common.Report;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.Models.Hotel;

namespace Reports.View
{
    public partial class PutOutSummaryReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\PutOutSummaryReport.rdlx";
        private string hotelName = string.Empty;

        ReportInPutParStore PAR { get; set; }

        public PutOutSummaryReport()
        {
            // The default range runs from 00:00 on the first of the current month to 23:59:59
            // today.
            PAR = new ReportInPutParStore()
            {
                StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
                EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
            };
            InitializeComponent();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;

            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;

            foreach (MELREVIO.Server.Models.Depot.TWWarehouse warehouse in ServiceConnect.WareHouseConnect.SearchWWarehouse(new MELREVIO.Server.Models.Depot.TWWarehouse(), "1"))
            {
                // Each warehouse appears with its code as Value and its title as Text.
                ComboBoxItem temp = new ComboBoxItem() { Value = warehouse.WarehouseCode, Text = warehouse.WarehouseTitle };
                comCardType.Items.Add(temp);
            }
            // 全部 goes at the top with the number 0 as Value. RadButton_Click turns its string form
            // "0" back into a null warehouse filter.
            comCardType.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            comCardType.SelectedIndex = 0;

            // This first draw runs before any warehouse or goods filter has been copied into PAR.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
           PAR.WareHouseCode = (comCardType.SelectedItem as ComboBoxItem).Value.ToString();
           if (PAR.WareHouseCode == "0")
              PAR.WareHouseCode =null;
            // A blank box gives an empty string here, not null.
            PAR.GoodsName = txtCardNum.Text.Trim();
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            return null;
        }

        private object load_data()
        {

            return ServiceConnect.WareHouseConnect.SelectPutOutSummaryReport(PAR);
        }

        private object GetDateData()
        {
            List<ReportDateModel> data = new List<ReportDateModel>();
            ReportDateModel DateModel = new ReportDateModel
            {
                StartTime = PAR.StartTime.Value,
                EndTime = PAR.EndTime.Value,
                HotelName = hotelName
            };
            data.Add(DateModel);
            return data;
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("出库汇总表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end time becomes the last second of the picked day.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
    }

}
