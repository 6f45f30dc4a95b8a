/*
 * Shows the member-card payment summary report and lets the user drill into detail rows. The
 * summary and the date header come from crp_OnLoadData, which CommReport calls for each dataset;
 * both read the shared par filter that Button_Click fills. Clicking a hyperlink in the viewer
 * parses the link into an archive number and a child report name. It then loads that child report
 * from the AR folder and opens it modally. The child's data comes from OnLocateDataSourceDetails,
 * which queries details for the stored archive number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// MemberCardPaySummary.xaml 的交互逻辑
    /// </summary>
    public partial class MemberCardPaySummary : UserControl
    {
        string siteName = string.Empty;
        string archives_no = "";
        CommReport crp = new CommReport();
        string reportPath = "AR\\MemberCardPaySummary.rdlx";
        private int ReportType;
        MemberCardPayModel par = new MemberCardPayModel()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = StockUsers.GetStockUser().HotelCode
        };
        public MemberCardPaySummary(int type = 0)
        {
            InitializeComponent();

            crp.OnLoadData += crp_OnLoadData;
            ReportType = type;
            // Type 1 titles the report with the hotel name; other types use the site name.
            siteName = type == 1 ? StockUsers.GetStockUser().HotelName : StockUsers.GetStockUser().SiteName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }
        private object crp_OnLoadData(ReportDataSet rds)
        {
            object reData;
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {

                reData = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                reData = GetDateData();
            }
            else
            {
                reData = null;
            }

            return reData;

        }
        private object GetDateData()
        {
            List<ReportDateModel> list_rdm = new List<ReportDateModel>();
            ReportDateModel rdm = new ReportDateModel();
            // par's dates are set in the initializer and in Button_Click, so .Value has a value
            // here. An empty picker becomes DateTime.MinValue rather than null.
            rdm.StartTime = this.par.BeginTime.Value;
            rdm.EndTime = this.par.EndTime.Value;
            list_rdm.Add(rdm);
            return list_rdm;
        }
        /// <summary>
        /// Answers every data source the child document asks for with the same detail list, without
        /// inspecting args.
        /// </summary>
        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = load_dataDetails();
        }

        private object load_dataDetails()
        {
            // Starts from the summary's par, so the detail query carries the same dates and card
            // number plus the clicked archive number.
            MemberCardPayModel par = this.par;
            par.ArchivesNo = archives_no;
            par.IsReport = true;
            if (ReportType == 1)
            {
                par.DiffHotelSiteCode = null;
            }
            else
            {
                par.DiffHotelSiteCode = this.par.HotelCode;
            }
            return SynthesisReportConnect.SelectMemberCardPayDetail(par).ToList();
        }
        private object load_data()
        {
            // In type 1, DiffHotelSiteCode is left as it was; other types set it to the hotel
            // code.
            if (ReportType == 1)
            {
                //点击同一厅室下的下载时，不根据厅室代码对数据进行限制
                par.SiteCode = null;
            }
            else
            {
                //生产环境厅室代码为空，以此来区分
                par.DiffHotelSiteCode = par.HotelCode;
            }

            List<MemberCardPayModel> list = SynthesisReportConnect.SelectMemberCardPaySummary(par);

            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡支付汇总表", ReportType);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            par.CardNo = member.Text.Trim();
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // The link text must contain the ArchivesNo and ChildrenReportName keys; a missing key
            // makes the dictionary indexer throw.
            Dictionary<object, object> list = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            archives_no = list["ArchivesNo"].ToString();
            // For example, ChildrenReportName X loads AR\X.rdlx under the application base
            // directory.
            var files = list["ChildrenReportName"].ToString() + ".rdlx";
            PageDocument document = new PageDocument(new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"AR\" + files)));
            document.LocateDataSource += OnLocateDataSourceDetails;
            // Marks the click handled so the viewer does not process the link itself.
            e.Handled = true;
            ChildrenRpt childrenFrom = new ChildrenRpt(document, 1.2f);
            childrenFrom.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window closes; archives_no keeps the last clicked
            // value afterwards.
            childrenFrom.ShowDialog();
        }
    }
}
