/*
 * Shows a yearly intermediary on-account report for one hotel. It works the same way as its
 * siblings. The constructor fills the year and salesperson combo boxes, sets the query to the
 * current year, subscribes OnLocateDataSource and displays the report. The search button copies
 * the filters into the shared reportCon and redisplays, and the callback reads reportCon for both
 * the service query and the year's date range. Salesperson items carry the user id as their value,
 * and that id is sent as the filter.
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
    /// 中介挂账年报表
    /// </summary>
    public partial class MediGuaYearReport : UserControl
    {
        /// <summary>
        /// HotelCode is the hotel, StrPara1 the name filter, StrPara2 the year as text and Creater
        /// the salesperson id.
        /// </summary>
        private ReportComQuery reportCon = new ReportComQuery();
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\MediGuaYearRpt.rdlx";
        private string hotelName = string.Empty; //酒店名称
        private string hotelCode = Common.CommonEnums.ReportHotelCode;
        private string thisYear = DateTime.Now.Year.ToString();
        private int maxMonth = DateTime.Now.Month;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MediGuaYearReport()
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
            CbYear.Items.Clear();
            // The current year is skipped here and inserted at index 0 afterwards, so it appears
            // once, at the top and selected.
            foreach (string year in MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectAllYear())
            {
                ComboBoxItem item = new ComboBoxItem { Text = year.ToString() };
                if (year != thisYear)
                    CbYear.Items.Add(item);
            }
            CbYear.Items.Insert(0, new ComboBoxItem { Text = DateTime.Now.Year.ToString() });
            CbYear.SelectedIndex = 0;
            //业务员
            CbSale.Items.Clear();
            // Only users flagged as salespeople for this hotel are loaded.
            THUser userModel = new THUser { Salesman = 1, HotelCode = Common.CommonEnums.ReportHotelCode };
            List<THUser> userList = MELREVIO.Client.Services.ServiceConnect.WareHouseConnect.SearchHUser(userModel).ToList();
            foreach (THUser user in userList)
            {
                // The display text is the name, while Value keeps the UserId that the search click
                // sends as the filter.
                ComboBoxItem item = new ComboBoxItem { Text = user.Name, Value = user.UserId };
                CbSale.Items.Add(item);
            }
            // The catch-all item at index 0 is the default. Its empty Value is never sent, because
            // the click maps this item to null.
            CbSale.Items.Insert(0, new ComboBoxItem { Text = "全部", Value = "" });
            CbSale.SelectedIndex = 0;
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="rds"></param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The names must match those in the report definition. DataSet1 receives the main
            // rows, DataSet2 a one-row date range, and any other pair gets null.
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
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectCustomZfByYear(reportCon, 1);
        }

        //获取传入日期数据
        private object GetDateData()
        {
            // A past year runs from January 1 to December 31 at 00:00. The current year ends at
            // the present moment.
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
            // The catch-all item gives a null Creater, meaning no salesperson filter. Any other
            // choice sends the item's UserId.
            reportCon.Creater = CbSale.SelectedValue.ToString() == "全部" ? null : (CbSale.SelectedValue as ComboBoxItem).Value.ToString();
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
            crp.ExprtOut("中介挂账年报");
        }
    }
}
