// 补写：首次提交缺少此视图（.xaml 与 .xaml.cs 都没有），按调用方（028 NavigateToView 的“综合-综合日报” new GenerateComprechensiveDayRpt()，
// 040 ViewPairList/LinkViewPairList 登记的 GenerateComprechensiveDayRpt）与本部分首次提交里只为它留着的
// SynthesisReportConnect.searchComprehensiveReports 写出：按营业日期查全酒店（不限营业点）的综合日报，标题取酒店名。
// 无从得知：报表模板文件名（取 AR\ComprechensiveDayRpt.rdlx）；营业日期的文本格式（取 yyyy-MM-dd）；数据集名（照同类取 DataSource1 的
// DataSet1 为酒店与餐饮合在一行的 ComprehensiveRpt、DataSet2 为日期行，另把酒店行、餐饮行给 DataSet3、DataSet4）；
// 类名里的 Generate（生成日报）在本部分无对应的服务调用，这里只查。
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Server.NewModel.AlroNo.Request;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;

namespace SynthesisReport.View
{
    /// <summary>
    /// 综合-综合日报
    /// </summary>
    public partial class GenerateComprechensiveDayRpt : UserControl
    {
        CommReport crp = new CommReport();
        string hotelName;
        string reportPath = "AR\\ComprechensiveDayRpt.rdlx";
        /// <summary>
        /// businessDate is date-only, and result caches the last query. crp_OnLoadData reads both,
        /// so both must be set before DisplayReport runs.
        /// </summary>
        DateTime businessDate = DateTime.Now.Date;
        QueryComprehensinRpt result;

        public GenerateComprechensiveDayRpt()
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            hotelName = StockUsers.GetStockUser().HotelName;
            BeginDate.SelectedDate = businessDate;
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // 一次查询给四个数据集
            result = SynthesisReportConnect.searchComprehensiveReports(new searchComprechensiveReport()
            {
                hotelCode = StockUsers.GetStockUser().HotelCode,
                businessdate = businessDate.ToString("yyyy-MM-dd")
            });
            // DisplayReport comes after the query so the cached result is already in place. The
            // date is sent as text; day 5 of month 3 becomes the year followed by -03-05.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        private object crp_OnLoadData(ReportDataSet rds)
        {
            // Only DataSource1 is served; any other source gets null regardless of the data set
            // name.
            if (rds.DataSource != "DataSource1")
                return null;
            switch (rds.DataSet)
            {
                case "DataSet1":
                    // A null result gives null for DataSet1, DataSet3 and DataSet4 instead of
                    // throwing.
                    return result == null ? null : result.ComprehensiveRpt;
                case "DataSet2":
                    // Start and end are both businessDate because a single business day is
                    // queried.
                    return new List<ReportDateModel>() { new ReportDateModel() { StartTime = businessDate, EndTime = businessDate, HotelName = hotelName } };
                case "DataSet3":
                    return result == null ? null : result.HotelBusinessRpt;
                case "DataSet4":
                    return result == null ? null : result.RestaurantBusinessRpt;
                default:
                    return null;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // .Date drops any time part, and an empty picker becomes DateTime.MinValue through
            // Convert.ToDateTime.
            businessDate = Convert.ToDateTime(BeginDate.SelectedDate).Date;
            // Load_Reprot queries again before redisplaying, so the cached result follows the new
            // date.
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("综合日报", 1);
        }
    }
}
