/*
 * Shows the unit collection summary report in an ActiveReports viewer and opens a drill-down child
 * report when a hyperlink in it is clicked. The constructor fills the classification combo,
 * attaches Crp_OnLoadData to the shared CommReport helper's OnLoadData, and displays the report.
 * Crp_OnLoadData answers each requested data set with either the server rows built from uacc or a
 * one-row date range. The query button copies the pickers, unit name and classification into uacc
 * and redisplays the report. A hyperlink click runs its own query, stores the rows in result and
 * the report name in childrenRptName, and getDataSource later hands those rows to the child report
 * dialog.
 */
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ALMERO.SvcModel.Hotel;
using MELREVIO.Shared.UserCommon;
using GrapeCity.ActiveReports;
using ALMERO.Common.Report;
using GrapeCity.ActiveReports.Document;
using MELREVIO.Controls.NotificationShowMessage;
using ALMERO.SvcModel.User;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports.Viewer.Win;
using System.IO;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitCollectionRptView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitCollectionRptView : UserControl
    {
        #region 成员变量

        /// <summary>
        /// 公用方法
        /// </summary>
        private CommReport crp = new CommReport();
        /// <summary>
        /// 站点名
        /// </summary>
        string siteName = string.Empty;
        /// <summary>
        /// Date range read from the pickers on each data load; GetDateData copies it into the date
        /// data set.
        /// </summary>
        DateTime _bd, _ed;
        string classifycode = null;

        /// <summary>
        /// 报表模板
        /// </summary>
        private string reportPath = "AR\\UnitCollectionRpt.rdlx";

        /// <summary>
        /// Rows for the drill-down child report, replaced on each hyperlink click and handed out by
        /// getDataSource.
        /// </summary>
        private List<HUnitAccount> result = new List<HUnitAccount>();
        /// <summary>
        /// 条件
        /// </summary>
        private HUnitAccount uacc = new HUnitAccount()
        {
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1),
            HotelCode = StockUsers.GetStockUser().HotelCode
        };
        /// <summary>
        /// Name of the child report last opened from a hyperlink; getDataSource checks it before it
        /// supplies result.
        /// </summary>
        private string childrenRptName = string.Empty;

        #endregion

        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public UnitCollectionRptView()
        {
            InitializeComponent();

            InitClassify();
            
            // The data callback is attached before the first Load_Reprot, so it is already in
            // place when the report is displayed.
            crp.OnLoadData += Crp_OnLoadData;
            siteName = StockUsers.GetStockUser().HotelName;

            // The pickers start at the uacc defaults: today 00:00 and tomorrow 00:00.
            BeginDate.SelectedDate = uacc.BeginTime;
            EndDate.SelectedDate = uacc.EndTime;

            Load_Reprot();
        }

        /// <summary>
        /// 报表数据方法
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object Crp_OnLoadData(ReportDataSet rds)
        {
            object alist = null;
            // Fallback values, overwritten by the UI-thread block below.
            _bd = DateTime.Now.Date;
            _ed = DateTime.Now.Date.AddDays(1);

            // Dispatcher.Invoke runs the block synchronously on the UI thread, so the controls can
            // be read from whichever thread calls this, and the data loads below see the updated
            // fields.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both pickers and uacc are reset to today 00:00
                // through tomorrow 00:00, so load_data and the date data set use the same range.
                if (!BeginDate.SelectedDate.HasValue || !EndDate.SelectedDate.HasValue)
                {
                    BeginDate.SelectedDate = DateTime.Now.Date;
                    EndDate.SelectedDate = DateTime.Now.Date.AddDays(1);
                    uacc.BeginTime = DateTime.Now.Date;
                    uacc.EndTime = DateTime.Now.Date.AddDays(1);
                }

                _bd = Convert.ToDateTime(BeginDate.SelectedDate);
                _ed = Convert.ToDateTime(EndDate.SelectedDate);
            }));


            // Dispatches on the data source and data set names: DataSet1 gets the unit rows,
            // DataSet2 gets the date range, and any other pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                alist = load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                alist = GetDateData();
            }
            return alist;
        }

        /// <summary>
        /// Returns a one-row list holding the range read in Crp_OnLoadData, for DataSet2.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> ReportDateData = new List<ReportDateModel>();
            ReportDateModel r = new ReportDateModel();
            r.StartTime = _bd;
            r.EndTime = _ed;
            ReportDateData.Add(r);
            return ReportDateData;
        }

        /// <summary>
        /// 加载数据方法
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // Uses uacc as last set by Button_Click or the empty-picker reset in Crp_OnLoadData.
            // Until then, it uses the defaults of today 00:00 to tomorrow 00:00 for the current
            // hotel.
            return SynthesisReportConnect.SearchUnitCollectionModelForList(uacc);
        }


        /// <summary>
        /// Fills the combo from the server's classifications of type Constants.DWLX, then inserts
        /// an All entry with a null TypeCode at index 0 and selects it.
        /// </summary>
        private void InitClassify()
        {
            cb_classify.Items.Clear();
            YUSubjectionClassify yuc = new YUSubjectionClassify()
            {
                SubjectType = Constants.DWLX
            };
            List<YUSubjectionClassify> list = SynthesisReportConnect.SearchYUSubjectionClassifyList(yuc);

            foreach (YUSubjectionClassify item in list)
            {
                cb_classify.Items.Add(item.Copy());
            }
            cb_classify.Items.Insert(0, new YUSubjectionClassify()
            {
                TypeCode = null,
                TypeName = "全部"
            });
            cb_classify.SelectedIndex = 0;
        }


        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("综合-单位收款汇总表", 0);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty picker becomes DateTime.MinValue here, because Convert.ToDateTime returns
            // that for null.
            uacc.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            uacc.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            uacc.UnitName = unitname.Text.Trim();
            // Choosing the All entry passes a null ClassifyCode.
            uacc.ClassifyCode = (cb_classify.SelectedItem as YUSubjectionClassify).TypeCode;

            Load_Reprot();
        }

        /// <summary>
        /// 带参数通用加载方法
        /// </summary>
        private void Load_Reprot()
        {
            crp.DisplayReport(ReportViewer, reportPath, siteName, null);
        }

        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            string hyperLink = e.HyperLink.ToString();
            if (string.IsNullOrEmpty(hyperLink))
            {
                return;
            }

            // The link text is parsed into key/value pairs; ChildrenReportName names the .rdlx
            // file under AR in the application folder.
            Dictionary<object, object> d = CommStaticMethod.HyperLinkToDictionary(hyperLink);
            childrenRptName = d["ChildrenReportName"].ToString();
            PageReport pageReport = new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"AR\" + childrenRptName + ".rdlx"));
            PageDocument _pageDocument = new PageDocument(pageReport);
            _pageDocument.LocateDataSource += getDataSource;
            //给子报表参数赋值
            for (int i = 0; i < pageReport.Report.ReportParameters.Count; i++)
            {
                // Each child parameter whose name appears among the link's keys gets that link
                // value added as a default value; all other parameters are left unchanged.
                string paramName = pageReport.Report.ReportParameters[i].Name;
                if (d.ContainsKey(paramName))
                {
                    pageReport.Report.ReportParameters[i].DefaultValue.Values.Add(d[paramName].ToString());
                }
            }
            e.Handled = true;
            result = null;
            var tempHUA = new HUnitAccount();
            tempHUA.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            // The end moves to 23:59:59 of the chosen end day, so the child query runs later than
            // the main query: the default end of tomorrow 00:00 becomes tomorrow 23:59:59.
            tempHUA.EndTime = Convert.ToDateTime(EndDate.SelectedDate.GetValueOrDefault().AddDays(1).AddSeconds(-1));
            tempHUA.HotelCode = StockUsers.GetStockUser().HotelCode;

            // Only this child report gets the payment type and unit filters: Type 1 maps to 收款,
            // and any value other than 0 or 1 leaves PaymentType unset. The link must carry Type
            // and UnitNo, or the dictionary indexer throws KeyNotFoundException.
            if ("SynthesisUnitGuaSKRpt".Equals(childrenRptName))
            {
                if (d["Type"].ToString() == "0") // 预收款
                {
                    tempHUA.PaymentType = "预收款";
                }
                else if (d["Type"].ToString() == "1")
                {
                    tempHUA.PaymentType = "收款";
                }
                tempHUA.CustomAcc = d["UnitNo"].ToString();
            }
            // The child dialog opens only when the query returns rows; otherwise a warning is
            // shown.
            result = SynthesisReportConnect.SearchGuaUnitRpt(tempHUA);
            if (result.Count > 0)
            {
                ChildrenRpt chr = new ChildrenRpt(_pageDocument, 1.2f); //1.2是高乘以的倍数
                chr.Owner = Application.Current.MainWindow;
                chr.ShowDialog();
            }
            else
            {
                NotificationShow.ShowWarningBox("无数据查看！");
            }
        }

        /// <summary>
        /// Supplies result only for SynthesisUnitGuaSKRpt's DataSource1/DataSet1; other reports and
        /// data sets get no data from here.
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            if ("SynthesisUnitGuaSKRpt".Equals(childrenRptName))
            {
                if (args.DataSourceName == "DataSource1" && args.DataSetName == "DataSet1")
                {
                    args.Data = result;
                }
            }
        }
        #endregion
    }
}
