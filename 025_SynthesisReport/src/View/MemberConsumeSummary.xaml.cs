/*
 * Shows a summary report between two dates, and opens a child report for a member when a hyperlink
 * in it is clicked. The shared MemberConsumeModel par carries the query. The constructor starts it
 * at today's midnight and ends it at tomorrow's midnight for the user's hotel, and Button_Click
 * overwrites the card number and dates. load_data then picks the all-sites or the site server call
 * by ReportType. A hyperlink click parses MemberNo, HotelCode and ChildrenReportName, loads that
 * .rdlx from the AR folder, and feeds it through OnLocateDataSourceDetails, which reuses par with
 * the clicked member and hotel.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SynthesisReport.View
{
    /// <summary>
    /// Interaction logic for MemberConsumeSummary.xaml
    /// </summary>
    public partial class MemberConsumeSummary : UserControl
    {

        #region 变量

        string siteName;
        /// <summary>
        /// member_no and hotelCode are filled by a hyperlink click and read only when the child
        /// report asks for data.
        /// </summary>
        string member_no;
        string hotelCode;
        CommReport crp;

        /// <summary>
        /// 0：酒店,1：集团
        /// </summary>
        int ReportType;

        string reportPath;

        /// <summary>
        /// Query model shared by the summary, the detail and the date dataset, so a change made by
        /// one path is seen by the others.
        /// </summary>
        MemberConsumeModel par;
        #endregion

        public MemberConsumeSummary(int type = 0)
        {
            siteName = string.Empty;
            member_no = "";
            hotelCode = "";
            crp = new CommReport();
            reportPath = "AR\\MemberConsumeSummary.rdlx";
            // Today at midnight through the next midnight.
            par = new MemberConsumeModel()
            {
                BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
                EndTime = DateTime.Now.Date.AddDays(1),
                HotelCode = StockUsers.GetStockUser().HotelCode
            };
            InitializeComponent();
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);
            ReportType = type;

            siteName = type == 1 ? StockUsers.GetStockUser().HotelName : StockUsers.GetStockUser().SiteName;

            BeginDate.SelectedDate = par.BeginTime;
            // EndDate shows tomorrow because Button_Click copies the picked end date into EndTime
            // unchanged, without adding a day.
            EndDate.SelectedDate = par.EndTime;

            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }

        #region 数据集
        object crp_OnLoadData(ReportDataSet rds)
        {
            if ((rds.DataSource == "DataSource1") && (rds.DataSet == "DataSet1"))
            {
                return load_data();
            }
            else if ((rds.DataSource == "DataSource1") && (rds.DataSet == "DataSet2"))
            {
                return GetDateData();
            }

            return null;
        }

        /// <summary>
        /// LocateDataSource handler for the child PageDocument; it supplies the single dataset that
        /// document asks for.
        /// </summary>
        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = load_dataDetails();
        }

        private object load_dataDetails()
        {
            // These values stay in par afterwards, so later summary loads also send the last
            // clicked MemberNo and HotelCode.
            par.MemberNo = member_no;
            par.HotelCode = hotelCode;

            List<MemberConsumeModel> lstMemCon = new List<MemberConsumeModel>();
            if (ReportType == 1)
            {
                // Clears the site so the SelectAll call is not limited to one site code.
                par.SiteCode = null;
                lstMemCon = SynthesisReportConnect.SelectAllMemberConsumeDetail(par);
            }
            else
            {
                lstMemCon = SynthesisReportConnect.SelectMemberConsumeDetail(par);
            }

            return lstMemCon.ToList();
        }
        private object GetDateData()
        {
            List<ReportDateModel> lst = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            // BeginTime and EndTime are nullable. Value works here because the constructor and
            // Button_Click always assign a DateTime.
            model.StartTime = par.BeginTime.Value;
            model.EndTime = par.EndTime.Value;
            lst.Add(model);
            return lst;
        }

        object load_data()
        {
            List<MemberConsumeModel> lstMemCon = new List<MemberConsumeModel>();
            if (ReportType == 1)
            {
                par.SiteCode = null;
                lstMemCon = SynthesisReportConnect.SelectAllMemberConsumeSummary(par);
            }
            else
            {
                lstMemCon = SynthesisReportConnect.SelectMemberConsumeSummary(par);
            }
            return lstMemCon;
        }
        #endregion

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // The link text must contain MemberNo, HotelCode and ChildrenReportName; if any key is
            // missing, the Dictionary indexer throws.
            Dictionary<object, object> lst = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            member_no = lst["MemberNo"].ToString();
            hotelCode = lst["HotelCode"].ToString();
            string reportName = lst["ChildrenReportName"].ToString() + ".rdlx";
            // The child report file is looked up by name under the application's base directory in
            // AR.
            PageDocument pd = new PageDocument(new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "AR\\" + reportName)));
            // Hooked up before the dialog opens, so the child document can load data when it is
            // rendered.
            pd.LocateDataSource += OnLocateDataSourceDetails;

            e.Handled = true;
            ChildrenRpt cr = new ChildrenRpt(pd, 1.2f);
            cr.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window closes; setting the main window as Owner
            // keeps the dialog tied to it.
            cr.ShowDialog();
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员消费汇总表", ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only the card number and dates are read from the UI; MemberNo and HotelCode in par
            // keep their last hyperlink values.
            par.CardNo = member.Text.Trim();
            // Convert.ToDateTime turns a null SelectedDate into DateTime.MinValue for either
            // date.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }

    }
}
