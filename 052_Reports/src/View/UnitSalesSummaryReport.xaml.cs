// 补写：首次提交缺少视图 Reports.View.UnitSalesSummaryReport（销售员-单位业绩汇总表），按调用方（040 ViewPairList / LinkViewPairList 的
// UnitSalesSummaryReport 项）写出，照同组的 UnitSalesDetailReport（单位业绩明细）与 MemberSellingSummaryReport（会员业绩汇总）：
// 数据取自 HotelConnect.SelectUnitSalesSummaryReport。报表定义文件名 UnitSalesSummaryRpt.rdlx 按明细表 UnitSalesDetailRpt.rdlx 推得，
// 数据集名（DataSet1 明细行、DataSet2 日期与酒店名）照同组报表，原文件无从得知。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;

namespace Reports.View
{
    /// <summary>
    /// 销售员-单位业绩汇总表
    /// </summary>
    public partial class UnitSalesSummaryReport : UserControl
    {
        /// <summary>
        /// crp draws the report into ReportViewer. While drawing, it calls crp_OnLoadData once for
        /// each data set the report definition asks for.
        /// </summary>
        private CommReport crp = new CommReport();
        /// <summary>
        /// The relative path is resolved against the process working directory.
        /// </summary>
        private string reportPath = @"Reports\AR\UnitSalesSummaryRpt.rdlx";
        private string hotelName = string.Empty;
        /// <summary>
        /// 查询条件：本月一日至今天 23:59:59
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };

        /// <summary>
        /// PAR was filled when the field was initialised. At 10:00 on the 15th of a month,
        /// StartTime is the 1st at 00:00:00 and EndTime is the 15th at 23:59:59.
        /// </summary>
        public UnitSalesSummaryReport()
        {
            InitializeComponent();
            // The hotel code is copied once. Changing the report hotel later does not affect a
            // view that is already open.
            PAR.HotelCode = Common.CommonEnums.ReportHotelCode;
            // The handler must be attached before the first DisplayReport, otherwise the first
            // draw gets no data.
            crp.OnLoadData += new LoadDataDelegate(crp_OnLoadData);

            // First() needs the search to return at least one hotel; an empty result throws
            // InvalidOperationException.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();

            crp.DisplayReport(ReportViewer, reportPath, hotelName);
            ReportCommon.SalesComm.SetSalesWrapPanel(wp1);
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            //销售员查询条件
            ReportCommon.SalesComm.SetPar(wp1, PAR);
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// DataSet1 returns the service rows. DataSet2 returns a one-row list holding the date
        /// range and hotel name. Any other source or set returns null.
        /// </summary>
        private object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return ServiceConnect.HotelConnect.SelectUnitSalesSummaryReport(PAR);
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                var dm = new List<ReportDateModel>();
                // The .Value calls rely on PAR always holding both dates, which the field
                // initialiser and the two date handlers guarantee.
                dm.Add(new ReportDateModel { StartTime = PAR.StartTime.Value, EndTime = PAR.EndTime.Value, HotelName = hotelName });
                return dm;
            }
            return null;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("销售员--单位业绩汇总表");
        }

        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime throws FormatException when the picker text cannot be parsed.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end is pushed to the last second of the chosen day so the range includes that
            // whole day. Picking 14:30 on the 20th gives the 20th at 23:59:59.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }
    }
}
