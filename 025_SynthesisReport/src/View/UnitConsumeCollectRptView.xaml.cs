/*
 * Displays the unit consumption summary report and opens drill-down child reports from its
 * hyperlinks. The constructor loads the classify list, sets the date pickers and displays the
 * report. CommReport then calls OnLocateDataSource, which queries with the filters kept in
 * unitModel. btnSearch_Click copies the picker, text and classify values into unitModel and
 * redisplays. A hyperlink click parses the link and loads a child report file. It then fills
 * result2PMS or result2CY and opens a dialog whose datasets getDataSource binds from those two
 * lists.
 */
using ALMERO.Common.Report;
using ALMERO.SvcModel.Report;
using ALMERO.SvcModel.User;
using MELREVIO.Controls.NotificationShowMessage;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using MELREVIO.Shared.UserCommon;
using Microsoft.Win32;
using SynthesisReport.ReportCommon;
using SynthesisReport.ReportModels;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SynthesisReport.View
{
    /// <summary>
    /// UnitConsumeCollectRptView.xaml 的交互逻辑
    /// </summary>
    public partial class UnitConsumeCollectRptView : UserControl
    {
        /// <summary>
        /// 报表开始时间
        /// </summary>
        private DateTime BeginTime;
        /// <summary>
        /// 报表结束时间
        /// </summary>
        private DateTime EndTime;
        /// <summary>
        /// Shared renderer; the constructor attaches OnLocateDataSource to it before the first
        /// display.
        /// </summary>
        CommReport crp;
        /// <summary>
        /// 报表model
        /// </summary>
        UnitConsumeCollectModel unitModel;
        /// <summary>
        /// 餐饮系统名称
        /// </summary>
        private string siteName;
        /// <summary>
        /// 默认云餐饮部分数据，1代表综合报表云+自助数据
        /// </summary>
        int _type;
        /// <summary>
        /// 穿透报表名称
        /// </summary>
        string childrenRptName;
        /// <summary>
        /// 业务类型名称
        /// </summary>
        string businessType;
        /// <summary>
        /// Rows of the last "cy" drill-down; getDataSource hands them to the child report's
        /// DataSet1.
        /// </summary>
        List<UnitConsumptionDetailRptModel> result2CY;
        /// <summary>
        /// Rows of the last "pms" drill-down, combining both business-type queries; getDataSource
        /// binds them to ChildDataSet1.
        /// </summary>
        List<CommChildReport> result2PMS;
        public UnitConsumeCollectRptView(int type=0)
        {
            crp = new CommReport();
            // The initial query window runs from today 00:00 to tomorrow 00:00 for the user's
            // hotel; UnitName and ClassifyCode stay unset until the first search.
            unitModel = new UnitConsumeCollectModel() { BeginTime = DateTime.Today, EndTime = DateTime.Today.AddDays(1), HotelCode = StockUsers.GetStockUser().HotelCode };
            siteName = StockUsers.GetStockUser().SiteName;
            childrenRptName = string.Empty;
            businessType = string.Empty;
            result2CY = new List<UnitConsumptionDetailRptModel>();
            result2PMS = new List<CommChildReport>();
            // Must come before InitClassify and the picker assignments, which use controls created
            // here.
            InitializeComponent();
            InitClassify();
            _type = type;
            BeginTime = DateTime.Now.Date;
            EndTime = DateTime.Now.Date.AddDays(1);
            bt.SelectedDate = BeginTime;
            et.SelectedDate = EndTime;
            // Type 1 is the hotel-wide variant: the header shows the hotel name, and load_data and
            // Load_Reprot also branch on _type.
            if (type == 1)
            {
                siteName = StockUsers.GetStockUser().HotelName;
            }
            // Attached before Load_Reprot so the first display can request data.
            crp.OnLoadData += OnLocateDataSource;
            Load_Reprot();
        }
        /// <summary>
        /// 数据源及数据集
        /// </summary>
        /// <param name="rds"></param>
        /// <returns></returns>
        private object OnLocateDataSource(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            // Datasets other than DataSet1 and DataSet2 of DataSource1 get no data.
            return null;
        }
        /// <summary>
        /// 时间集合
        /// </summary>
        /// <returns></returns>
        private object GetDateData()
        {
            var data = new List<ReportDateModel>();
            var temp = new ReportDateModel();

            // Unlike the breakfast reports, no hotel name is written into this row.
            temp.StartTime = unitModel.BeginTime.Value;
            temp.EndTime = unitModel.EndTime.Value;

            data.Add(temp);
            return data;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <returns></returns>
        private object load_data()
        {
            // Set on every call, so the flag always matches _type: 1 for type 1 and null
            // otherwise.
            if (_type == 1)
            {
                /*综合报表下的单位消费汇总报表*/
                unitModel.IsAddPmsPart = 1;
            }
            else
            {
                unitModel.IsAddPmsPart = null;
            }
            return SynthesisReportConnect.SearchUnitConsumeCollectList(unitModel);

        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("单位消费汇总表",_type);
        }
        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot()
        {
            string arName = string.Empty;

            // Type 1 uses the Synthesis layout; both layouts are read from the AR folder.
            if (_type == 1)
            {
                arName = "SynthesisUnitConsumeCollectRpt.rdlx";
            }
            else
            {
                arName = "UnitConsumeCollectRpt.rdlx";
            }
            crp.DisplayReport(ReportViewer, "AR\\" + arName, siteName);
        }
        /// <summary>
        /// 初始化分类加载
        /// </summary>
        private void InitClassify()
        {
            cb_classify.Items.Clear();
            YUSubjectionClassify item = new YUSubjectionClassify() { SubjectType = Constants.DWLX };
            var temp = SynthesisReportConnect.SearchYUSubjectionClassifyList(item);
            foreach (var model in temp)
            {
                // Copies are added to the list, not the returned objects.
                cb_classify.Items.Add(model.Copy());
            }
            // The "全部" entry goes first with a null TypeCode and is selected, so the default
            // search has no classify filter.
            cb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            cb_classify.SelectedIndex = 0;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {

            unitModel.BeginTime = Convert.ToDateTime(bt.SelectedDate);
            // The end picker's value is used unchanged, with no day added; a cleared picker
            // becomes DateTime.MinValue.
            unitModel.EndTime = Convert.ToDateTime(et.SelectedDate);
            unitModel.UnitName = unitName.Text.Trim();
            // Choosing "全部" sends a null ClassifyCode.
            unitModel.ClassifyCode = (cb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
            Load_Reprot();

        }
        /// <summary>
        /// 穿透实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            //子报表数据处理
            string hyperLink = e.HyperLink.ToString();
            // An empty link opens nothing.
            if (String.IsNullOrEmpty(hyperLink))
            {
                return;
            }
            else
            {
                // The parsed link must carry ChildrenReportName, Type and UnitId, because all
                // three are read below.
                var hyperData = CommStaticMethod.HyperLinkToDictionary(hyperLink);
                //uri解析
                childrenRptName = hyperData["ChildrenReportName"].ToString();

                // The child layout is ChildAR\<name>.rdlx under the application's base directory.
                GrapeCity.ActiveReports.Document.PageDocument pageDoc = new GrapeCity.ActiveReports.Document.PageDocument(new GrapeCity.ActiveReports.PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "ChildAR\\" + childrenRptName + ".rdlx")));
                // getDataSource answers this document's data requests from result2CY and
                // result2PMS, so those lists are filled before LoadChildReport shows the dialog.
                pageDoc.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(getDataSource);
                // Marks the event handled so the viewer's own hyperlink handling is skipped.
                e.Handled = true;
                DateTime famcyStartTime = bt.SelectedDate.GetValueOrDefault();
                // Stretches the end to the last second of the picked end day: an end of day D
                // 00:00 becomes D 23:59:59. Only the "pms" branch uses these two times.
                DateTime famcyEndTime = et.SelectedDate.GetValueOrDefault().AddDays(1).AddSeconds(-1);
                businessType = hyperData["Type"].ToString();
                var unitCode = hyperData["UnitId"].ToString();

                //加载pms子报表
                if (businessType == "pms")
                {
                    ReportInPutPar inpar = new ReportInPutPar();
                    inpar.UnitCode = unitCode;
                    // Two queries with different business-type codes reuse inpar; the first result
                    // replaces result2PMS and the second is appended to it.
                    inpar.BusinessType = "YW-SR-FF-";
                    inpar.StartTime = famcyStartTime;
                    inpar.EndTime = famcyEndTime;
                    inpar.ChildReportType = "1"; 
                    result2PMS = SynthesisReportConnect.SelectCommChildReport(inpar);
                    inpar.BusinessType = "YW-SR-XF-";
                    var list = SynthesisReportConnect.SelectCommChildReport(inpar);

                    result2PMS.AddRange(list);
                    this.LoadChildReport(result2PMS,pageDoc);
                }

                // A Type other than "pms" or "cy" opens nothing. This branch passes the raw picker
                // values and the current hotel code, not the stretched end time.
                if (businessType == "cy")
                {
                    UnitConsumptionDetailRptModel model = new UnitConsumptionDetailRptModel();
                    model.BeginTime = Convert.ToDateTime(bt.SelectedDate);
                    model.EndTime = Convert.ToDateTime(et.SelectedDate);
                    model.HotelCode = StockUsers.GetStockUser().HotelCode;
                    model.UnitId = unitCode;
                    // Replaces result2CY, while result2PMS keeps the rows from any earlier "pms"
                    // drill-down.
                    result2CY = SynthesisReportConnect.SearchUnitConsumptionDetailRptList(model);
                   this.LoadChildReport(result2CY,pageDoc);
                }
            }
        }
        /// <summary>
        /// 加载子报表
        /// </summary>
        /// <param name="datalist">数据集</param>
        /// <param name="pageDoc">子报表</param>
        void LoadChildReport<T>(List<T> datalist, GrapeCity.ActiveReports.Document.PageDocument pageDoc)
        {
            // An empty result shows a warning instead of an empty dialog.
            if (datalist.Count > 0)
            {
                ChildrenRpt rpt = new ChildrenRpt(pageDoc, 1.2f);
                // The dialog is owned by the main window and shown modally, so this handler waits
                // until it closes.
                rpt.Owner = Application.Current.MainWindow;
                rpt.ShowDialog();
            }
            else
                NotificationShow.ShowWarningBox("无数据查看！");
        }
        /// <summary>
        /// 绑定子报表数据集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void getDataSource(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {

            // Data is matched by dataset name, and any other dataset is left without data.
            if (args.DataSourceName == "DataSource1" && args.DataSetName == "DataSet1")
                args.Data = result2CY;
            if (args.DataSourceName == "DataSource1" && args.DataSetName == "ChildDataSet1")
                args.Data = result2PMS;
        }
    }

    /// <summary>
    /// 综合的单位消费汇总报表
    /// </summary>
    public class UnitConsumeCollectComRptView : UnitConsumeCollectRptView
    {
        /// <summary>
        /// Defaults type to 1, which gives the hotel-wide summary with IsAddPmsPart set.
        /// </summary>
        public UnitConsumeCollectComRptView(int type = 1)
            : base(type)
        {

        }
    }

}
