/*
 * Builds a monthly business report for a chosen year and month and lets the user drill into child
 * reports from its hyperlinks. Init fills the year and month combo boxes, reads an optional split
 * day from the "M-DZR" system constant, and asks CommReport to show the shared .rdlx layout.
 * CommReport then calls Crp_OnLoadData for each dataset. That handler first turns the selection
 * into the beginDate and endDate fields, which load_data and GetDateData read. A hyperlink click
 * parses its text into key/value pairs, fills one of four result lists and opens a modal window
 * whose document pulls that list through getDataSource, keyed by childrenRptName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models;
using MELREVIO.Server.Models.OTA;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Practices.Prism.Commands;
using Common;
using Common.Event;
using ALMERO.Common.Report;
using Reports.ReportCommon;
using ALMERO.Common;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Server.NewModel.Account;
using MELREVIO.Server.NewModel.Hotel;
using Telerik.Windows.Controls;
using CustomerManagement.Bussiness;

namespace Reports.View
{
    /// <summary>
    /// 营业月报表
    /// </summary>
    public partial class BusinessByLinkMonth : UserControl
    {
        /// <summary>
        /// Combo box entry whose ToString returns Text, so the boxes show the plain number and
        /// their Text property hands that number back to Crp_OnLoadData; Value is set only on the
        /// fallback year entry.
        /// </summary>
        public class ComboBoxItem
        {
            public string Text { get; set; }

            public object Value { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }

        private DateTime beginDate;
        private DateTime endDate;

        CommReport crp = new CommReport();
        private string hotelName = string.Empty;
        string childrenRptName = string.Empty;
        List<BusinessModelToRpt> result = new List<BusinessModelToRpt>();
        List<AClearingModel> unitResult = new List<AClearingModel>();
        List<CommChildReport> yskResult = new List<CommChildReport>();
        List<BusinessModelToRpt> roomNight = new List<BusinessModelToRpt>();

        /// <summary>
        /// Day of the month after which the statistics month begins; it stays 0, meaning calendar
        /// months, unless the system constant holds a value from 20 to 28.
        /// </summary>
        private int SplitDay;

        public BusinessByLinkMonth()
        {
            InitializeComponent();

            // Subscribed before Init runs, because Init already calls Load_Reprot and the report
            // requests its rows through this handler.
            crp.OnLoadData += Crp_OnLoadData;

            // First needs at least one hotel matching the report hotel code; that hotel's name
            // becomes the first report parameter.
            hotelName = ServiceConnect.HotelConnect
                .SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;

            Init();
        }

        public void Init()
        {
            //清空时间下拉
            ComBoxByMonth.Items.Clear();
            ComBoxByYear.Items.Clear();

            ObservableCollection<string> yearList = ServiceConnect.HotelConnect.SelectAllYear();

            //查询月数据
            for (int i = 1; i <= 12; i++)
            {
                ComboBoxItem comb = new ComboBoxItem { Text = i.ToString() };
                this.ComBoxByMonth.Items.Add(comb);
            }
            // Months are added as 1 to 12 in order, so index Month - 1 selects the current month,
            // e.g. index 4 for month 5.
            ComBoxByMonth.SelectedIndex = DateTime.Now.Month - 1;

            //查询全部年数据
            foreach (string year in yearList)
            {
                ComboBoxItem comb = new ComboBoxItem { Text = year.ToString() };
                this.ComBoxByYear.Items.Add(comb);
            }
            // With no years from the service the box still gets the current year, so the year text
            // used to build the period is never blank.
            if (ComBoxByYear.Items.Count <= 0)
            {
                ComBoxByYear.Items.Insert(0, new ComboBoxItem { Text = DateTime.Now.Year.ToString(), Value = 0 });
            }
            // The last entry, in the order the service returned, becomes the default year.
            ComBoxByYear.SelectedIndex = ComBoxByYear.Items.Count - 1;

            /**营业月报表的统计期提醒**/
            THSysConstant sysConstant = ServiceConnect.HotelConnect.SearchHSysConstant(new THSysConstant
            {
                Code = "M-DZR"
            }).FirstOrDefault();
            if (sysConstant != null)
            {
                //内容一：统计每月的几号进行统计
                string FirstValue = sysConstant.FirstValue;
                if (!string.IsNullOrEmpty(FirstValue))
                {
                    // A failed parse leaves SplitDay at 0; a parsed value outside 20 to 28, such
                    // as 31, is also reset to 0, which keeps any accepted day valid in every
                    // month, February included.
                    int.TryParse(FirstValue, out SplitDay);
                    if (SplitDay < 20 || SplitDay > 28)
                    { SplitDay = 0; }
                }
            }

            // Shows the report for the default selection as soon as the control is built.
            Load_Reprot();
        }

        #region 报表预览显示
        /// <summary>
        /// 查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            // Hotel name and report title, passed in this order as the layout's parameters.
            List<string> _parameters = new List<string>(){hotelName, "营业月报"};

            crp.DisplayReport(ReportViewer, "Reports\\AR\\BusinessReportByLinkMonthRpt.rdlx", null, _parameters);
        }

        /// <summary>
        /// Recomputes the period from the current selection on every call, so both datasets of one
        /// rendering describe the same range.
        /// </summary>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            string selectYear = DateTime.Now.Year.ToString();
            string selectMonth = DateTime.Now.Month.ToString();

            // The combo boxes belong to the UI thread, so their text is read through
            // Dispatcher.Invoke, which runs synchronously; the current year and month are kept
            // when a box is blank.
            ComBoxByYear.Dispatcher.Invoke((Action)(() =>
            {
                if (!string.IsNullOrWhiteSpace(ComBoxByYear.Text))
                {
                    selectYear = ComBoxByYear.Text;
                }
            }));
            ComBoxByMonth.Dispatcher.Invoke((Action)(() =>
            {
                if (!string.IsNullOrWhiteSpace(ComBoxByMonth.Text))
                {
                    selectMonth = ComBoxByMonth.Text;
                }
            }));           

            // With a split day the period starts the day after it. For example, month 3 with
            // SplitDay 25 runs from day 26 of month 3 to day 25 of month 4. Without a split day it
            // is the calendar month, e.g. day 1 to day 31 of month 3.
            if (SplitDay > 0)
            {
                beginDate = Convert.ToDateTime(selectYear + "-" + selectMonth + "-" + SplitDay + "").AddDays(1);
            }
            else
            {
                beginDate = Convert.ToDateTime(selectYear + "-" + selectMonth + "-01");
            }

            endDate = beginDate.AddMonths(1).AddDays(-1);
            // A period not yet finished is cut at today's date, so the current month reports only
            // up to today.
            if (endDate > DateTime.Now)
                endDate = DateTime.Now.Date;

            // DataSet1 receives the business rows and DataSet2 the single period row; any other
            // dataset gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        #region 报表数据源
        private object load_data()
        {
            // Queries all hotels between the dates set just before in Crp_OnLoadData.
            return ServiceConnect.HotelConnect.QueryBusinessForAllHotel(new THBusiness()
            {
                BusinessStartDatetime = beginDate,
                BusinessEndDatetime = endDate
            });
        }

        private object GetDateData()
        {
            // Wraps the period in a one-element list so the layout can bind its start and end like
            // any other dataset.
            List<ReportDateModel> list = new List<ReportDateModel>();

            ReportDateModel Entity = new ReportDateModel();
            Entity.StartTime = beginDate;
            Entity.EndTime = endDate;

            list.Add(Entity);

            return list;
        }
        #endregion
        #endregion

        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("营业月报", 0);
        }

        #region 报表钻取
        /// <summary>
        /// 报表钻取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string hyperLink = e.HyperLink.ToString();
            // A click without link text does nothing.
            if (string.IsNullOrEmpty(hyperLink))
            {
                return;
            }

            // The link text is a query-style string such as "ChildrenReportName=X&HotelCode=Y";
            // ChildrenReportName must be present and chooses both the layout file and the data
            // branch below.
            Hashtable hash = HyperLinkToDictionary(hyperLink);
            childrenRptName = hash["ChildrenReportName"].ToString();//报表名称

            FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + childrenRptName + ".rdlx");
            PageReport _subReport = new PageReport(fileInfo);
            PageDocument ds = new PageDocument(_subReport);
            // getDataSource runs when the child document renders, so it sees the lists filled
            // further down in this handler.
            ds.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);

            //传递报表的参数
            for (int i = 0; i < _subReport.Report.ReportParameters.Count; i++)
            {
                // Each child parameter whose name appears in the link gets the link value as a
                // default value; parameters absent from the link are left untouched.
                string strParam = _subReport.Report.ReportParameters[i].Name;
                if (hash.ContainsKey(strParam))
                {
                    _subReport.Report.ReportParameters[i].DefaultValue.Values.Add(hash[strParam].ToString());
                }
            }     

            // Marks the click handled so the viewer's own hyperlink handling is skipped.
            e.Handled = true;

            // Lists from an earlier drill-down are emptied so the Count check below sees only this
            // click's data.
            result.Clear();
            unitResult.Clear();
            yskResult.Clear();
            roomNight.Clear();

            // These defaults stay for the two unit reports; the new business and room night
            // reports switch to a 1150 window at scale 1.
            int width = 980; //窗体宽度
            float scale = 1.2f; //报表缩放比例

            //开房数-客房主营业收入
            if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                width = 1150;
                scale = 1f;
                // The link must also carry Business_Type, StartTime, EndTime and HotelCode; both
                // times are trimmed and parsed with Convert.ToDateTime.
                result = ChildrenMethod.GetNewBusinessChildrenRptResult(
                         hash["Business_Type"].ToString().Trim(), Convert.ToDateTime(hash["StartTime"].ToString().Trim())
                         , Convert.ToDateTime(hash["EndTime"].ToString().Trim()), hash["HotelCode"].ToString(), 1);
            }
            else if ("BusinessUnitChildrenRpt".Equals(childrenRptName))
            {
                unitResult = ChildrenMethod.GetBusinessUnitChildrenRpt(
                         hash["Business_Type"].ToString().Trim(), Convert.ToDateTime(hash["StartTime"].ToString().Trim())
                         , Convert.ToDateTime(hash["EndTime"].ToString().Trim()), hash["HotelCode"].ToString(), 1);
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName))
            {
                yskResult = ChildrenMethod.GetBusinessUnitYSKChildrenRpt(
                         hash["Business_Type"].ToString().Trim(), Convert.ToDateTime(hash["StartTime"].ToString().Trim())
                         , Convert.ToDateTime(hash["EndTime"].ToString().Trim()), hash["HotelCode"].ToString(), 1);
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                width = 1150;
                scale = 1f;
                roomNight = ChildrenMethod.GetNewBusinessRoomNightChildrenRpt(
                    hash["Business_Type"].ToString().Trim(), Convert.ToDateTime(hash["StartTime"].ToString().Trim())
                    , Convert.ToDateTime(hash["EndTime"].ToString().Trim()), hash["HotelCode"].ToString(), 1);
            }

            // A name matching none of the four branches leaves every list empty and ends in the
            // no-data message, as does a query that returns no rows.
            if (result.Count > 0 || unitResult.Count > 0 || yskResult.Count > 0 || roomNight.Count > 0)
            {
                BusinessChildrenRpt yesNoWindow = new BusinessChildrenRpt(ds, scale);
                yesNoWindow.Width = width;
                yesNoWindow.Owner = Application.Current.MainWindow;
                yesNoWindow.ShowDialog();
            }
            else
                CustomShowMessage.ShowMessage(null, new EventHandlerArgs
                {
                    Message = "无数据查看！"
                });
        }
        /// <summary>
        /// Gives the child document the list matching childrenRptName; for any other name args.Data
        /// is not set here.
        /// </summary>
        void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                args.Data = result;
            }
            else if ("BusinessUnitChildrenRpt".Equals(childrenRptName))
            {
                args.Data = unitResult;
            }
            else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName))
            {
                args.Data = yskResult;
            }
            else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                args.Data = roomNight;
            }
        }

        //分解字符串
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            Hashtable _hts = new Hashtable();
            // Splits on '&' and each piece on '=': the text before the first '=' is the key and
            // the text up to the next '=' is the value, e.g. "A=1&B=2" gives A→1 and B→2. A piece
            // without '=' makes strTwo[1] throw, and a repeated key makes Hashtable.Add throw.
            string[] strArr = hyperLink.Split('&');
            foreach (string str in strArr)
            {
                string[] strTwo = str.Split('=');
                _hts.Add(strTwo[0], strTwo[1]);
            }
            return _hts;
        }
        #endregion
    }
}
