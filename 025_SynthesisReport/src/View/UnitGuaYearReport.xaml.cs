/*
 * Shows the yearly per-unit report loaded by SelectCustomZfByYear for one selected year. Init
 * fills the year, salesman and classify lists. The constructor resolves the header name, fixes the
 * hotel and site on reportCon and displays the report. Button_Click copies the salesman, unit
 * text, year and classify into reportCon and redisplays. OnLocateDataSource then answers with the
 * year query and the year's date span.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SynthesisReport.ServerConnect;
using MELREVIO.Server.NewModel.Common;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using ALMERO.Common;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitGuaYearReport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitGuaYearReport : UserControl
    {
        private ReportComQuery reportCon = new ReportComQuery();
        private CommReport crp = new CommReport();
        private string siteName = string.Empty;
        private string strHotel = StockUsers.GetStockUser().HotelCode;
        private string thisYear = DateTime.Now.Year.ToString();
        private int maxMonth = DateTime.Now.Month;
        private string reportPath = @"AR\UnitGuaYearRpt.rdlx";
        private int _type;
        public UnitGuaYearReport(int type=0)
        {
            InitializeComponent();
            // Init does not read _type, so it can run before the assignment below.
            Init();
            _type = type;
            // Looks up the hotel record for type 1, and the user's site otherwise, then takes the
            // first match's Name; First throws InvalidOperationException when the lookup returns
            // nothing.
            siteName = SynthesisReportConnect.SearchHotelAndSiteForList(new BusinessSourceModel { Hotel = StockUsers.GetStockUser().HotelCode, Code =type==1?StockUsers.GetStockUser().HotelCode: StockUsers.GetStockUser().SiteCode }).First().Name;
            reportCon.HotelCode = StockUsers.GetStockUser().HotelCode;
            // The site filter is fixed here, because Button_Click never changes it.
            reportCon.SiteCode = type == 1 ? null : StockUsers.GetStockUser().SiteCode;
            reportCon.StrPara2 = thisYear;
            crp.OnLoadData += OnLocateDataSource;
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        #region Click事件
        //查询
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Items are ListItemPair objects; any selection other than "全部" sends its Value, the
            // salesman's UserId, as text.
            reportCon.Creater = CbSale.SelectedValue.ToString() == "全部" ? null : (CbSale.SelectedValue as ListItemPair).Value.ToString();
            reportCon.StrPara1 = TbUnit.Text.Trim();
            reportCon.StrPara2 = CbYear.SelectedValue.ToString();
       
            // No other reportCon field depends on the year check; the selected year only reaches
            // the query through StrPara2.
            if (reportCon.StrPara2 != thisYear)
            {
                maxMonth = 12;
            }
            // "全部" sends a null TypeCode, so there is no classify filter.
            reportCon.StrPara3 = (this.cb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
            
            crp.DisplayReport(ReportViewer, reportPath, siteName);
        }

        //报表导出
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位挂账年报",_type);
        }
        #endregion

        #region 方法

        // 初始化
        private void Init()
        {
            CbYear.Items.Clear();
            foreach (var item in SynthesisReportConnect.SelectAllYear())
            {
                if (item == thisYear)
                    continue;
                CbYear.Items.Add(item.ToString());
            }

            CbYear.Items.Insert(0, DateTime.Now.Year.ToString());
            CbYear.SelectedIndex = 0;

            // 销售员
            CbSale.Items.Clear();
            var userentity = new MELREVIO.Server.Models.Hotel.THUser();
            userentity.Salesman = 1;
            userentity.HotelCode = strHotel;
            var saleList = SynthesisReportConnect.SearchHUser(userentity);
            foreach (var item in saleList)
            {
                // Salesmen are wrapped as pairs of display name and UserId.
                ListItemPair li = new ListItemPair { Text = item.Name, Value = item.UserId };
                CbSale.Items.Add(li);
            }
            // Unlike the consumption year report, this placeholder's Value is an empty string
            // rather than null.
            CbSale.Items.Insert(0, new ListItemPair() { Text = "全部", Value = "" });
            CbSale.SelectedIndex = 0;


            //get subject complex binding
            this.cb_classify.Items.Clear();
            YUSubjectionClassify rCondition = new YUSubjectionClassify();
            // Written out in full because both ALMERO.Common and SynthesisReport.ReportCommon are
            // imported; this file uses the ReportCommon constant.
            rCondition.SubjectType = SynthesisReport.ReportCommon.Constants.DWLX;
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
            // Datasets other than DataSet1 and DataSet2 of DataSource1 get null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
                return load_data();
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                return GetDateData();
            else
                return null;
        }

        private object load_data()
        {
            var ret = SynthesisReportConnect.SelectCustomZfByYear(reportCon, 0); // 客户类型 0 单位（1 中介、2 会员）
            return ret;
        }

        private object GetDateData()
        {
            // The span starts on 1 January of the selected year. For the current year it ends now,
            // and for any other year on 31 December at 00:00.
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
    /// 单位挂账年报(综合报表)
    /// </summary>
    public class UnitGuaYearComReport : UnitGuaYearReport
    {
        /// <summary>
        /// Defaults type to 1 so an argument-free construction yields the hotel-wide report.
        /// </summary>
        public UnitGuaYearComReport(int type = 1)
            : base(type)
        {

        }

    }
}
