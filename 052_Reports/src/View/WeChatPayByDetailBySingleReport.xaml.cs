/*
 * Shows a detail report of WeChat booking payments for the configured hotel, filtered by a date
 * range and a payment number. The constructor writes PAR's default range, from the first of the
 * month to today 23:59:59, into the pickers. init then reads the pickers back into PAR, captures
 * the payment number, looks up the hotel name and displays the report, and the query button
 * repeats init. When the helper asks for DataSet1, load_data rereads the pickers, queries the
 * service and collects the rows; DataSet2 is a single date-range record from PAR.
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
using Common;
using MELREVIO.Server.Models.Hotel;
using System.Collections.ObjectModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Util;
using GrapeCity.Viewer.Common;

namespace Reports.View
{
    /// <summary>
    /// WeChatPayByDetailBySingleReport.xaml 的交互逻辑
    /// </summary>
    public partial class WeChatPayByDetailBySingleReport : UserControl
    {
        private CommReport crp = new CommReport();
        private readonly string reportPath = "Reports\\AR\\WeChatPayByDetailRpt.rdlx";
        private string hotelName = string.Empty;
        private DateTime? begintime = null;
        private DateTime? endtime = null;
        private string PayNos = null;
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1), EndTime = System.DateTime.Now.Date.AddDays(1).AddSeconds(-1) };
        public WeChatPayByDetailBySingleReport()
        {
            InitializeComponent();
            crp.OnLoadData += OnLocateDataSource;
            // The nullable value is written as text in the current culture's format, and init then
            // reads it back through SelectedValue.
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            init();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("微订房支付统计明细表", 0);
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }
        private void init()
        {
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;
            // The payment number is captured only here, so an edit takes effect on the next query
            // click, while load_data rereads the dates itself.
            PayNos = PayNo.Text;
            var sarch = new THHotel { HotelCode = CommonEnums.ReportHotelCode };
            // First throws if no hotel matches the configured code.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(sarch).First().Name;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return this.GetDateData();
            }
            return null;
        }
        private object load_data()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;

            }), new object[] { });
            var rpt = new WeChatPayDetailRpt();
            rpt.BeginTime = begintime;
            rpt.EndTime = endtime;
            rpt.PayNo = PayNos;
            rpt.HotelCode = CommonEnums.ReportHotelCode;
            var models = ServiceConnect.HotelConnect.SelectWeChatPayDetailReport(rpt);
            var pay = new GrapeCity.Viewer.Common.ObservableCollection<WeChatPayDetailRpt>();
            foreach (var item in models)
            {
                // Refund rows are made negative so amounts net out when summed, for example a
                // refund of 50 becomes -50. This changes the returned objects themselves.
                if(item.PayMethod == "微信退款" )
                {
                    item.PayMoney = -item.PayMoney;
                }
                pay.Add(item);
            }
            return pay;
        }
        private object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel reportDate = new ReportDateModel();
            // A cleared picker leaves its nullable time empty, so the default DateTime is used.
            reportDate.StartTime = this.PAR.StartTime.GetValueOrDefault();
            reportDate.EndTime = this.PAR.EndTime.GetValueOrDefault();
            list.Add(reportDate);
            return list;
        }

    }
}
