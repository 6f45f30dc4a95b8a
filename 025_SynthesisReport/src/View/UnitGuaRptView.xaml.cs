/*
 * Shows the summary report exported as 单位挂账汇总表, in an all-sites or a single-site mode chosen by
 * the constructor flag, and opens drill-down child reports from its hyperlinks. The constructor
 * stores the flag, attaches Crp_OnLoadData to the shared CommReport helper, fills the
 * classification combo and displays the report. Crp_OnLoadData answers each requested data set
 * with either the server rows for uacc or a one-row date range; the show_nocheck checkbox can
 * filter the server rows. The mode flag also picks the site name, the export mode, the query
 * filters and the child report file names. Hyperlink clicks store their query rows in result, and
 * getDataSource gives those rows to the child report.
 */
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Linq;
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
using ALMERO.SvcModel.Report;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitGuaRptView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitGuaRptView : UserControl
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

        /// <summary>
        /// 报表模板
        /// </summary>
        private string reportPath = "AR\\UnitGuaRpt.rdlx";
        private PageReport report = null;

        /// <summary>
        /// Rows for the drill-down child report, replaced on each hyperlink click and returned by
        /// getDataSource.
        /// </summary>
        private List<HUnitAccount> result = new List<HUnitAccount>();
        /// <summary>
        /// 条件
        /// </summary>
        private HUnitAccount uacc = new HUnitAccount()
        {
            HotelCode = StockUsers.GetStockUser().HotelCode,
            BeginTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day),
            EndTime = DateTime.Now.Date.AddDays(1)
        };

        /// <summary>
        /// True selects all-sites mode: hotel name, no site filter, export mode 1 and
        /// Synthesis-prefixed child reports. False selects site name, BusinessSource 2 and export
        /// mode 0.
        /// </summary>
        private bool _isAll;
        /// <summary>
        /// Child report name from the last hyperlink, including any Synthesis prefix; getDataSource
        /// matches against it.
        /// </summary>
        private string childrenRptName = string.Empty;
        /// <summary>
        /// When true, which is the default, load_data keeps only rows whose DWGZWJ is above zero;
        /// show_notcheck sets it.
        /// </summary>
        private bool show_nocheck = true;

        #endregion

        #region 方法

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="isAll"></param>
        public UnitGuaRptView(bool isAll)
        {
            InitializeComponent();

            // The flag is stored before the first load because load_data, the export and the
            // hyperlink handler all read it.
            _isAll = isAll;
            crp.OnLoadData += Crp_OnLoadData;
            if (isAll)
            {
                siteName = StockUsers.GetStockUser().HotelName;
            }
            else
            {
                siteName = StockUsers.GetStockUser().SiteName;
            }
            BeginDate.SelectedDate = uacc.BeginTime;
            EndDate.SelectedDate = uacc.EndTime;

            InitClassify();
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

            // Dispatcher.Invoke runs the block synchronously on the UI thread, so the pickers can
            // be read from whichever thread calls this, and any reset of uacc happens before
            // load_data runs.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // If either picker is empty, both pickers and uacc are reset to today 00:00
                // through tomorrow 00:00.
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


            // DataSet1 gets the unit rows, DataSet2 gets the date range, and any other pair gets
            // null.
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
            // These settings stay on uacc for later queries: all-sites mode clears SiteCode on
            // each load, and single-site mode fixes BusinessSource at 2.
            if (_isAll)
            {
                uacc.SiteCode = null;
            }
            else
            {
                uacc.BusinessSource = 2;
            }

            List<UnitGuaModel> list = SynthesisReportConnect.SearchUnitGuaModelForList(uacc);
            // The filter runs on the client. With show_nocheck on, rows with DWGZWJ 0 or below are
            // dropped; for example, rows with 5, 0 and -1 leave one row.
            if (show_nocheck && list.Any())
            {
                list = list.Where(x => x.DWGZWJ > 0).ToList();
            }
            return list;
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
            // Export mode is 1 in all-sites mode and 0 otherwise.
            crp.ExprtOut("单位挂账汇总表", _isAll ? 1 : 0);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty picker becomes DateTime.MinValue here, because Convert.ToDateTime returns
            // that for null.
            uacc.BeginTime = Convert.ToDateTime(BeginDate.SelectedDate);
            uacc.EndTime = Convert.ToDateTime(EndDate.SelectedDate);
            uacc.UnitName = unitname.Text.Trim();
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

            // The link text is parsed into key/value pairs; ChildrenReportName gives the base name
            // of the .rdlx file under AR in the application folder.
            Dictionary<object, object> d = CommStaticMethod.HyperLinkToDictionary(hyperLink);
            childrenRptName = d["ChildrenReportName"].ToString();
            // In all-sites mode the name gets a Synthesis prefix, so UnitGuaSKRpt opens
            // SynthesisUnitGuaSKRpt.rdlx.
            if (_isAll)
            {
                childrenRptName = "Synthesis" + childrenRptName;
            }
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
            // The end date is moved to 23:59:59 of the chosen day; an empty end picker counts as
            // DateTime.MinValue, as the begin date does.
            tempHUA.EndTime = Convert.ToDateTime(EndDate.SelectedDate.GetValueOrDefault().AddDays(1).AddSeconds(-1));
            tempHUA.HotelCode = StockUsers.GetStockUser().HotelCode;
            if (!_isAll)
            {
                // This matches load_data, so single-site child queries use the same BusinessSource
                // as the main report.
                tempHUA.BusinessSource = 2;
            }


            // These are the settlement child reports in either mode. Type must be numeric for
            // Convert.ToInt16, and the link must carry both Type and UnitNo, or the conversion or
            // the dictionary lookup throws.
            if ("UnitGuaJSRpt".Equals(childrenRptName) || "SynthesisUnitGuaJSRpt".Equals(childrenRptName))
            {
                tempHUA.IsSettle = Convert.ToInt16(d["Type"].ToString()); // 0 未结账 1 已结账 
                tempHUA.BusinessType= "YW-JS-GZ-DW";
                tempHUA.CustomAcc = d["UnitNo"].ToString();
            }
            else if ("UnitGuaSKRpt".Equals(childrenRptName) || "SynthesisUnitGuaSKRpt".Equals(childrenRptName))
            {
                // Type 1 maps to 收款; any value other than 0 or 1 leaves PaymentType unset.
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

        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // Accepts both the plain and the Synthesis-prefixed names, so it serves either mode;
            // only DataSource1/DataSet1 receives result.
            if ("UnitGuaJSRpt".Equals(childrenRptName) || "UnitGuaSKRpt".Equals(childrenRptName)
                || "SynthesisUnitGuaSKRpt".Equals(childrenRptName) || "SynthesisUnitGuaJSRpt".Equals(childrenRptName))
            {
                if (args.DataSourceName == "DataSource1" && args.DataSetName == "DataSet1")
                {
                    args.Data = result;
                }
            }
        }
        /// <summary>
        /// A checked box sets show_nocheck to true, and an unchecked or indeterminate box sets it
        /// to false; the report is then redisplayed so load_data applies the filter. A sender that
        /// is not a CheckBox is ignored.
        /// </summary>
        private void show_notcheck(object sender, RoutedEventArgs e)
        {
            var check = sender as CheckBox;
            if (check == null)
                return;
            show_nocheck = check.IsChecked == true;
            Load_Reprot();
        }

        #endregion
    }
}
