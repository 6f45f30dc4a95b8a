/*
 * Shows a collection summary report for one hotel and lets the user open a child report from links
 * inside it. The constructor subscribes OnLocateDataSource to the CommReport helper and displays
 * the report. For each data set the report asks for, the callback returns either the service query
 * rows or a single row holding the date range. The search button rewrites the shared filter uacc
 * and redisplays the report. The hyperlink handler parses the link into a Hashtable and fills
 * result for the child report, which getDataSource then hands to the child document.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel; //调用WCF服务模型
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Win;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Reports;
using Reports.ReportCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Reports.View
{
    /// <summary>
    /// 中介收款汇总表
    /// </summary>
    public partial class MediCollectionReport : UserControl
    {
        private string reportPath = @"Reports\AR\MediCollectionRpt.rdlx";
        /// <summary>
        /// Holds the child report's rows. The hyperlink handler clears and refills it on each
        /// click, and getDataSource reads it.
        /// </summary>
        private List<THUnitAccount> result = new List<THUnitAccount>();
        private string hotelName = string.Empty; //酒店名称
        /// <summary>
        /// Set by the hyperlink handler and checked again in getDataSource, so both must see the
        /// same child report name.
        /// </summary>
        private string childrenRptName = string.Empty;
        /// <summary>
        /// The date range is captured on every data-source callback. GetDateData and the child
        /// query both reuse it, so a child report uses the range of the last render, not
        /// necessarily the current pickers.
        /// </summary>
        private DateTime _bd;
        private DateTime _ed;

        //定义传入参数的实体对象
        private THUnitAccount uacc = new THUnitAccount {TimeBegin = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), TimeEnd = DateTime.Now.Date.AddDays(1), HotelCode = Common.CommonEnums.ReportHotelCode };

        //动态下载类
        private CommReport crp = new CommReport();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MediCollectionReport()
        {
            InitializeComponent(); //初始化

            // First() throws InvalidOperationException if the search returns no hotel, so the
            // control cannot be built without a matching hotel.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new MELREVIO.Server.Models.Hotel.THHotel { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;

            //动态绑定数据源
            crp.OnLoadData += OnLocateDataSource;
            //显示报表
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // If either date is empty both are reset to today and tomorrow, so the query matches
            // the range shown in the report header.
            if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
            {
                BeginDate.SelectedDate = DateTime.Now.Date;
                EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
            }
            uacc.TimeBegin = Convert.ToDateTime(BeginDate.SelectedValue);
            uacc.TimeEnd = Convert.ToDateTime(EndDate.SelectedValue);
            // A blank text box sends an empty string, not null, as the name filter.
            uacc.Name = TbMedi.Text.Trim();
            uacc.HotelCode = Common.CommonEnums.ReportHotelCode;
            //显示报表
            crp.DisplayReport(this.ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// 绑定数据源
        /// </summary>
        /// <param name="rds"></param>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // These are defaults only; the dispatcher block below always overwrites both fields
            // from the pickers.
            this._bd = DateTime.Now.Date;
            this._ed = DateTime.Now.Date.AddDays(1);
            // Invoke is synchronous, so the pickers are read on their owning thread and _bd/_ed
            // are set before the data set is chosen below.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (!this.BeginDate.SelectedDate.HasValue || !this.EndDate.SelectedDate.HasValue)
                {
                    this.BeginDate.SelectedDate = DateTime.Now.Date;
                    this.EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedValue);
                _ed = Convert.ToDateTime(EndDate.SelectedValue);
            }));
            // The data source and data set names must match those in the report definition.
            // DataSet1 receives the main rows, DataSet2 a one-row date range, and any other pair
            // gets null.
            if(rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data(); //返回 数据集
            }
            else if(rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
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
            // Until the first search click, uacc holds today 00:00 to tomorrow 00:00 with no name
            // filter.
            return MELREVIO.Client.Services.ServiceConnect.HotelConnect.SelectMediSkRpt(uacc);
        }

        //获取传入日期数据
        private object GetDateData()
        {
            // A one-element list makes the report's date data set yield exactly one row.
            List<ReportDateModel> _listRP = new List<ReportDateModel>();
            ReportDateModel _rp = new ReportDateModel();
            _rp.StartTime = _bd;
            _rp.EndTime = _ed;
            _listRP.Add(_rp);
            return _listRP;
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // The link text must be key=value pairs joined by '&'.
            string hyperLink = e.HyperLink.ToString();
            Hashtable hyperTable = HyperLinkToDictionary(hyperLink);

            // A missing key makes the Hashtable indexer return null, so ToString throws
            // NullReferenceException.
            childrenRptName = hyperTable["ChildrenReportName"].ToString();

            PageReport report = new PageReport(new System.IO.FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\" + childrenRptName + @".rdlx"));
            PageDocument doc = new PageDocument(report);
            doc.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);
            // Each report parameter whose name appears in the link gets the link value appended to
            // its default values. Parameters absent from the link keep their defaults.
            for (int n = 0; n < report.Report.ReportParameters.Count; n++)
            {
                string Name = report.Report.ReportParameters[n].Name;
                if (hyperTable.ContainsKey(Name))
                {
                    report.Report.ReportParameters[n].DefaultValue.Values.Add(hyperTable[Name].ToString());
                }
            }

            e.Handled = true;
            // Clearing first means that an unknown child report name leaves result empty, which
            // shows the no-data message instead of stale rows.
            result.Clear();
            if ("MediSkChildrenRpt".Equals(childrenRptName))
            {
                THUnitAccount acc = new THUnitAccount();
                acc.TimeBegin = _bd;
                acc.TimeEnd = _ed;
                acc.HotelCode = Common.CommonEnums.ReportHotelCode;
                // Type "1" and "2" select the two payment-type labels. Any other value leaves
                // PaymentType unset.
                if (hyperTable["Type"].ToString() == "1")
                {
                    acc.PaymentType = "收款";
                }
                else if (hyperTable["Type"].ToString() == "2")
                {
                    acc.PaymentType = "预收款";
                }
                acc.CustomAcc = hyperTable["MediCode"].ToString();
                //加载数据源
                if ("MediSkChildrenRpt".Equals(childrenRptName))
                {
                    result = ChildrenMethod.GetMediSkChildrenRpt(acc);
                }
            }
            // The child window opens only if the query returned rows. ShowDialog blocks until it
            // is closed.
            if (result.Count > 0)
            {
                Window win = new ChildrenRpt(doc, 1.2f) { Owner = Application.Current.MainWindow };
                win.ShowDialog();
            }
            else
            {
                Common.Event.CustomShowMessage.ShowMessage(null, new Common.Event.EventHandlerArgs { Message = "无数据查看！" });
            }
        }

        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // For any other child report name, args.Data is left unset.
            if ("MediSkChildrenRpt".Equals(childrenRptName))
            {
                args.Data = result;
            }
        }

        /// <summary>
        /// For example, "ChildrenReportName=MediSkChildrenRpt&amp;Type=1&amp;MediCode=M01" yields
        /// three entries. A repeated key makes Add throw ArgumentException. A pair without '='
        /// throws IndexOutOfRangeException. Text after a second '=' in a pair is dropped, and
        /// values are not URL-decoded.
        /// </summary>
        public Hashtable HyperLinkToDictionary(string hyperLink)
        {
            var table = new Hashtable();
            foreach (var pair in hyperLink.Split('&'))
            {
                var keyValue = pair.Split('=');
                table.Add(keyValue[0], keyValue[1]);
            }
            return table;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("中介收款汇总表");
        }
    }
}
