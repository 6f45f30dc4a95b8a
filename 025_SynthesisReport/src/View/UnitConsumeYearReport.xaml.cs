/*
 * Shows the yearly per-unit report loaded by SelectCustomXfByYear for one selected year. Init
 * fills the year, salesman, source and classify lists. The constructor then sets reportCon's
 * hotel, year and part flag and displays the report. Button_Click copies the selections into
 * reportCon and redisplays. OnLocateDataSource builds the yearly query and the year's date span
 * from reportCon.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using MELREVIO.Server.NewModel.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SynthesisReport.ServerConnect;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using ALMERO.Common;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitConsumeYearReport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitConsumeYearReport : UserControl
    {
        private ReportComQuery reportCon = new ReportComQuery();
        private CommReport crp = new CommReport();
        private string siteName = string.Empty;
        private string strHotel = StockUsers.GetStockUser().HotelCode;
        /// <summary>
        /// Current year as text; GetDateData compares it with StrPara2 to choose the end of the
        /// date span.
        /// </summary>
        private string thisYear = DateTime.Now.Year.ToString();
        private int maxMonth = DateTime.Now.Month;
        private string reportPath = @"AR\UnitConsumeYearRpt.rdlx";
        int TargetType;
        public UnitConsumeYearReport(int type = 0)
        {
            InitializeComponent();
            // Assigned before Init, which hides or fills the source list depending on it.
            TargetType = type;
            Init();
            siteName = type == 1 ? MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName : MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;
            reportCon.HotelCode = strHotel;
            reportCon.StrPara2 = thisYear;
            // Type 2 clears IsAddPmsPart and type 1 sets it to true; type 0 leaves it as
            // ReportComQuery was constructed.
            if (type == 2)
            {
                reportCon.IsAddPmsPart = null;
            }
            else if (type == 1)
            {
                reportCon.IsAddPmsPart = true;
            }
            crp.OnLoadData += OnLocateDataSource;
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        #region Click事件
        //查询
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The "全部" entry carries a null UserId; for any other salesman, that user's UserId
            // becomes the Creater filter.
            reportCon.Creater = CbSale.SelectedValue.ToString() == "全部" ? null : (CbSale.SelectedItem as THUser).UserId;
            reportCon.StrPara1 = TbUnit.Text.Trim();
            reportCon.StrPara2 = CbYear.SelectedValue.ToString();
            if (reportCon.StrPara2 != thisYear)
            {
                maxMonth = 12;
            }
            if (TargetType == 2)
            {
                // Only type 2 reads the source selection, and "全部" there gives a null SiteCode.
                reportCon.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
            }
            // "全部" in the classify list sends a null TypeCode.
            reportCon.StrPara3 = (this.cb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        //报表导出
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位消费年报", TargetType);
        }
        #endregion

        #region 方法

        // 初始化
        private void Init()
        {
            CbYear.Items.Clear();
            foreach (var item in SynthesisReportConnect.SelectAllYear())
            {
                // The current year is skipped here and inserted at index 0 below, so it is always
                // first and selected by default, even when the server list lacks it.
                if (item == thisYear)
                    continue;
                CbYear.Items.Add(item.ToString());
            }

            CbYear.Items.Insert(0, DateTime.Now.Year.ToString());
            CbYear.SelectedIndex = 0;

            // 销售员
            CbSale.Items.Clear();
            var saleList = SynthesisReportConnect.SearchHUser(new THUser { Salesman=1,HotelCode=strHotel});
            // Placeholder at index 0, selected by default.
            saleList.Insert(0, new THUser { UserId = null, Name = "全部" });
            CbSale.ItemsSource = saleList;
            CbSale.DisplayMemberPath = "Name";
         
            CbSale.SelectedIndex = 0;

           

            // Type 1 hides the source controls; the other types list the user's sites with a "全部"
            // entry first.
            if (TargetType == 1)
            {
                labsource.Visibility = Visibility.Hidden;
                source.Visibility = Visibility.Hidden;
            }
            else
            {
                var sourceList = SynthesisReportConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness { BusinessCode = StockUsers.GetStockUser().UserId, HotelCode = StockUsers.GetStockUser().HotelCode });
                sourceList.Insert(0, new YUSubjectionBusiness { SiteName = "全部", SiteCode = null });
                this.source.ItemsSource = sourceList;
                this.source.DisplayMemberPath = "SiteName";
                this.source.SelectedIndex = 0;
            }

            //get subject complex binding
            this.cb_classify.Items.Clear();
            YUSubjectionClassify rCondition = new YUSubjectionClassify();
            // Written out in full because both ALMERO.Common and SynthesisReport.ReportCommon are
            // imported and each has a Constants class.
            rCondition.SubjectType = ALMERO.Common.Constants.DWLX;
            foreach (YUSubjectionClassify item in SynthesisReportConnect.SearchYUSubjectionClassifyList(rCondition))
            {
                this.cb_classify.Items.Add(item.Copy());
            }
            this.cb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            this.cb_classify.SelectedIndex = 0;
        }

        //报表数据
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Any other dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            else
                return null;
        }

        private object load_data()
        {
            var ret = SynthesisReportConnect.SelectCustomXfByYear(reportCon, 0); // 客户类型 0 单位（1 中介、2 会员）
            return ret;
        }

        private object GetDateData()
        {
            // The span starts on 1 January of the selected year. For the current year it ends now;
            // for any other year it ends on 31 December at 00:00. Selecting a past year Y gives
            // Y-01-01 to Y-12-31.
            DateTime startTime = Convert.ToDateTime(reportCon.StrPara2 + "-01-01");
            DateTime endTime = reportCon.StrPara2 == thisYear ? DateTime.Now : Convert.ToDateTime(reportCon.StrPara2 + "-12-31");
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = startTime;
            model.EndTime = endTime;
            list.Add(model);
            return list;
        }
        #endregion
    }

    /// <summary>
    /// 综合的单位消费年报
    /// </summary>
    public class UnitConsumeYearComReport : UnitConsumeYearReport
    {
        /// <summary>
        /// Defaults type to 1 so an argument-free construction gives the hotel-wide report.
        /// </summary>
        public UnitConsumeYearComReport(int type = 1)
            : base(type)
        {

        }

    }
}
