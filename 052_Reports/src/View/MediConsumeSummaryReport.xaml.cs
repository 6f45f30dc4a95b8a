/*
 * Shows a summary report loaded from an .rdlx definition, with a child report opened from links
 * inside it. The filter controls write into the shared ReportInPutPar `PAR`. When DisplayReport
 * runs, CommReport asks crp_OnLoadData for each dataset, so each query reads `PAR` as it stands at
 * that moment. Clicking a link stores its Id and type in `ID` and `TYPEMONEY`, then opens a dialog
 * whose ChildDataSet1 dataset copies those values into `PAR` before querying the details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;


using MELREVIO.Server.NewModel.Common;


using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Viewer.Win;
using ALMERO.Common.Report;
using Reports.ReportCommon;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using Common;

namespace Reports.View
{
    public partial class MediConsumeSummaryReport : UserControl
    {
        #region 声明变量
        CommReport crp = new CommReport();
        //报表路径
        private string reportPath = @"Reports\AR\MediConsumeSummaryReport.rdlx";
        private string hotelName = string.Empty;

        /// <summary>
        /// The default range runs from midnight on the first of the current month to 23:59:59
        /// today; on the 15th, for example, it covers the 1st 00:00:00 to the 15th 23:59:59.
        /// </summary>
        private ReportInPutPar PAR = new ReportInPutPar
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };

        /// <summary>
        /// These are set only by ReportViewer_HyperLink and read by load_dataDetails, so the child
        /// dataset uses whichever link was clicked last.
        /// </summary>
        private string ID = "";
        private string TYPEMONEY = "";
        #endregion

        public MediConsumeSummaryReport()
        {
            InitializeComponent();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            // The handler is attached before the first DisplayReport call so that the report's
            // datasets can be supplied through it.
            crp.OnLoadData += crp_OnLoadData;



            // First() throws if the search returns no hotel; the name goes to every top-level
            // DisplayReport and to the header dataset.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            // The pickers are seeded from PAR so the shown range matches the default query.
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            PAR.HotelCode = CommonEnums.ReportHotelCode;
            //报表加载方法
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        //获取数据源
        private object crp_OnLoadData(ReportDataSet rds)
        {
            // The names match the data source and datasets declared in the report definition; any
            // unknown name gets null.
            switch (rds.DataSource)
            {
                case "DataSource1":
                    switch (rds.DataSet)
                    {
                        case "DataSet1":
                            return load_data();
                        case "DataSet2":
                            return GetDateData();
                        case "ChildDataSet1":
                            return load_dataDetails();
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

        //查询按钮事件
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            // Redisplaying reruns the data callbacks, so filter changes take effect only on this
            // click.
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        #region 报表传参区域（数据在这里传回报表）


        //使用传入参数查询数据
        private object load_data()
        {
            return ServiceConnect.HotelConnect.SelectMediConsumeSummary(PAR);
        }

        /// <summary>
        /// The range and hotel name are wrapped in a one-item list so the report can bind its
        /// header fields.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> cfig = new List<ReportDateModel>();
            ReportDateModel rdm = new ReportDateModel();
            rdm.StartTime = (DateTime)(PAR.StartTime);
            rdm.EndTime = (DateTime)(PAR.EndTime);
            rdm.HotelName = hotelName;
            cfig.Add(rdm);
            return cfig;
        }
        #endregion






        //报表导出事件
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("中介消费汇总表", 0);
        }







        #region 报表用到的相关属性
        private void BeginDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The start keeps the picked time of day as is.
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The end snaps to the last second of the chosen day, so picking 10 March 08:30 gives
            // 10 March 23:59:59 and includes the whole day.
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // cbi is null when nothing is selected, and the creator is then cleared.
            ComboBoxItem cbi = (sender as Telerik.Windows.Controls.RadComboBox).SelectedItem as ComboBoxItem;
            if (cbi != null && cbi.Value != null)
            {
                PAR.Creater = cbi.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }
        }
        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            PAR.MediName = UnitName.Text;
        }
        #endregion


        #region 点击链接后，调用子报表


        //HyperLink方法（用于显示子报表）
        private void ReportViewer_HyperLink(object sender, HyperLinkEventArgs e)
        {
            // This local hides the field, so the dialog gets its own report instance that still
            // uses the same data callback.
            CommReport crp = new CommReport();
            crp.OnLoadData += crp_OnLoadData;
            // The link must carry Id, type and ChildrenReportName keys; a missing key yields null
            // from the Hashtable and ToString then throws.
            System.Collections.Hashtable dic = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
            ID = dic["Id"].ToString();
            TYPEMONEY = dic["type"].ToString();
            string reportPath = "Reports\\AR\\" + dic["ChildrenReportName"].ToString() + ".rdlx";
            ChildrenRpt childrenRpt = new ChildrenRpt();
            crp.DisplayReport(childrenRpt.GetReportViewer(), reportPath, "");
            childrenRpt.SetImportBtn(crp.RetPage());
            // Marking the event handled stops the viewer from following the link itself.
            e.Handled = true;
            childrenRpt.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the child window is closed.
            childrenRpt.ShowDialog();

        }
        #endregion


        #region 明细的数据源
        private void OnLocateDataSourceDetails(object sender, LocateDataSourceEventArgs args)
        {
            args.Data = load_dataDetails();
        }

        private object load_dataDetails()
        {
            // These values are written into the shared PAR, so they stay set for later main-report
            // queries as well.
            PAR.UnitCode = ID;
            PAR.BusinessType = GetBusinessType(TYPEMONEY);
            PAR.ChildReportType = "2";


            return ServiceConnect.HotelConnect.SelectCommChildReport(PAR).ToList();
        }
        #endregion

        private string GetBusinessType(string TYPEMONEY)
        {

            // Only "ff" selects the first prefix; any other value, including an empty string,
            // selects the second.
            if (TYPEMONEY == "ff")
            {
                return "YW-SR-FF-";
            }
            else
            {
                return "YW-SR-XF-";
            }

        }
    }
}
