// 补写：首次提交缺少此视图（.xaml 与 .xaml.cs 都没有），按调用方（028 NavigateToView 的“综合-优惠券汇总表” new CouponSummaryRptView()，
// 040 ViewPairList 登记的 CouponSummaryRptView）与本部分首次提交里只为它留着的 SynthesisReportConnect.SearchCouponSummaryForPage 写出，
// 照本部分同类报表的做法（全酒店，标题取酒店名；报表取全部行，分页参数传 null、取 List，同 SynthesisBreakFastSendReport）。
// 无从得知：报表模板文件名（取 AR\SynthesisCouponSummaryRpt.rdlx）、数据集名（照同类取 DataSource1 的 DataSet1 为券行、DataSet2 为日期行）。
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.SvcModel.Marketing;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// 综合-优惠券汇总表
    /// </summary>
    public partial class CouponSummaryRptView : UserControl
    {
        /// <summary>
        /// crp shows the report in ReportViewer, and its OnLoadData requests are answered by
        /// crp_OnLoadData using the shared par.
        /// </summary>
        CommReport crp = new CommReport();
        string hotelName;
        string reportPath = "AR\\SynthesisCouponSummaryRpt.rdlx";

        /// <summary>
        /// 条件：今天 0 点到明天 0 点
        /// </summary>
        YMCouponSummaryVM par = new YMCouponSummaryVM()
        {
            HotelCode = StockUsers.GetStockUser().HotelCode,
            BeginTime = DateTime.Now.Date,
            EndTime = DateTime.Now.Date.AddDays(1)
        };

        public CouponSummaryRptView()
        {
            InitializeComponent();
            // The handler is subscribed before the first DisplayReport so it is in place from the
            // start. The pickers are seeded from par so they match the initial range.
            crp.OnLoadData += crp_OnLoadData;
            hotelName = StockUsers.GetStockUser().HotelName;
            BeginDate.SelectedDate = par.BeginTime;
            EndDate.SelectedDate = par.EndTime;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // DataSet1 takes the List of the coupon summary result for par. DataSet2 gets a
            // one-row list carrying the range and the hotel name.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return SynthesisReportConnect.SearchCouponSummaryForPage(par, null).List;
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return new List<ReportDateModel>() { new ReportDateModel() { StartTime = par.BeginTime.Value, EndTime = par.EndTime.Value, HotelName = hotelName } };
            // Any other source or data set name gets null.
            return null;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Convert.ToDateTime turns an empty picker into DateTime.MinValue rather than null, so
            // the .Value reads in crp_OnLoadData still succeed.
            par.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            par.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            // Redisplaying after par is updated means data requested from now on uses the new
            // range.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("优惠券汇总表", 1);
        }
    }
}
