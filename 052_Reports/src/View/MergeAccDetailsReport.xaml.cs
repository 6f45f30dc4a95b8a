/*
 * Shows a merged-account detail report for a date range, which by default runs from the start of
 * the current month to the end of today, and lets the user drill down into the accounts behind one
 * merge. The constructor registers the data callback, fills the pickers from PAR and renders the
 * layout. The report engine then calls back per data set, and both the query and the header row
 * read the shared PAR filter that the picker handlers keep up to date. A hyperlink click stores
 * the merge Id in a field and opens a modal child report whose data handler reads that Id.
 */
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using RPT = ALMERO.Common.Report;
using Reports.ReportCommon;
using Reports.ReportModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using System.IO;


namespace Reports.View
{
    /// <summary>
    /// 合并账务明细表
    /// </summary>
    public partial class MergeAccDetailsReport : UserControl
    {
        private ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        private string reportPath = "Reports\\AR\\MergeAccDetailsRpt.rdlx"; //报表名称
        private string hotelName = string.Empty;
        private DateTime? beginDate;
        private DateTime? endDate;
        /// <summary>
        /// Shared query filter. The range starts at midnight on the first of the current month and
        /// ends one second before tomorrow, so all of today is included.
        /// </summary>
        private THAccounts PAR = new THAccounts()
        {
            HotelCode = Common.User.GetHotel().HotelCode,
            BusinessDetail = "账务合并",
            ConsumeTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            ConsumeTime2 = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };


        private long Id;

        public MergeAccDetailsReport()
        {
            // Subscribed before the first DisplayReport call, so the engine finds the handler when
            // it asks for data.
            crp.OnLoadData += new RPT.LoadDataDelegate(crp_OnLoadData);//加载数据源
            InitializeComponent();

            //获取酒店名

            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;

            BeginDate.DateTimeText = PAR.ConsumeTime.ToString();
            EndDate.DateTimeText = PAR.ConsumeTime2.ToString();
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        #region 数据源
        private object crp_OnLoadData(RPT.ReportDataSet rds)
        {
            object queryResult = null;

            // Data sets are matched by the names used in the layout, and any other pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                //加载数据源
                queryResult = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                //用来显示输入查询条件
                queryResult = GetDateData();
            }

            return queryResult;
        }



        /// <summary>
        /// 获取主报表数据
        /// </summary>
        /// <returns>返回数据源</returns>
        private object load_data()
        {
            // Reads the pickers through the Dispatcher so the controls are touched on the UI
            // thread. Invoke waits until the read is done.
            this.Dispatcher.Invoke(new Action(() =>
            {
                beginDate = BeginDate.SelectedValue;
                endDate = EndDate.SelectedValue;
            }));

            // The server query gets the PAR filter, not the picker values read above, and rows
            // whose BusinessDetail contains "DEL" are dropped.
            return ServiceConnect.HotelConnect.SelectSplitOrMergeAccDetailsRpt(PAR).Where(p => !p.BusinessDetail.Contains("DEL"));
        }



        /// <summary>
        /// Returns a one-row list so the layout can print the range and the hotel name in its
        /// header.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> ret = new List<ReportDateModel>();
            ReportDateModel rm = new ReportDateModel();
            rm.StartTime = PAR.ConsumeTime.Value;
            rm.EndTime = PAR.ConsumeTime2.Value;
            rm.HotelName = hotelName;
            ret.Add(rm);
            return ret;
        }

        #endregion

        #region 方法
        //导出Excel
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("合并账务明细表", 0);
        }


        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.ConsumeTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Extends the picked day to its last second, so a day D becomes D 23:59:59, the same
            // kind of bound PAR starts with.
            PAR.ConsumeTime2 = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName, null);
        }

        #endregion

        #region 钻取报表


        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string hLink = e.HyperLink.ToString();//获取点击超链接上的参数
            var ht = HyperLinkToDictionary(hLink);
            // For a link "Id=12&ChildrenReportName=X" this gives Id 12 and loads Reports\AR\X.rdlx
            // under the application base directory. The Id must be set before the dialog opens,
            // because the child data handler reads it.
            Id = Convert.ToInt64(ht["Id"]);
            string childsReportName = ht["ChildrenReportName"].ToString() + ".rdlx";
            PageDocument childsReport = new PageDocument(new GrapeCity.ActiveReports.PageReport(new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + childsReportName)));//获取子报表的引用地址
            childsReport.LocateDataSource += new LocateDataSourceEventHandler(OnLocateDataSourceDetails);
            e.Handled = true;
            System.Windows.Window importWind = new ALMERO.Common.Report.ChildrenRpt(childsReport, 1.2f)
            {
                Owner = Application.Current.MainWindow
            };
            importWind.ShowDialog();
        }

        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            // Runs when the child report asks for data and supplies the rows for the merge chosen
            // by the last click.
            args.Data = SearchReportDataDetails();
        }

        public List<CommChildReport> SearchReportDataDetails()
        {
            THAccounts par = new THAccounts();
            par.MergeId = Id;//关键
            par.HotelCode = Common.User.GetHotel().HotelCode;
            return ServiceConnect.HotelConnect.SelectSplitOrMergeAccChildRpt(par).ToList();
        }
        #endregion

        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable ht = new Hashtable();
            // Splits "a=1&b=2" into keys a and b. Each pair needs an '=', a repeated key makes
            // Hashtable.Add throw, and any text after a second '=' is dropped.
            foreach (var ht1 in hyperLink.Split('&'))
            {
                string[] ht2 = ht1.Split('=');
                ht.Add(ht2[0], ht2[1]);
            }
            return ht;
        }
    }
}
