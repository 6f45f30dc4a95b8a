/*
 * Shows GoodsSaleCostAnalyzeRpt.rdlx through CommReport: the filter handlers fill the shared Par
 * object, and the OnLoadData callback answers DataSet1 with the service query and DataSet2 with
 * the date range. It adds drill-down: a hyperlink clicked in the viewer is parsed into key and
 * value pairs that name a child .rdlx file and its parameters. The child report's rows are fetched
 * up front into the result field, and getDataSource hands that list to the child document when it
 * asks for data, so result and childrenRptName are set before the child window opens. With no rows
 * a warning is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ALMERO.Common.Report;
using ALMERO.StockManage.Model;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Viewer.Wpf;
using MELREVIO.Controls.NotificationShowMessage;
using StockModels.ModelSet;

namespace ALMERO.StockManage.View
{
    public partial class GoodsSaleCostAnalyzeRptView : UserControl
    {
        private string siteName;
        private string reportPath = @"View\GoodsSaleCostAnalyzeRpt.rdlx";
        private ALMERO.Common.Report.CommReport crp = new ALMERO.Common.Report.CommReport();
        /// <summary>
        /// Rows for the drill-down child report; replaced on each hyperlink click and read by
        /// getDataSource.
        /// </summary>
        private List<GoodsSaleCostAnalyzeDetailModel> result = new List<GoodsSaleCostAnalyzeDetailModel>();
        private StockModels.ModelSet.GoodsSaleCostAnalyzeModel Par = new StockModels.ModelSet.GoodsSaleCostAnalyzeModel { HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode };

        private DateTime? BeginTime;
        private DateTime? EndinTime;
        /// <summary>
        /// Name of the child report last opened from a hyperlink; getDataSource supplies data only
        /// when it equals GoodsSaleCostAnalyzeDetailRpt.
        /// </summary>
        private string childrenRptName = string.Empty;

        public GoodsSaleCostAnalyzeRptView()
        {
            InitializeComponent();
            this.crp.OnLoadData += new ALMERO.Common.Report.LoadDataDelegate(OnLocateDataSource);

            if (MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().BusinessSource == 1)//直营使用酒店名称；
            {
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelName;
            }
            else
            {
                siteName = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().SiteName;//加盟取酒店类型绑定名称
            }

            Init();
            Load_Reprot();
        }

        private void Init()
        {
            //月初月未
            DateTime currdate = DateTime.Now;
            DateTime yueChu = new DateTime(currdate.Year, currdate.Month, 1);
            BeginTime = yueChu;
            // Day 1 of next month minus one day, e.g. day 1 of a 31-day month gives day 31.
            EndinTime = yueChu.AddMonths(1).AddDays(-1);
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndinTime;
           

            var comboBoxItems = ALMERO.StockManage.ServiceConnect.StockConnect.SearchGoodsCategoryForList(new StockModels.ModelSet.GoodsCategoryModel { IsDelete = 0, HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode});
            // 全部 leads the list with no code and maps to a null CategoryCode in
            // categoryType_SelectionChanged.
            comboBoxItems.Insert(0, new StockModels.ModelSet.GoodsCategoryModel { CategoryName = "全部" });

            foreach (var c in comboBoxItems)
            {
                ComboBoxItem cb = new ComboBoxItem();
                cb.Text = c.CategoryName;
                cb.Value = c.CategoryCode;
                categoryType.Items.Add(cb);
            }
            categoryType.SelectedIndex = 0;


        }

        private void Load_Reprot()
        {
            this.crp.DisplayReport(ReportViewer, reportPath, siteName);
 
        }

        private object OnLocateDataSource(ALMERO.Common.Report.ReportDataSet rds)
        {
            // Reads the goods-name textbox on the UI thread through the Dispatcher before
            // answering either dataset.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Par.GoodsName = goodsname.Text;
            }), new object[0]);

            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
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

        private object load_data()
        {
            return ALMERO.StockManage.ServiceConnect.StockConnect.SearchGoodsSaleCostAnalyzeForList(Par);
        }

        private object GetDateData()
        {
            List<ALMERO.StockManage.Model.ReportDateModel> reportDate = new List<ALMERO.StockManage.Model.ReportDateModel>();
            ALMERO.StockManage.Model.ReportDateModel model = new ALMERO.StockManage.Model.ReportDateModel();
            // Both dates must already be set by the picker handlers; .Value on a null date throws.
            model.StartTime = Par.BeginTime.Value;
            model.EndTime = Par.EndTime.Value;
            reportDate.Add(model);
            return reportDate;
        }


        private void categoryType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem item = (sender as ComboBox).SelectedItem as ComboBoxItem;
            // Compared by text because the 全部 entry carries a null value.
            if (item.Text == "全部")
            {
                Par.CategoryCode = null;
            }
            else
            {
                Par.CategoryCode = item.Value.ToString();
            }

        }
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            Load_Reprot();
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("货品销售成本分析表", 0);
        }

        private void bt_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null picker date converts to DateTime.MinValue.
            Par.BeginTime = Convert.ToDateTime(bt.SelectedDate); 
        }

        private void et_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            Par.EndTime = Convert.ToDateTime(et.SelectedDate);
        }

        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // Any other child report name leaves args.Data unset.
            if ("GoodsSaleCostAnalyzeDetailRpt".Equals(childrenRptName))
            {
                args.Data = result;
            }
        }

        /// <summary>
        /// 子报表参数
        /// </summary>
        /// <param name="hyperLink">url路径和参数</param>
        /// <returns></returns>
        public Dictionary<object, object> HyperLinkToDictionary(string hyperLink)
        {
            // Splits on '&' then '=', so
            // "ChildrenReportName=GoodsSaleCostAnalyzeDetailRpt&GoodsCode=A1" gives two entries. A
            // repeated key makes Add throw, a pair without '=' throws IndexOutOfRangeException,
            // and text after a second '=' in a pair is dropped.
            Dictionary<object, object> dictionary = new Dictionary<object, object>();
            string[] array = hyperLink.Split('&');
            foreach (string curStr in array)
            {
                string[] keyValue = curStr.Split('=');
                dictionary.Add(keyValue[0], keyValue[1]);
            }
            return dictionary;
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            string hyperlink = e.HyperLink.ToString();
            // An empty link has nothing to open, so the handler returns and leaves the event
            // unhandled.
            if (string.IsNullOrEmpty(hyperlink))
            {
                return;
            }
            Dictionary<object, object> parameters = HyperLinkToDictionary(hyperlink);
            // The link must carry ChildrenReportName, or the indexer throws KeyNotFoundException;
            // the name also picks the file View\<name>.rdlx under the application base directory.
            childrenRptName = parameters["ChildrenReportName"].ToString();
            GrapeCity.ActiveReports.PageReport report = new GrapeCity.ActiveReports.PageReport(
                new System.IO.FileInfo(AppDomain.CurrentDomain.BaseDirectory
                + @"View\" + childrenRptName + ".rdlx"));
            PageDocument childrenDoc = new PageDocument(report);
            // Hooked before the child window opens so that getDataSource can return result when
            // the child document asks for data.
            childrenDoc.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);
            // Each report parameter whose name appears as a link key gets that value added to its
            // default values; link keys with no matching parameter are ignored.
            for (int i = 0; i < report.Report.ReportParameters.Count; i++)
            {
                string paraName = report.Report.ReportParameters[i].Name;
                if (parameters.ContainsKey(paraName))
                {
                    report.Report.ReportParameters[i].DefaultValue.Values.Add(parameters[paraName].ToString());
                }
            }
            // Marks the link as handled so the viewer does not run its own hyperlink action.
            e.Handled = true;

            // Emptied first, so a link to any other child report finds zero rows and shows the
            // warning.
            result.Clear();
            if ("GoodsSaleCostAnalyzeDetailRpt".Equals(childrenRptName))
            {
                // The detail query uses the link's GoodsCode, the dates currently in the pickers
                // rather than Par's, and the user's hotel code.
                result = ALMERO.StockManage.ServiceConnect.StockConnect.SearchGoodsSaleCostAnalyzeDetailForList(new StockModels.ModelSet.GoodsSaleCostAnalyzeDetailModel { GoodsCode = parameters["GoodsCode"].ToString(), BeginTime = Convert.ToDateTime(bt.SelectedDate), EndTime = Convert.ToDateTime(et.SelectedDate), HotelCode = MELREVIO.Shared.UserCommon.StockUsers.GetStockUser().HotelCode });
            }

            if (result.Count > 0)
            {
                // ShowDialog keeps the viewer blocked while the child report window is open.
                Window printD = new ALMERO.Common.Report.ChildrenRpt(childrenDoc, 1.2f);
                printD.Owner = Application.Current.MainWindow;
                printD.ShowDialog();
            }
            else
            {
                NotificationShow.ShowWarningBox("无数据查看！");
            }
        }

        /// <summary>
        /// ToString returns Text so the category combo shows the name.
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
    }
}
