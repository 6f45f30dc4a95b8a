/*
 * Shows a yearly intermediary consumption report for one hotel. The constructor fills the year and
 * salesperson combo boxes, sets the query to the current year, subscribes OnLocateDataSource to
 * the CommReport helper and displays the report. reportCon is the shared query state. The search
 * button copies the salesperson, name and year into it and redisplays, and the data callback reads
 * it, both for the service query and for the year's date range.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel; //调用WCF服务模型
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using Reports;
using Reports.ReportCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace Reports.View
{
    /// <summary>
    /// 中介消费年报
    /// </summary>
    public partial class MediConsumeYearReport : UserControl
    {
        /// <summary>
        /// HotelCode is the hotel, StrPara1 the name filter, StrPara2 the year as text and Creater
        /// the salesperson filter.
        /// </summary>
        private ReportComQuery reportCon = new ReportComQuery();
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\MediConsumeYearRpt.rdlx";
        private string hotelName = string.Empty; //酒店名称
        private string hotelCode = Common.CommonEnums.ReportHotelCode;
        /// <summary>
        /// Kept as a string because it is compared against the year combo's text.
        /// </summary>
        private string thisYear = DateTime.Now.Year.ToString();
        private int maxMonth = DateTime.Now.Month;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MediConsumeYearReport()
        {
            InitializeComponent(); //初始化

            // First() throws InvalidOperationException if no hotel matches.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = hotelCode }).First().Name;
            //增加Item
            Init();
            reportCon.HotelCode = hotelCode;
            reportCon.StrPara2 = thisYear;
            //动态绑定数据源
            crp.OnLoadData += OnLocateDataSource;
            //显示报表
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 初始化显示控件
        /// </summary>
        private void Init()
        {
            //Year
            CbYear.Items.Clear();
            // The current year is skipped here and inserted at index 0 afterwards. It therefore
            // appears exactly once, at the top and selected, even if the service does not list it.
            foreach (string year in MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectAllYear())
            {
                ComboBoxItem item = new ComboBoxItem { Text = year.ToString() };
                if (year != thisYear)
                    CbYear.Items.Add(item);
            }
            CbYear.Items.Insert(0, new ComboBoxItem {  Text = DateTime.Now.Year.ToString() });
            CbYear.SelectedIndex = 0;
            //业务员
            CbSale.Items.Clear();
            // Only users flagged as salespeople for this hotel are listed.
            THUser userModel = new THUser { Salesman = 1, HotelCode = Common.CommonEnums.ReportHotelCode };
            List<THUser> userList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchHUser(userModel).ToList();
            foreach (THUser user in userList)
            {
                ComboBoxItem item = new ComboBoxItem { Text = user.Name };
                CbSale.Items.Add(item);
            }
            // The leading catch-all item at index 0 is the default and means no salesperson
            // filter.
            CbSale.Items.Insert(0, new ComboBoxItem { Text = "全部" });
            CbSale.SelectedIndex = 0;
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="rds"></param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data(); //返回 数据集
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 加载数据源
        /// </summary>
        /// <returns>获取数据</returns>
        private object load_data()
        {
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectCustomXfByYear(reportCon, 1);
        }

        //获取传入日期数据
        private object GetDateData()
        {
            // A past year runs from January 1 to December 31 at 00:00. For the current year the
            // end is the present moment.
            DateTime st = Convert.ToDateTime(reportCon.StrPara2 + "-01-01");
            DateTime et = reportCon.StrPara2 == thisYear ? DateTime.Now : Convert.ToDateTime(reportCon.StrPara2 + "-12-31");

            List<ReportDateModel> _listRP = new List<ReportDateModel>();
            ReportDateModel _rp = new ReportDateModel();
            _rp.StartTime = st;
            _rp.EndTime = et;
            _listRP.Add(_rp);
            return _listRP;
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // The catch-all item maps to a null Creater, so the query is not restricted by
            // salesperson.
            reportCon.Creater = CbSale.SelectedValue.ToString() == "全部" ? null : CbSale.SelectedValue.ToString();
            reportCon.StrPara1 = TbMedi.Text.Trim();
            reportCon.StrPara2 = CbYear.SelectedValue.ToString();
            if (reportCon.StrPara2 != thisYear)
            {
                maxMonth = 12;
            }
            //显示报表
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName);
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("中介消费年报");
        }
    }
}
