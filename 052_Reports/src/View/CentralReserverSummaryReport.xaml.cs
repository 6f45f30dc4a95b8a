/*
 * Shows a central-reservation summary report for a date range and an optional hotel, and opens a
 * detail report when a hyperlink in it is clicked. The shared PAR object carries the channel
 * filter, the range and the hotel code. The date pickers update it, load_data sends it to the
 * service, and GetDateData turns it into the report's header row. A hyperlink click stores its
 * channel, type and hotel code in fields and builds a child page report. That report's data source
 * is filled by SearchReportDataDetails from those fields plus PAR's range, and it is shown as a
 * modal window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using ALMERO.Common.Report;

namespace Reports.View
{
    /// <summary>
    /// 中央预订汇总表
    /// </summary>
    public partial class CentralReserverSummaryReport : UserControl
    {
        private CommReport crp;
        private string reportPath;//报表文件的路径
        private string hotelName;
        private string hotelCode;
        /// <summary>
        /// Copied from the pickers inside load_data and used only to count days for the room-count
        /// fallback; the query itself uses PAR's range.
        /// </summary>
        private DateTime? beginDate;
        private DateTime? endDate;
        private MELREVIO.Server.Models.Hotel.THAccounts PAR;
        /// <summary>
        /// Drill-down state from the last clicked hyperlink; HotelCode here is separate from
        /// hotelCode, which holds the hotel picked in SelectHotel_Click.
        /// </summary>
        private string Channel;
        private string TYPEMONEY;
        private string HotelCode;
        public CentralReserverSummaryReport()
        {
            crp = new CommReport();
            reportPath = "Reports\\AR\\CentralReserverSummaryRpt.rdlx";
            hotelName = string.Empty;
            hotelCode = string.Empty;
            // Defaults to the first of the current month through 23:59:59 today, with the channel
            // filter fixed for every query from this view.
            PAR = new THAccounts
            {
                Channel = "中央预订",
                ConsumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
                ConsumeTime2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
            };
            Channel = "";
            TYPEMONEY = "";
            HotelCode = "";
            InitializeComponent();
            // Attached before the first DisplayReport so that any data request made while
            // rendering reaches crp_OnLoadData.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            BeginDate.DateTimeText = PAR.ConsumeTime.ToString();
            EndDate.DateTimeText = PAR.ConsumeTime2.ToString();
            // The first render runs with an empty hotelName and no hotel code, so the header shows
            // no hotel name.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // hotelName only feeds the header row; the hotel filter comes from hotelCode, set
            // through the selection dialog.
            hotelName = TxtHotel.Text;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);

        }
        private Object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 gets the summary rows and DataSet2 the single header row; any other data
            // source or set gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            {
                if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                {
                    return GetDateData();
                }
                {
                    return null;
                }
            }
        }

        private Object load_data()
        {
            var trRoom = ServiceConnect.RoomConnect.SearchRRoom(new MELREVIO.Server.Models.Room.TRRoom() { Publish = 1 });
            // Controls are read through Dispatcher.Invoke so that the read runs on the UI thread.
            Dispatcher.Invoke(new Action(() =>
            {
                // A blank hotel box drops the code picked earlier, so the query covers all hotels;
                // otherwise the code from SelectHotel_Click is sent.
                if (string.IsNullOrWhiteSpace(TxtHotel.Text))
                {
                    hotelCode = string.Empty;
                }

                PAR.HotelCode = hotelCode;
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }));
            var lstRpt = ServiceConnect.HotelConnect.SelectCheckinAnalysisByChannel(PAR);
            // Rows with no room count get published rooms of that hotel times days in the range,
            // e.g. 3 rooms over a 10-day pick (Days 9, plus 1) gives 30.
            lstRpt.Where(x => x.RoomCount == 0).ToList().ForEach(a => a.RoomCount = trRoom.Where(y => y.HotelCode == a.HotelCode).Count() * ((endDate.Value - beginDate.Value).Days + 1));
            return lstRpt;
        }

        private Object GetDateData()
        {
            List<ReportDateModel> lt = new List<ReportDateModel>();
            ReportDateModel dm = new ReportDateModel();
            dm.StartTime = PAR.ConsumeTime.Value;
            dm.EndTime = PAR.ConsumeTime2.Value;
            dm.HotelName = hotelName;
            lt.Add(dm);
            return lt;
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // The link is parsed into keys Channel, type, hotelcode and ChildrenReportName, which
            // must all be present.
            var H = e.HyperLink.ToString();//获取超连接的值
            Hashtable table = HyperLinkToDictionary(H);
            Channel = table["Channel"].ToString();
            TYPEMONEY = table["type"].ToString();
            HotelCode = table["hotelcode"].ToString();
            var reportName = table["ChildrenReportName"].ToString() + ".rdlx";
            PageDocument pdm = new PageDocument(new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + reportName)));
            pdm.LocateDataSource += new LocateDataSourceEventHandler(OnLocateDataSourceDetails);
            // Marks the click as dealt with here, so the viewer does not act on the link itself.
            e.Handled = true;
            var child = new ChildrenRpt(pdm, (float)1.2);
            child.Owner = Application.Current.MainWindow;
            child.ShowDialog();
        }
        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }
        public List<CommChildReport> SearchReportDataDetails()
        {
            // BusinessType comes from the link's type, while the range is PAR's current range at
            // the moment of the drill-down, not a value from the link.
            return ServiceConnect.HotelConnect.SelectChannelDetail(new THAccounts { BusinessType = GetBusinessType(TYPEMONEY), Source = Channel, ConsumeTime = PAR.ConsumeTime.Value, ConsumeTime2 = PAR.ConsumeTime2.Value, HotelCode = HotelCode }).ToList();
        }

        private string GetBusinessType(string TYPEMONEY)
        {
            // Only the exact value "FF" picks the first prefix; anything else, null included, gets
            // the second.
            if (TYPEMONEY == "FF")
            {
                return "YW-SR-FF-";
            }
            else
            {
                return "YW-SR-XF-";
            }
        }
        /// <summary>
        /// Splits on '&amp;' then '=', so "a=1&amp;b=2" gives a→"1", b→"2"; a repeated key makes
        /// Hashtable.Add throw.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable result = new Hashtable();
            string[] hyperLinkArray = hyperLink.Split('&');
            foreach (string val in hyperLinkArray)
            {
                string[] item = val.Split('=');
                result.Add(item[0], item[1]);
            }
            return result;
        }
        #region 导出Excel
        /// <button上点击事件/>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("中央预订汇总表");

        }
        #endregion

        #region 起止时间选择
        /// <summary>
        /// 起始时间选择发生改变
        /// </summary>
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start keeps whatever time the picker text holds; only the end is pushed to the
            // last second of its day.
            PAR.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }
        /// <summary>
        /// 结束时间选择发生改变
        /// </summary>
        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A chosen end day becomes that day at 23:59:59, so records from the whole final day
            // fall inside the range.
            PAR.ConsumeTime2 = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
        #endregion
        private void SelectHotel_Click(object sender, RoutedEventArgs e)
        {
            var selectHotel = new Common.CommonView.SelectHotel();
            selectHotel.ShowDialog();
            if (selectHotel != null)
            {
                // When no hotel code was chosen in the dialog, the earlier hotelCode and hotel
                // text are kept.
                var vm = selectHotel.DataContext as Common.CommonViewModel.SelectHotelVm;
                if (vm != null && vm.SelectHotel.HotelCode != null)
                {
                    hotelCode = vm.SelectHotel.HotelCode;
                    TxtHotel.Text = vm.SelectHotel.Name;
                }
            }
        }
    }
}
