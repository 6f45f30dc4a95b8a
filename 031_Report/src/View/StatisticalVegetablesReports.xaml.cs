/*
 * Shows a dish-category statistics report in an ActiveReports viewer and opens a drill-down child
 * report from its hyperlinks. The constructor wires the CommReport load callback, fills the date
 * pickers from orderInfo and the site combo, then renders. When the report asks for data,
 * OnLocateDataSource reads the pickers on the UI thread and returns either the service rows
 * queried with orderInfo or a one-row date range. orderInfo is kept current by the picker and
 * query-button handlers, so the query uses whatever they last wrote. A hyperlink click parses its
 * query string, loads the named child layout, refills the shared result list and shows it in a
 * dialog, where getDataSource hands that list over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.Common;
using ALMERO.Common.Report;
using ALMERO.Services.ServiceConnect;
using ALMERO.SvcModel.Dining;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Controls.NotificationShowMessage;
using Report.ReportModels;

namespace Report.View
{
    /// <summary>
    /// StatisticalVegetablesReports.xaml 的交互逻辑
    /// </summary>
    public partial class StatisticalVegetablesReports : System.Windows.Controls.UserControl
    {
        String reportPath = "AR\\StatisticalVegetablesRpt.rdlx";//报表路径
        CommReport report = new CommReport();//Commreport类
        string hotelName = string.Empty; //餐厅名称
        string SiteName = "";
        DateTime _bd;//开始时间
        DateTime _ed;//截至时间
        /// <summary>
        /// Rows for the drill-down child report; ReportViewer_HyperLink clears and refills this
        /// field, and getDataSource hands the same field to the child document when it asks for
        /// data.
        /// </summary>
        List<StatisticalVegetablesModel> result = new List<StatisticalVegetablesModel>();
        /// <summary>
        /// Query sent by load_data. Bigtime and Endtime both start at today's midnight until the
        /// picker handlers replace them, and SiteCode is set only by Button_Click.
        /// </summary>
        StatisticalVegetablesModel orderInfo = new StatisticalVegetablesModel //查询条件
        {
            hotelcode = User.GetSiteCode().HotelCode,//餐厅Id
            Bigtime=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day),//开始日期
            Endtime = DateTime.Now.Date,//截至日期
        };
        /// <summary>
        /// Name of the child report from the last hyperlink; getDataSource compares against it, so
        /// it is assigned before the child document is created.
        /// </summary>
        String childrenRptName = string.Empty;
        public StatisticalVegetablesReports()
        {
            InitializeComponent();
            report.OnLoadData += new LoadDataDelegate(OnLocateDataSource);
            SiteName = User.GetSiteCode().SiteName;
            this.BeginDate.SelectedDate = orderInfo.Bigtime;
            this.EndDate.SelectedDate = orderInfo.Endtime;
            var source = ServiceConnect.UserConnect.SearchYUSubjectionBusinessForList(new YUSubjectionBusiness
            {
                BusinessCode = User.GetUser().UserId,//用户id
                HotelCode = User.GetUser().HotelCode,//餐厅id
                BusinessType = Convert.ToInt16(SiteRemoteType.SiteRemotePoint),//销售点 1
                State = Convert.ToInt32(SiteMonitorState.SiteMonitorStateOpen)//营业场所状态
            });
            // A leading entry with a null SiteCode stands for every site; selecting it makes
            // Button_Click put a null SiteCode into orderInfo.
            source.Insert(0, new YUSubjectionBusiness {SiteName = "全部",SiteCode = null});
            this.source.ItemsSource = source;
            this.source.DisplayMemberPath = "SiteName";
            this.source.SelectedIndex = 0;
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            report.DisplayReport(ReportViewer, reportPath, SiteName);
        }

        /// <summary>
        /// 绑定报表数据
        /// </summary>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            // Both values are overwritten by the block below, which Dispatcher.Invoke runs
            // synchronously on the UI thread before this method continues.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1).AddSeconds(-1);
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (BeginDate.SelectedDate == null || EndDate.SelectedDate == null)//未选择时间即为查询当天
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date;
                }
                _bd = Convert.ToDateTime(BeginDate.SelectedDate);//查询开始时间
                // _ed is the midnight after the picked end day, an exclusive bound: end day D
                // gives D+1 00:00. orderInfo.Endtime instead holds D 23:59:59.
                _ed = Convert.ToDateTime(EndDate.SelectedDate.Value.AddDays(1));//查询截至时间
            }));
            // DataSet1 gets the queried rows, DataSet2 the single date-range row; any other data
            // set receives null.
            if (rds.DataSource == "DataSource1" && rds.DataSet=="DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }

        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("StatisticalVegetablesChildRpt".Equals(childrenRptName))
            {
                args.Data = result;
            }
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // Queries with orderInfo as the handlers last left it; the picker values read in
            // OnLocateDataSource do not change this query.
            return ServiceConnect.ReportConnect.SearchOrderDishesVegetablesForList(orderInfo).ToList();
        }
        /// <summary>
        /// 日期数据
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            // A one-element list carrying the range computed in OnLocateDataSource, so it can be
            // bound as a data set.
            var list = new List<ReportDateModel>();
            var dat = new ReportDateModel { StartTime = _bd, EndTime = _ed };
            list.Add(dat);
            return list;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (BeginDate.SelectedDate == null)
            {
                NotificationShow.ShowWarningBox("请选择开始日期！");
                return;
            }
            if (EndDate.SelectedDate == null)
            {
                NotificationShow.ShowWarningBox("请选择结束日期！");
                return;
            }
            if (BeginDate.SelectedDate > EndDate.SelectedDate)
            {
                NotificationShow.ShowWarningBox("开始日期不能大于结束日期！");
                return;
            }
            // The leading 全部 entry yields a null SiteCode here.
            orderInfo.SiteCode = (this.source.SelectedItem as YUSubjectionBusiness).SiteCode;
            report.DisplayReport(ReportViewer, reportPath, SiteName);
        }

        /// <summary>
        /// 选择开始时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Convert.ToDateTime on an empty picker yields DateTime.MinValue.
            orderInfo.Bigtime = Convert.ToDateTime(BeginDate.SelectedDate);
        }

        /// <summary>
        /// 选择截至时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // Stores the last second of the picked day as an inclusive bound: day D becomes D
            // 23:59:59.
            orderInfo.Endtime = Convert.ToDateTime(EndDate.SelectedDate).Date.AddDays(1).AddSeconds(-1);
 
        }

        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            report.ExprtOut("菜类统计报表");
        }

        public Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            Dictionary<object, object> dic = new Dictionary<object, object>();
            // Splits text such as ChildrenReportName=X&TypeCode=3 into two pairs. A part without
            // '=' makes keyValue[1] throw, a repeated key makes Add throw, and text after a second
            // '=' in a part is dropped.
            string[] arrParms = hyperLink.Split('&');
            foreach(var parm in arrParms)
            {
                string[] keyValue = parm.Split('=');
                dic.Add(keyValue[0], keyValue[1]);
            }
            return dic;
        }

        //子报表超链接
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string hyperLink = e.HyperLink.ToString();
            if (string.IsNullOrEmpty(hyperLink))
            {
                return;
            }
            var dicParms = this.HyperLinkToDictionary(hyperLink);
            // The link must carry ChildrenReportName, or the indexer throws KeyNotFoundException.
            childrenRptName = dicParms["ChildrenReportName"].ToString();
            // Child layouts load from the AR folder under the application base directory, named
            // after the link's ChildrenReportName.
            var rpt = new PageReport(new FileInfo(System.AppDomain.CurrentDomain.BaseDirectory + @"AR\" + childrenRptName + ".rdlx"));
            var doc = new PageDocument(rpt);
            // getDataSource answers this document's data requests with the result field, which is
            // refilled below before the dialog opens.
            doc.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);
            // Each link pair whose key matches a report parameter name is added to that
            // parameter's default values as a string.
            for (int i = 0; i < rpt.Report.ReportParameters.Count; i++)
            {
                string pName = rpt.Report.ReportParameters[i].Name;
                if (dicParms.ContainsKey(pName))
                {
                    rpt.Report.ReportParameters[i].DefaultValue.Values.Add(dicParms[pName].ToString());
                }
            }
            e.Handled = true;
            result.Clear();
            // An empty picker counts as DateTime.MinValue here.
            DateTime time = BeginDate.SelectedDate.GetValueOrDefault();
            // The begin and end days are widened to 00:00:00 and 23:59:59 as strings, then parsed
            // back for the child query.
            String strTime = time.ToString("yyyy-MM-dd 00:00:00");
            DateTime endtime = EndDate.SelectedDate.GetValueOrDefault();
            String stretime = endtime.ToString("yyyy-MM-dd 23:59:59");
           if ("StatisticalVegetablesChildRpt".Equals(childrenRptName))
            {
               // TypeCode and SiteCode are read from the link as strings; a missing key throws
               // KeyNotFoundException.
               result =ServiceConnect.ReportConnect.SearchOrderDishesVegetablesChildForList(new StatisticalVegetablesModel { TypeCode = dicParms["TypeCode"].ToString(),Bigtime=Convert.ToDateTime(strTime), Endtime = Convert.ToDateTime(stretime), hotelcode = User.GetUser().HotelCode,SiteCode=dicParms["SiteCode"].ToString() });
            }
            // For any other child report name result stays empty after Clear, so only the warning
            // is shown.
            if (result.Count > 0)
            {
                // Opens the child document as a modal dialog owned by the main window; this
                // handler waits until it closes.
                Window window = new ChildrenRpt(doc, 1.2f);
                window.Owner = Application.Current.MainWindow;
                window.ShowDialog();
            }
            else
            {
                NotificationShow.ShowWarningBox("无数据查看！");
            }
        }

       
    }
}
