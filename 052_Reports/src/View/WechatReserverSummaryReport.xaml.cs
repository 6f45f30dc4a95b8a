/*
 * Shows a summary for a second booking channel in an ActiveReports viewer and opens detail
 * sub-reports from hyperlinks. CommReport asks back through crp_OnLoadData. DataSet1 is loaded
 * from the hotel service using the PAR filter, and DataSet2 is a single period-and-hotel-name row.
 * Picker handlers keep PAR and hotelCode current, but the report refreshes only when the search
 * button calls DisplayReport. A clicked link is parsed into channel, amount type, hotel code and
 * sub-report name, and the sub-report is fed by a channel-detail query that uses those values with
 * PAR's period.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Common.CommonView;
using Common.CommonViewModel;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using Reports.View;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.Models.Room;

namespace Reports.View
{
    /// <summary>
    /// WechatReserverSummaryReport.xaml 的交互逻辑
    /// 微订单预订报表
    /// </summary>
    public partial class WechatReserverSummaryReport : UserControl
    {
        /// <summary>
        /// Renders into ReportViewer, raises OnLoadData per dataset and handles the export.
        /// </summary>
        CommReport crp = new CommReport();
        string reportPath = @"Reports\AR\WechatReserverSummaryRpt.rdlx";
        string hotelName = string.Empty;
        /// <summary>
        /// Public, so other code may set it. load_data still clears it whenever the text box is
        /// blank.
        /// </summary>
        public string hotelCode = string.Empty;

        DateTime? beginDate;
        DateTime? endDate;
        /// <summary>
        /// Shared filter whose channel never changes. Its period defaults to the first day of this
        /// month at midnight through today at 23:59:59.
        /// </summary>
        THAccounts PAR = new THAccounts { Channel = "微订房", ConsumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), ConsumeTime2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1) };

        /// <summary>
        /// Filled from the clicked link and read by the detail query. HotelCode is separate from
        /// the picker's hotelCode.
        /// </summary>
        string Channel = "";
        string TYPEMONEY = "";
        string HotelCode = "";

        public WechatReserverSummaryReport()
        {
            InitializeComponent();
            // Hooked up before the first DisplayReport so the first render can load data.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            BeginDate.DateTimeText = PAR.ConsumeTime.ToString();
            EndDate.DateTimeText = PAR.ConsumeTime2.ToString();
            // The first render uses an empty hotel name until the search button is pressed.
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Takes the caption from the text box at search time.
            hotelName = TxtHotel.Text;
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        /// <summary>
        /// Chooses the data by data source and dataset name, and returns null for any unknown pair.
        /// </summary>
        object crp_OnLoadData(ReportDataSet rds)
        {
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

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        object load_data()
        {
            //得到有效的房间
            TRRoom[] listRoom = MELREVIO.Client.Services.ServiceConnect.RoomConnect.SearchRRoom(new TRRoom { Publish = 1 });

            // Reads the controls on their owning thread and waits for that to finish, so
            // PAR.HotelCode and the picked dates are set before the service call.
            Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrWhiteSpace(TxtHotel.Text))
                {
                    hotelCode = string.Empty;
                }
                PAR.HotelCode = hotelCode;
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }));
            var Result = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectCheckinAnalysisByChannel(PAR);
            // Fills zero room counts with published rooms of the row's hotel times the inclusive
            // day count of the pickers. For example, 4 rooms over the 1st to the 7th gives 4 × 7 =
            // 28.
            Result.Where(x => x.RoomCount == 0).ToList().ForEach(a =>
                a.RoomCount = listRoom.Where(y => y.HotelCode == a.HotelCode).Count() * ((endDate.Value - beginDate.Value).Days + 1)
                );
            return Result;
        }
        /// <summary>
        /// 加载日期
        /// </summary>
        /// <returns></returns>
        object GetDateData()
        {
            // One row only, for the report heading.
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel d = new ReportDateModel();
            d.StartTime = (DateTime)PAR.ConsumeTime;
            d.EndTime = (DateTime)PAR.ConsumeTime2;
            d.HotelName = hotelName;
            list.Add(d);
            return list;
        }

        /// <summary>
        /// 点击导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("微网站预订汇总表", 0);
        }

        //起始日期更改
        void BeginDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The start keeps whatever time the picker text carries.
            PAR.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        //结束日期更改
        void EndDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The end is pushed to 23:59:59 of the chosen day so that the last day's records fall
            // in range.
            PAR.ConsumeTime2 = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        #region 选择酒店
        /// <summary>
        /// Changes hotelCode and the text box only when the chosen hotel has a non-null code.
        /// </summary>
        void SelectHotel_Click(object sender, RoutedEventArgs e)
        {
            //打开选择酒店窗体
            SelectHotel selectHotel = new SelectHotel(); selectHotel.ShowDialog();

            //判断是否为空
            if (selectHotel != null)
            {
                //判断上下文
                SelectHotelVm vm = selectHotel.DataContext as SelectHotelVm;
                if (vm != null && vm.SelectHotel.HotelCode != null)
                {
                    hotelCode = vm.SelectHotel.HotelCode;
                    TxtHotel.Text = vm.SelectHotel.Name;
                }
            }
        }
        #endregion

        /// <summary>
        /// 弹出子报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // Expects '&'-joined key=value pairs with Channel, type, hotelcode and
            // ChildrenReportName. A missing key makes ToString throw on null.
            string info = e.HyperLink.ToString();
            Hashtable HT = HyperLinkToDictionary(info);
            Channel = HT["Channel"].ToString();
            TYPEMONEY = HT["type"].ToString();
            HotelCode = HT["hotelcode"].ToString();
            string rptname = HT["ChildrenReportName"].ToString() + ".rdlx";
            //实例化一个带有分页的报表文档
            PageDocument doc = new PageDocument(new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + rptname)));
            // Its data comes from SearchReportDataDetails through OnLocateDataSourceDetails.
            doc.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(OnLocateDataSourceDetails);
            e.Handled = true;
            Window ChildrenReportWindow = new ALMERO.Common.Report.ChildrenRpt(doc, 1.2f);
            ChildrenReportWindow.Owner = Application.Current.MainWindow;
            // Modal, owned by the main window; the call returns when it closes.
            ChildrenReportWindow.ShowDialog();
        }

        void OnLocateDataSourceDetails(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }

        /// <summary>
        /// Builds the detail filter from the link fields and PAR's current period, which may have
        /// changed since the last search.
        /// </summary>
        public List<MELREVIO.Server.NewModel.Hotel.CommChildReport> SearchReportDataDetails()
        {

            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectChannelDetail(new MELREVIO.Server.Models.Hotel.THAccounts
            {
                BusinessType = GetBusinessType(TYPEMONEY),
                Source = Channel,
                ConsumeTime = PAR.ConsumeTime.Value,
                ConsumeTime2 = PAR.ConsumeTime2.Value,
                HotelCode = HotelCode
            }).ToList();
        }
        private string GetBusinessType(string TYPEMONEY)
        {
            // Returns one prefix for "FF" and the other for every other value.
            return TYPEMONEY == "FF" ? "YW-SR-FF-" : "YW-SR-XF-";
        }
        /// <summary>
        /// A pair with no '=' throws IndexOutOfRangeException, and a duplicate key throws from
        /// Hashtable.Add. For example, "Channel=A&amp;type=XF" gives Channel→A and type→XF.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable dict = new Hashtable();
            string[] arr = hyperLink.Split('&');
            foreach (string str in arr)
            {
                string[] temp = str.Split('=');
                dict.Add(temp[0], temp[1]);
            }
            return dict;
        }
    }
}
