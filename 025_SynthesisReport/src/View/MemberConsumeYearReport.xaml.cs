/*
 * Shows a report for the year picked in CbYear, fed through CommReport's OnLoadData callback. Init
 * fills the year list and a list of salesman names. The constructor resolves the site name and
 * seeds the shared ReportComQuery with the hotel, the optional site and the current year.
 * Button_Click copies the salesman name, card text and year into the same query before displaying
 * again. DataSet1 comes from SelectCustomXfByYear with that query, and DataSet2 is a one-row date
 * range built from the year text.
 */
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SynthesisReport.ReportModels;

namespace SynthesisReport.View
{
    /// <summary>
    /// Interaction logic for MemberConsumeYearReport.xaml
    /// </summary>
    public partial class MemberConsumeYearReport : UserControl
    {

        #region 变量

        string siteName;

        string strHotel;

        /// <summary>
        /// Shared query. StrPara2 is the year text, StrPara1 the card text and Creater the salesman
        /// name; load_data sends it as is.
        /// </summary>
        ReportComQuery reportCon;

        CommReport crp;

        /// <summary>
        /// 当前年份
        /// </summary>
        string thisYear;

        /// <summary>
        /// 当年最大的月份
        /// </summary>
        int maxMonth;


        string reportPath;

        int _type;
        #endregion

        #region 构造
        public MemberConsumeYearReport(int type = 0)
        {
            reportCon = new ReportComQuery();
            crp = new CommReport();
            siteName = string.Empty;
            strHotel = StockUsers.GetStockUser().HotelCode;
            thisYear = DateTime.Now.Year.ToString();
            maxMonth = DateTime.Now.Month;
            reportPath = "AR\\MemberConsumeYearRpt.rdlx";
            InitializeComponent();
            // Init runs before the query is seeded; it only needs strHotel and thisYear, which are
            // assigned just above.
            Init();

            _type = type;

            string hotelCode = StockUsers.GetStockUser().HotelCode;
            string siteCode = type == 1 ? hotelCode : StockUsers.GetStockUser().SiteCode;
            siteName = SynthesisReportConnect.SearchHotelAndSiteForList(
               new BusinessSourceModel
               {
                   Hotel = hotelCode,
                   Code = siteCode
               }).First().Name;

            reportCon.HotelCode = hotelCode;
            // For type 1 SiteCode stays null, even though the name lookup above used the hotel
            // code as the site.
            reportCon.SiteCode = type == 1 ? null : siteCode;
            reportCon.StrPara2 = thisYear;

            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }

        #endregion

        #region 按钮事件
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // CbSale holds plain strings, so SelectedValue is the salesman's name itself. That
            // name goes into Creater, and 全部 maps to null.
            reportCon.Creater = CbSale.SelectedValue.ToString() == "全部" ? null : CbSale.SelectedValue.ToString();
            reportCon.StrPara1 = TbCard.Text.Trim();
            // The year text from CbYear is used both by the server query and by GetDateData.
            reportCon.StrPara2 = CbYear.SelectedValue.ToString();
            if (reportCon.StrPara2 != thisYear)
            {
                maxMonth = 12;
            }
            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员消费年报",_type);
        }
        #endregion

        #region 数据
        object OnLocateDataSource(ReportDataSet rds)
        {
            // Only DataSet1 and DataSet2 of DataSource1 are answered; any other request gets null.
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

        object load_data()
        {
            return SynthesisReportConnect.SelectCustomXfByYear(reportCon, 2);
        }

        object GetDateData()
        {
            // The year text becomes January 1 at midnight. The end is December 31 at midnight for
            // past years, or the current moment for this year.
            DateTime StartTime = Convert.ToDateTime(reportCon.StrPara2 + "-01-01");
            DateTime EndTime = (reportCon.StrPara2 == thisYear ? DateTime.Now : Convert.ToDateTime(reportCon.StrPara2 + "-12-31"));

            List<ReportDateModel> lst = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = StartTime;
            model.EndTime = EndTime;
            lst.Add(model);
            return lst;
        }
        #endregion

        /// <summary>
        /// 收集数据
        /// </summary>
        private void Init()
        {
            CbYear.Items.Clear();
            // The current year is skipped here and inserted first below, so it is listed once and
            // is selected by default.
            foreach (string year in SynthesisReportConnect.SelectAllYear())
            {
                if (year != thisYear)
                {
                    CbYear.Items.Add(year.ToString());
                }
            }
            CbYear.Items.Insert(0, DateTime.Now.Year.ToString());
            CbYear.SelectedIndex = 0;

            CbSale.Items.Clear();
            THUser user = new THUser();
            user.Salesman = 1;
            user.HotelCode = strHotel;
            foreach (THUser item in SynthesisReportConnect.SearchHUser(user ))
            {
                // Only names are added, with no ids, which is why Button_Click sends the name as
                // the salesman filter.
                CbSale.Items.Add( item.Name);
            }
            // The 全部 entry goes in at index 0 after loading and is selected, so by default no
            // salesman filter is sent.
            CbSale.Items.Insert(0, "全部");
            CbSale.SelectedIndex = 0;
        }


    }
}
