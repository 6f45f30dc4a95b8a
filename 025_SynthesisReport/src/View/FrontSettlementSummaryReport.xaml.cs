// 补写：首次提交缺少此视图（.xaml 与 .xaml.cs 都没有），按调用方（028 NavigateToView 的 new FrontSettlementSummaryReport(0)、
// “综合-前台结算分类汇总表”的 new FrontSettlementSummaryReport(1)，040 ViewPairList/LinkViewPairList 登记的 FrontSettlementSummaryReport、
// FrontSettlementSummaryComReport）与本部分首次提交里只为它留着的 SynthesisReportConnect.SelectSettlementAccountSummary 写出，
// 照本部分同类报表（MemberConsumeSummary、MemberCashOutReport 等）的做法：type 1 为综合（全酒店，标题取酒店名，不限营业点），
// 其余按当前营业点；综合子类默认 type 1。
// 无从得知：报表模板文件名（照本部分 X / SynthesisX 的命名取 AR\FrontSettlementSummaryRpt.rdlx、AR\SynthesisFrontSettlementSummaryRpt.rdlx），
// 数据集名（照同类取 DataSource1 的 DataSet1 为结算行、DataSet2 为日期行），服务参数 type 的含义（原样传视图的 type）。
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// 前台结算分类汇总表
    /// </summary>
    public partial class FrontSettlementSummaryReport : UserControl
    {
        CommReport crp = new CommReport();
        string siteName;
        /// <summary>
        /// siteName and reportPath are fixed by the constructor's type and reused on every
        /// redisplay.
        /// </summary>
        string reportPath;
        /// <summary>
        /// 0：营业点，1：综合
        /// </summary>
        int ReportType;

        /// <summary>
        /// 条件：结算时间从今天 0 点到明天 0 点
        /// </summary>
        THAccounts par = new THAccounts()
        {
            HotelCode = StockUsers.GetStockUser().HotelCode,
            ConsumeTime = DateTime.Now.Date,
            ConsumeTime2 = DateTime.Now.Date.AddDays(1)
        };

        public FrontSettlementSummaryReport(int type = 0)
        {
            InitializeComponent();
            ReportType = type;
            crp.OnLoadData += crp_OnLoadData;
            // Only type 1 takes the hotel-wide branch; any other value, including 0, uses the
            // current site's name and code.
            if (type == 1)
            {
                siteName = StockUsers.GetStockUser().HotelName;
                reportPath = "AR\\SynthesisFrontSettlementSummaryRpt.rdlx";
            }
            else
            {
                siteName = StockUsers.GetStockUser().SiteName;
                // Only this branch sets SiteCode on par; the hotel-wide branch leaves it at its
                // default.
                par.SiteCode = StockUsers.GetStockUser().SiteCode;
                reportPath = "AR\\FrontSettlementSummaryRpt.rdlx";
            }
            // The pickers start from par's range, so the first display and the pickers agree.
            BeginDate.SelectedDate = par.ConsumeTime;
            EndDate.SelectedDate = par.ConsumeTime2;
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 gets the settlement summary for par, with ReportType passed through
            // unchanged. DataSet2 gets the single date row from GetDateData.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return SynthesisReportConnect.SelectSettlementAccountSummary(par, ReportType);
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            // Other names get null.
            return null;
        }

        private object GetDateData()
        {
            // The row's HotelName is siteName, so the site report carries the site name and the
            // combined report carries the hotel name.
            return new List<ReportDateModel>() { new ReportDateModel() { StartTime = par.ConsumeTime.Value, EndTime = par.ConsumeTime2.Value, HotelName = siteName } };
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToDateTime turns an empty picker into DateTime.MinValue, so the .Value reads
            // in GetDateData still succeed. The redisplay below makes the new range apply to later
            // data requests.
            par.ConsumeTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.ConsumeTime2 = Convert.ToDateTime(EndDate.SelectedDate);
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            // ReportType also goes to the export: 0 for the site report and 1 for the combined
            // one.
            crp.ExprtOut("前台结算分类汇总表", ReportType);
        }
    }

    /// <summary>
    /// 综合-前台结算分类汇总表
    /// </summary>
    public class FrontSettlementSummaryComReport : FrontSettlementSummaryReport
    {
        /// <summary>
        /// An explicit argument still overrides the default, so new
        /// FrontSettlementSummaryComReport(0) behaves exactly like the site report.
        /// </summary>
        public FrontSettlementSummaryComReport(int type = 1)
            : base(type)
        {
        }
    }
}
