/*
 * Shows a check-in analysis report grouped by channel and opens a detail report when a link in it
 * is clicked. The query object para carries the hotel code, the consume-time range and an optional
 * channel filter. The pickers and the channel list update para, and the report helper calls
 * Crp_OnLoadData, which queries the service with it. The beginDate and endDate fields are re-read
 * from the pickers while data loads and are reused for the room count, the header dates and the
 * detail query. A link click stores the channel and revenue type in fields that the detail report
 * reads when it loads.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Model;
using Telerik.Windows.Data;
using ALMERO.SvcModel;
using MELREVIO.Server.Models;
using Common;
using MELREVIO.Server.Models.Hotel;
using GrapeCity.ActiveReports.Viewer.Wpf;
using System.IO;
using GrapeCity.ActiveReports.Viewer;
using GrapeCity.ActiveReports.Export.Excel;
using ALMERO.Common.Report;
using System.Data;
using MELREVIO.Server.Models.Room;
using MELREVIO.Server.NewModel.Hotel;
using Model.UserModels;
using MELREVIO.Client.Services;


namespace Reports.View
{
    public partial class CheckinAnalysisByChannel : UserControl
    {
        ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string hotelName = string.Empty;
    
        /// <summary>
        /// These defaults are overwritten from the date pickers whenever the report loads data, so
        /// they only matter before the first load.
        /// </summary>
        DateTime? beginDate = DateTime.Now.Date;
        DateTime? endDate = DateTime.Now.Date.AddDays(1);//选择日期

        /// <summary>
        /// Query sent to the channel analysis service. It defaults to yesterday through today, with
        /// no channel filter until one is picked.
        /// </summary>
        THAccounts para = new THAccounts()
        {
            HotelCode = CommonEnums.ReportHotelCode,
            ConsumeTime = DateTime.Now.Date.AddDays(-1),
            ConsumeTime2 = DateTime.Now.Date
        };
        public CheckinAnalysisByChannel()
        {
            InitializeComponent();
            InitializeComponent();
            BeginDate.SelectedValue = para.ConsumeTime;
            EndDate.SelectedValue = para.ConsumeTime2;
            // Item 0 is the unfiltered choice. channel_SelectionChanged recognises it by its text
            // "全部", not by its Value, and every other item sends its display text as the filter.
            channel.Items.Insert(0, new ComboBoxItem() { Text = "全部", Value = 0 });
            channel.Items.Insert(1, new ComboBoxItem() { Text = MarkType.GroupRate.ToString(), Value = 1 });
            channel.Items.Insert(2, new ComboBoxItem() { Text = MarkType.GroupCoDeal.ToString(), Value = 2 });
            channel.Items.Insert(3, new ComboBoxItem() { Text = MarkType.GroupMarketDeal.ToString(), Value = 3 });
            channel.Items.Insert(4, new ComboBoxItem() { Text = MarkType.HXCorporationRate.ToString(), Value = 4 });
            channel.Items.Insert(5, new ComboBoxItem() { Text = MarkType.HXMiniRate.ToString(), Value = 5 });
            channel.Items.Insert(6, new ComboBoxItem() { Text = MarkType.CZRate.ToString(), Value = 6 });
            channel.Items.Insert(7, new ComboBoxItem() { Text = MarkType.JTRate.ToString(), Value = 7 });
            channel.Items.Insert(8, new ComboBoxItem() { Text = MarkType.WMTRate.ToString(), Value = 8 });
            channel.Items.Insert(9, new ComboBoxItem() { Text = MarkType.HotWebRate.ToString(), Value = 9 });
            channel.Items.Insert(9, new ComboBoxItem() { Text = MarkType.WZRate.ToString(), Value = 10 });
            channel.SelectedIndex = 0;
            // Hooked before Load_Reprot so the first display can request its datasets.
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);

            // Enumerable.First throws if no hotel matches the report hotel code.
            hotelName =
               ServiceConnect.HotelConnect.SearchHHotel(new
                THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            Load_Reprot();
        }



        /// <summary>
        /// 加载数据源 数据
        /// </summary>
        /// <param name="rds">报表数据接口</param>
        /// <returns></returns>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 receives the channel rows and DataSet2 a one-item date-range list. Any
            // other dataset receives null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            else return null;
        }

        #region 获取时间数据
        //获取时间数据
        private object GetDateData()
        {
            //选择日期、查询日期
           this.Dispatcher.Invoke(new Action(() =>
           {
               // The read goes through the control's Dispatcher, which runs it on the thread that
               // owns the pickers.
               beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
           }), null);

            List<ReportDateModel> datelist = new List<ReportDateModel>();
            ReportDateModel dateModle = new ReportDateModel();
            // Value throws if a picker has no selection.
            dateModle.StartTime = beginDate.Value;
            dateModle.EndTime = endDate.Value;
            datelist.Add(dateModle);
            return datelist;
        }

        #endregion

        #region 加载报表数据
        private object load_data()
        {
            int roomnum = 0;
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }), null);
            // The service query uses para's times and channel. The picker values read above are
            // used only for the room-count fallback below.
            var model = ServiceConnect.HotelConnect.SelectCheckinAnalysisByChannel(para);
            // The room count is computed here only when the service returns rows and the first one
            // has RoomCount zero. It is the number of rooms matching Publish = 1 and ClassCode =
            // 1, multiplied by the inclusive day count. For example, 20 rooms over a range two
            // whole days apart give 20 × (2 + 1) = 60. TimeSpan.Days counts whole days only.
            if (model.Count() > 0 && model.First().RoomCount == 0)
            {
                int roomcount = ServiceConnect.RoomConnect.SearchRRoom(new TRRoom() { HotelCode = CommonEnums.ReportHotelCode, Publish = 1, ClassCode = 1 }).Count();
                roomnum = roomcount * ((endDate.Value - beginDate.Value).Days + 1);
                model.ToList().ForEach(a => a.RoomCount = roomnum);
            }
            // Rows with zero nights are left out of the report.
            return model.ToList().Where(x => x.Nights != 0);
        }
        #endregion

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            // Displaying the report makes the helper call Crp_OnLoadData again, so the current
            // para and picker values are used.
            crp.DisplayReport(ReportViewer, @"Reports\AR\CheckinAnlysisByChannel.rdlx", hotelName, null);
        }

        /// <summary>
        /// 导出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("入住分析表-按渠道", 0);
        }

        /// <summary>
        /// 渠道 下拉列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void channel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = channel.SelectedItem as ComboBoxItem;
            // "全部" clears the channel filter; any other item filters by its display text.
            if (item.Text.Equals("全部"))
            {
                para.Channel = null;
            }
            else
            {
                para.Channel = item.Text;
            }
        }

        //鼠标点击  弹出新窗口 并加载子报表
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            // The link text is expected to hold key=value pairs joined by '&', with the keys
            // Channel, type and ChildrenReportName. A missing key makes the Hashtable return null,
            // and ToString then throws.
            string HyperLink = e.HyperLink.ToString();
            System.Collections.Hashtable ht = HyperLinkToDictionary(HyperLink);
            // These fields must be set before the detail document loads, because
            // OnLocateDataSourceDetails reads them through SearchReportDataDetails.
            Channel = ht["Channel"].ToString();
            TYPEMONEY = ht["type"].ToString();
            string ReportName = ht["ChildrenReportName"].ToString() + ".rdlx";
            // The detail report file is looked up under Reports\AR in the application's base
            // directory and is named by ChildrenReportName plus ".rdlx".
            GrapeCity.ActiveReports.Document.PageDocument doc = new GrapeCity.ActiveReports.Document.PageDocument(new GrapeCity.ActiveReports.PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + ReportName)));
            doc.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(OnLocateDataSourceDetails);
            // Marks the click as handled so the viewer does not act on the link itself.
            e.Handled = true;
            var w = new ChildrenRpt(doc, 1.2f);
            w.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the detail window, owned by the main window, is closed.
            w.ShowDialog();
        }

        //子报表数据源
        private void OnLocateDataSourceDetails(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = SearchReportDataDetails();
        }
        public List<CommChildReport> SearchReportDataDetails()
        {
            // Detail rows for the clicked channel and revenue type. The date range comes from
            // beginDate and endDate as last read from the pickers, not from para.
            return ServiceConnect.HotelConnect.SelectChannelDetail(new THAccounts { BusinessType = GetBusinessType(TYPEMONEY), Source = Channel, ConsumeTime = beginDate, ConsumeTime2 = endDate, HotelCode = CommonEnums.ReportHotelCode }).ToList();
        }

        private string GetBusinessType(string TYPEMONEY)
        {
            // "FF" selects "YW-SR-FF-"; any other value, including an empty string, selects
            // "YW-SR-XF-".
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
        /// 渠道
        /// </summary>
        private string Channel = "";
        /// <summary>
        /// 营收类型
        /// </summary>
        private string TYPEMONEY = "";

        //将字符串解析成hashtable
        public System.Collections.Hashtable HyperLinkToDictionary(string hyperLink)
        {
            // For example, "Channel=A&type=FF" yields Channel→A and type→FF. A segment without '='
            // throws IndexOutOfRangeException, and a repeated key makes Add throw
            // ArgumentException. Any text after a second '=' in a segment is dropped.
            Hashtable paramMetadata = new Hashtable();
            string[] paramAspects = hyperLink.Split('&');

            foreach (string paramAspect in paramAspects)
            {
                string[] paramInfo = paramAspect.Split('=');
                paramMetadata.Add(paramInfo[0], paramInfo[1]);
            }

            return paramMetadata;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // para takes the picker text as parsed, with no change to the time of day.
            para.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Unlike the other report views, the end time gets no end-of-day extension here.
            para.ConsumeTime2 = Convert.ToDateTime(EndDate.DateTimeText);
        }
    }
}
