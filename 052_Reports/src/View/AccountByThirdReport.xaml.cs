/*
 * Shows a receivables report of third-party accounts for the configured hotel, filtered by a date
 * range and a settlement state. The constructor fills the state list and the pickers, subscribes
 * OnLocateDataSource to the report helper's OnLoadData, then calls init. init copies the picker
 * dates into PAR, looks up the hotel name and asks the helper to display the report, and the query
 * button repeats init. When the helper asks for data by name, DataSet1 rows come from load_data,
 * which reads the controls again, and DataSet2 is a single date-range record built from PAR.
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
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Util;

namespace Reports.View
{
    /// <summary>
    /// AccountByThirdReport.xaml 的交互逻辑
    /// </summary>
    public partial class AccountByThirdReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string hotelName = string.Empty;
        private DateTime? begintime = null;
        private DateTime? endtime = null;
        private string state = null;
        /// <summary>
        /// The first-of-month start set here is replaced by init, which the constructor calls after
        /// setting the pickers, so the header first shows today to tomorrow.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar() { StartTime = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1), EndTime = System.DateTime.Now };
        public AccountByThirdReport()
        {
            InitializeComponent();
            this.cb_state.Items.Add("全部");
            this.cb_state.Items.Add("已结");
            this.cb_state.Items.Add("未结");
            this.cb_state.SelectedIndex = 0;
            this.BeginDate.SelectedValue = DateTime.Now.Date;
            this.EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            // Subscribed before init so the handler is already in place when init displays the
            // report.
            crp.OnLoadData += OnLocateDataSource;
            init();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("第三方应收明细表", 0);
        }
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }
        private void init()
        {
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;
            var sarch = new THHotel { HotelCode = CommonEnums.ReportHotelCode };
            // First throws if the lookup returns no hotel, so an unknown hotel code stops the
            // report from being shown.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(sarch).First().Name;
            crp.DisplayReport(ReportViewer, "Reports\\AR\\AccountByThirdRpt.rdlx", hotelName);
        }
        private object OnLocateDataSource(ReportDataSet rds)
        {
            object retval = null;
            // Any other data source or data set name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                retval = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                retval = GetDateData();
            }
            return retval;
        }
        private object load_data()
        {
            // Dispatcher.Invoke runs the block on the control's UI thread and waits for it, so the
            // fields are filled before the query below reads them.
            this.Dispatcher.Invoke(new Action(() =>
            {
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;
                state = cb_state.SelectedValue.ToString();
                // Maps the selection to the state filter: the "all" entry gives an empty string,
                // "unsettled" gives "0", and any other entry, "settled" included, gives "1".
                if (state.Equals("全部"))
                {
                    state = string.Empty;
                }
                else if (state.Equals("未结"))
                {
                    state = "0";
                }
                else 
                {
                    state = "1";
                }
            }), new object[] { });
            var thacc = new THAccounts();
            thacc.HotelCode = CommonEnums.ReportHotelCode;
            thacc.ConsumeTime = begintime;
            thacc.ConsumeTime2 = endtime;
            thacc.InvoicState = state;
            return ServiceConnect.HotelConnect.SearchHAccountsByThird(thacc);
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
