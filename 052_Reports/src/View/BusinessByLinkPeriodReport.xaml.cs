/*
 * Builds a business report for any date range picked in two date pickers, reusing the monthly
 * layout, and offers the same drill-down into child reports. Init sets yesterday and today as
 * defaults and loads the report. CommReport then calls Crp_OnLoadData for each dataset, and that
 * handler copies the picker dates into beginDate and endDate before load_data or GetDateData reads
 * them. Clicking a hyperlink parses its key/value text, fills one of four result lists chosen by
 * ChildrenReportName and opens a modal window whose document fetches that list through
 * getDataSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
    /// 时间段营业统计表
    /// </summary>
    public partial class BusinessByLinkPeriodReport : UserControl
    {
        /// <summary>
        /// Text/value pair whose ToString returns Text, so a list control displays Text.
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

        public BusinessByLinkPeriodReport()
        {
            InitializeComponent();

            // Subscribed before Init, since Init loads the report at once and the rows arrive
            // through this handler.
            crp.OnLoadData += Crp_OnLoadData;

            // Needs at least one hotel matching the report hotel code; its name becomes the first
            // report parameter.
            hotelName = ServiceConnect.HotelConnect
                .SearchHHotel(new THHotel { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            
            Init();
        }

        public void Init()
        {
            // The default range runs from yesterday to today, both at midnight.
            BeginDate.SelectedDate = DateTime.Now.Date.AddDays(-1);
            EndDate.SelectedDate = DateTime.Now.Date;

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
            // Uses the same layout as the monthly view; only the title parameter differs.
            List<string> _parameters = new List<string>(){hotelName, "时间段报表"};

            crp.DisplayReport(ReportViewer, "Reports\\AR\\BusinessReportByLinkMonthRpt.rdlx", null, _parameters);
        }

        /// <summary>
        /// Re-reads the pickers on every call, so both datasets of one rendering share the same
        /// range.
        /// </summary>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            // Fallbacks used when a picker holds no date.
            DateTime startTime = DateTime.Now.Date.AddDays(-1);
            DateTime endTime = DateTime.Now.Date;
            // The pickers live on the UI thread, so they are read through synchronous
            // Dispatcher.Invoke, and the locals are set before the fields below.
            BeginDate.Dispatcher.Invoke((Action)(() =>
            {
                if (BeginDate.SelectedDate.HasValue)
                {
                    startTime = BeginDate.SelectedDate.Value;
                }
            }));

            EndDate.Dispatcher.Invoke((Action)(() =>
            {
                if (EndDate.SelectedDate.HasValue)
                {
                    endTime = EndDate.SelectedDate.Value;
                }
            }));        

            // The picked dates are used as they are, with no split day and no cut at today as in
            // the monthly view.
            beginDate = startTime;
            endDate = endTime;

            // DataSet1 receives the business rows and DataSet2 the one-row period; any other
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
        /// <summary>
        /// Reads beginDate and endDate, so it depends on Crp_OnLoadData having set them first.
        /// </summary>
        private object load_data()
        {
            //查询营业（时间段）信息
            return ServiceConnect.HotelConnect.QueryBusinessForAllHotel(new THBusiness()
            {
                BusinessStartDatetime = beginDate,
                BusinessEndDatetime = endDate
            });
        }

        /// <summary>
        /// Wraps the period in a one-element list so the layout can bind its dates as a dataset.
        /// </summary>
        private object GetDateData()
        {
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
            crp.ExprtOut("营业时间段", 0);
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
            // Empty link text ends the handler.
            if (string.IsNullOrEmpty(hyperLink))
            {
                return;
            }

            Hashtable hash = HyperLinkToDictionary(hyperLink);
            // ChildrenReportName is required; it picks the layout file Reports\AR\<name>.rdlx and,
            // through childrenRptName, the data branch and getDataSource.
            childrenRptName = hash["ChildrenReportName"].ToString();//报表名称

            FileInfo fileInfo = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + childrenRptName + ".rdlx");
            PageReport _subReport = new PageReport(fileInfo);
            PageDocument ds = new PageDocument(_subReport);
            // The data is requested at render time, after the lists below are filled.
            ds.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);

            //传递报表的参数
            for (int i = 0; i < _subReport.Report.ReportParameters.Count; i++)
            {
                // Link values become default values of child parameters with the same name.
                string strParam = _subReport.Report.ReportParameters[i].Name;
                if (hash.ContainsKey(strParam))
                {
                    _subReport.Report.ReportParameters[i].DefaultValue.Values.Add(hash[strParam].ToString());
                }
            }

            e.Handled = true;

            // Clearing stops an earlier drill-down's rows from passing the Count check.
            result.Clear();
            unitResult.Clear();
            yskResult.Clear();
            roomNight.Clear();

            // 980 and 1.2 stay for the two unit reports; the other two switch to 1150 and 1.
            int width = 980; //窗体宽度
            float scale = 1.2f; //报表缩放比例

            //开房数-客房主营业收入
            if ("BusinessNewChildRpt".Equals(childrenRptName))
            {
                width = 1150;
                scale = 1f;
                // The link must also carry Business_Type, StartTime, EndTime and HotelCode; the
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

            // Unknown report names and empty query results both lead to the no-data message.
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
        /// Returns the list matching childrenRptName to the child document; other names leave
        /// args.Data unset.
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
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

        /// <summary>
        /// 分解字符串
        /// </summary>
        /// <param name="hyperLink"></param>
        /// <returns></returns>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            // The key is the text before the first '=' in each '&' piece, and the value is the
            // text up to the next '=', e.g. "A=1&B=2" gives A→1 and B→2. A piece without '=', or a
            // repeated key, throws.
            Hashtable _hts = new Hashtable();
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
