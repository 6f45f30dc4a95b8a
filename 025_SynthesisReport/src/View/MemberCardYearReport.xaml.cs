/*
 * Shows a report for one year in ReportViewer, fed through CommReport's OnLoadData callback. The
 * constructor fills the year and salesman combo boxes via Init and resolves the site name. It then
 * seeds the shared ReportComQuery with the hotel, the optional site and the current year (in
 * StrPara2) and displays the report. Button_Click copies the salesman, card text and year into the
 * query and displays again. load_data sends the query to the server for DataSet1, and GetDateData
 * derives a year range from StrPara2 for DataSet2.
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
using SynthesisReport.ReportCommon;

namespace SynthesisReport.View
{
    /// <summary>
    /// Interaction logic for MemberCardYearReport.xaml
    /// </summary>
    public partial class MemberCardYearReport : UserControl
    {

        #region 变量

        string siteName;

        string strHotel;

        /// <summary>
        /// Shared query. StrPara2 holds the year as text, StrPara1 the card text and Creater the
        /// salesman id; load_data reads all of them.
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
        public MemberCardYearReport(int type = 0)
        {
            reportCon = new ReportComQuery();
            crp = new CommReport();
            siteName = string.Empty;
            strHotel = StockUsers.GetStockUser().HotelCode;
            thisYear = DateTime.Now.Year.ToString();
            maxMonth = DateTime.Now.Month;
            reportPath = "AR\\MemberCardYearRpt.rdlx";
            InitializeComponent();
            // Init runs before _type and reportCon are filled in; it only needs strHotel and
            // thisYear, which are assigned above.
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
            // Type 1 leaves SiteCode null, while the name lookup above used the hotel code in the
            // site position.
            reportCon.SiteCode = type == 1 ? null : siteCode;
            reportCon.StrPara2 = thisYear;

            crp.OnLoadData += new LoadDataDelegate(OnLocateDataSource);

            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }

        #endregion

        #region 按钮事件
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // CbSale holds ListItemPair items, so SelectedValue is the selected pair. Its string
            // form is compared with 全部 to clear the filter; otherwise the pair's Value, a UserId
            // from Init, goes into Creater.
            reportCon.Creater = CbSale.SelectedValue.ToString() == "全部" ? null : (CbSale.SelectedValue as ListItemPair).Value.ToString();
            reportCon.StrPara1 = TbCard.Text.Trim();
            // The year text chosen in CbYear drives both the server query and the range built in
            // GetDateData.
            reportCon.StrPara2 = CbYear.SelectedValue.ToString();
            if (reportCon.StrPara2 != thisYear)
            {
                maxMonth = 12;
            }
            crp.DisplayReport(this.ReportViewer, reportPath, siteName, null);
        }
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("会员卡支付年报",_type);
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
            return SynthesisReportConnect.SelectCustomZfByYear(reportCon, 2);
        }

        object GetDateData()
        {
            // The year text is turned into January 1 at midnight. The end is December 31 at
            // midnight for past years, or the present moment when the year is the current one.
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
            // The current year is skipped here and inserted at index 0 below, so it appears
            // exactly once, at the top, even if the server does not return it.
            foreach (string year in SynthesisReportConnect.SelectAllYear())
            {
                if (year != thisYear)
                {
                    CbYear.Items.Add(year.ToString());
                }
            }
            CbYear.Items.Insert(0, DateTime.Now.Year.ToString());
            // Selecting the first entry makes the current year the default, matching the StrPara2
            // value set in the constructor.
            CbYear.SelectedIndex = 0;

            CbSale.Items.Clear();
            THUser user = new THUser();
            user.Salesman = 1;
            user.HotelCode = strHotel;
            // Each user found for the hotel becomes a pair with the name as Text and the UserId as
            // Value, which Button_Click later reads.
            foreach (THUser item in SynthesisReportConnect.SearchHUser(user))
            {
                ListItemPair pair = new ListItemPair()
                {
                    Text = item.Name,
                    Value = item.UserId
                };
                CbSale.Items.Add(pair);
            }
            // The 全部 pair, with an empty Value, goes in at index 0 after the salesmen are loaded
            // and is selected, so by default no salesman filter is sent.
            CbSale.Items.Insert(0, new ListItemPair()
            {
                Text = "全部",
                Value = ""
            });
            CbSale.SelectedIndex = 0;
        }


    }
}
