/*
 * Displays a check-in order detail report for the configured hotel across a selected date range
 * and opens a child report for an order when a link in the main report is clicked. The constructor
 * attaches the main data handler and calls init. init stores the range in PAR, resolves the hotel
 * name and triggers rendering, during which the engine pulls each data set through
 * OnLocateDataSourceMain. The link handler must set orderno before rendering the child, because
 * GetchildSource reads it to query that order's rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Client.Services;
using Reports.ReportCommon;
using Reports.ReportModels;
using Telerik.Windows.Controls;
namespace Reports.View
{
    public partial class OrderByCheckinHourReport : UserControl
    {
        CommReport crp = new CommReport();
        string reportPath = @"Reports\AR\OrderByCheckinHourRpt.rdlx";
        string hotelName = string.Empty;
        DateTime? begintime;
        DateTime? endtime;

        string orderno = string.Empty;
        /// <summary>
        /// These defaults are overwritten by init during construction, so no report uses them.
        /// </summary>
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar()
        {
            StartTime = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)),
            EndTime = DateTime.Now
        };

        public OrderByCheckinHourReport()
        {
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSourceMain);
            BeginDate.SelectedValue = DateTime.Now.Date;
            // Initial end is the final millisecond of today, D+1 00:00 minus 1 ms; if the picker
            // is emptied, init sets D+1 00:00 instead.
            EndDate.SelectedValue = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);
            init();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("钟点房订单明细表", 0);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }

        private void init()
        {
            if (!BeginDate.SelectedValue.HasValue)
            {
                BeginDate.SelectedValue = DateTime.Now.Date;
            }
            if (!EndDate.SelectedValue.HasValue)
            {
                EndDate.SelectedValue = DateTime.Now.Date.AddDays(1);
            }
            // Filling the pickers first keeps PAR non-null, which GetDateData needs for its .Value
            // reads.
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;

            // First throws when the hotel search comes back empty, stopping init before rendering.
            hotelName =

                  ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        #region JyReport

        private object OnLocateDataSourceMain(ReportDataSet rds)
        {

            // Each data set in the layout is matched by its source and set names; anything else
            // returns null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private object load_data()
        {
            // Picker values are read on the UI thread via the Dispatcher, whichever thread the
            // engine calls from; this query uses the pickers' current dates rather than PAR.
            this.Dispatcher.Invoke(new Action(() =>
            {
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;
            }));
            return ServiceConnect.UserConnect.GetCheckInDetailByStandCode(begintime, endtime, "2", Common.CommonEnums.ReportHotelCode.ToString());
        }

        private object GetDateData()
        {
            var list = new List<ReportDateModel>();
            var item = new ReportDateModel();
            item.StartTime = PAR.StartTime.Value;
            item.EndTime = PAR.EndTime.Value;
            list.Add(item);
            return list;
        }
        #endregion

        #region 子查询
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            // A new CommReport, hiding the field, directs the child report's data requests to
            // OnLocateDataSource.
            CommReport crp = new CommReport();
            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            Hashtable ht = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            // Without the orderno or ChildrenReportName key the Hashtable gives null and ToString
            // throws.
            orderno = ht["orderno"].ToString();
            string reportpath = @"Reports\AR\" + ht["ChildrenReportName"].ToString() + ".rdlx";

            ALMERO.Common.Report.ChildrenRpt chrpt = new ALMERO.Common.Report.ChildrenRpt();
            crp.DisplayReport(chrpt.GetReportViewer(), reportpath, "", null);
            chrpt.SetImportBtn(crp.RetPage());
            // The event is flagged handled before the modal child window opens; ShowDialog returns
            // only when it closes.
            e.Handled = true;
            chrpt.Owner = Application.Current.MainWindow;
            chrpt.ShowDialog();
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            object object1 = null;
            if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                object1 = GetchildSource();
            }
            return object1;
        }

        private object GetchildSource()
        {
            var list = new List<ReportModels.OrderCheckChild>();
            var account = new THAccounts()
            {
                HotelCode = Common.CommonEnums.ReportHotelCode,
                No = orderno
            };
            foreach (var a in ServiceConnect.HotelConnect.SearchBusinessChildrenRpt(account).ToList())
            {
                var item = new ReportModels.OrderCheckChild()
                {
                    consumemoney = 0m,
                    jsmoney = 0m,
                    no = a.No,
                    name = a.Name,
                    room_no = a.RoomNo,
                    Creater = a.Creater,
                    consume_time = a.ConsumeTime
                };
                // Creater "System" is left unchanged; any other value is resolved as a user id to
                // that user's name, and First throws if no user is found.
                if (a.Creater != "System")
                {
                    item.Creater = ServiceConnect.WareHouseConnect.SearchHUser(new THUser() { UserId = a.Creater }).First().Name;
                }
                item.businessname = a.BusinessName;
                item.class_no = a.ClassNo;
                // The checks are separate substring tests: only YW-SR puts Money into consumemoney
                // and keeps jsmoney 0, while a type with both codes puts the same Money into both.
                if (a.BusinessType.Contains("YW-SR"))
                {
                    item.consumemoney = a.Money;
                }
                if (a.BusinessType.Contains("YW-JS"))
                {
                    item.jsmoney = a.Money;
                }
                list.Add(item);
            }
            return list;
        }
        #endregion
    }

}
