/*
 * Builds the unit consumption summary report in the same way as the bill report: PAR collects the
 * filters, and CommReport pulls data sets through crp_OnLoadData. A hyperlink in the report opens
 * a modal child report. The unit id and money type are read from the clicked link into ID and
 * TYPEMONEY. The child report's detail data then comes from load_dataDetails, which writes those
 * values into PAR.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Collections;
using Reports.ReportCommon;
using Telerik.Windows.Controls;
using MELREVIO.Server.NewModel.Common;
using Common.ViewModel;
using GrapeCity.ActiveReports.Document;
using ALMERO.Common.Report;
using MELREVIO.Server.Models.Hotel;
using ALMERO.SvcModel.User;
using MELREVIO.Client.Services;
using MELREVIO.Server.NewModel.Hotel;
using Common;

namespace Reports.View
{
    /// <summary>
    /// UnitConsumeSummaryReport.xaml 的交互逻辑
    /// </summary>
    public partial class UnitConsumeSummaryReport : System.Windows.Controls.UserControl
    {
        #region variables
        CommReport crp = new CommReport();
        string reportPath = "Reports\\AR\\UnitConsumeSummaryReport.rdlx";
        string hotelName = string.Empty;
        /// <summary>
        /// Same default range as the bill report: the first of the month at midnight through today
        /// at 23:59:59.
        /// </summary>
        MELREVIO.Server.NewModel.Common.ReportInPutPar PAR = new MELREVIO.Server.NewModel.Common.ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };
        /// <summary>
        /// Set by ReportViewer_HyperLink and read by load_dataDetails; both stay empty until a link
        /// is clicked.
        /// </summary>
        string ID="";
        string TYPEMONEY ="";
        #endregion

        #region constractors
        public UnitConsumeSummaryReport()
        {
            InitializeComponent();

            InitClassify();

            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.OnLoadData += crp_OnLoadData;
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = CommonEnums.ReportHotelCode }).First().Name;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();

            PAR.HotelCode = CommonEnums.ReportHotelCode;
            crp.DisplayReport(ReportViewer, reportPath, hotelName);


        }


        private void InitClassify()
        {
            rcb_classify.Items.Clear();

            YUSubjectionClassify YU = new YUSubjectionClassify();
            YU.SubjectType = Common.Constants.DWLX;
            IList<YUSubjectionClassify> list = ServiceConnect.UserConnect.SearchYUSubjectionClassifyList(YU, false);
            foreach (var item in list)
            {
                rcb_classify.Items.Add(item.Copy());
            }
            rcb_classify.Items.Insert(0, new YUSubjectionClassify() { TypeCode = null, TypeName = "全部" });
            rcb_classify.SelectedIndex = 0;
        }

        #endregion

        #region events
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            crp.DisplayReport(ReportViewer, reportPath, hotelName);
        }

        /// <summary>
        /// Answers three named data sets and returns null for any other.
        /// </summary>
        object crp_OnLoadData(ReportDataSet rds)
        {
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                return load_dataDetails();
            }
            return null;
        }

        object load_data()
        {
            return ServiceConnect.HotelConnect.SelectUnitConsumeSummary(PAR);
        }

        object GetDateData()
        {
            List<ReportDateModel> list = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = PAR.StartTime.Value;
            model.EndTime = PAR.EndTime.Value;
            model.HotelName = hotelName;
            list.Add(model);

            return list;
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
             crp.ExprtOut("单位消费汇总表");
        }

        private void BeginDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            PAR.StartTime = Convert.ToDateTime(BeginDate.DateTimeText);
        }

        private void EndDate_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            PAR.EndTime = Convert.ToDateTime(EndDate.DateTimeText).Date.AddDays(1).AddSeconds(-1);
        }

        private void salesman_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = (sender as RadComboBox).SelectedItem as ComboBoxItem;
            if (selectedItem.Value != null)
            {
                PAR.Creater = selectedItem.Value.ToString();
            }
            else
            {
                PAR.Creater = null;
            }
        }

        private void RadWatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            PAR.UnitName = rtb_unitname.Text;
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            // The child view gets its own CommReport but the same callback, so its ChildDataSet1
            // request reaches load_dataDetails.
            CommReport _commReport = new CommReport();
            _commReport.OnLoadData += crp_OnLoadData;
            // The link text is parsed into a dictionary that must contain the Id, type and
            // ChildrenReportName keys.
            var s = CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());
           ID  =s["Id"].ToString();
           // Both values are stored before the child report is displayed so load_dataDetails can
           // read them.
           TYPEMONEY =s["type"].ToString();
        
    
            // This local path hides the field, so the main report path is left untouched.
            string reportPath = "Reports\\AR\\" + s["ChildrenReportName"].ToString() + ".rdlx";
           

            ChildrenRpt childrenView = new ChildrenRpt();
            _commReport.DisplayReport(childrenView.GetReportViewer(), reportPath, "");
            //如果存在，则导出excel按钮可以使用
            childrenView.SetImportBtn(_commReport.RetPage());

            // Marks the link as handled before opening the dialog.
            e.Handled = true;
            childrenView.Owner = Application.Current.MainWindow;

            // Blocks until the child window is closed.
            childrenView.ShowDialog();
        }

        /// <summary>
        /// Supplies the same detail rows when the report engine asks for its data source directly.
        /// </summary>
        private void OnLocateDataSourceDetails(object sender, GrapeCity.ActiveReports.LocateDataSourceEventArgs args)
        {
            args.Data = load_dataDetails();
        }

        /// <summary>
        /// Writes UnitCode, BusinessType and ChildReportType into the shared PAR. These values stay
        /// set and go along with later summary queries.
        /// </summary>
        object load_dataDetails()
        {
            PAR.UnitCode = ID;
            PAR.BusinessType = GetBusinessType(TYPEMONEY);
            PAR.ChildReportType = "1";
            return ServiceConnect.HotelConnect.SelectCommChildReport(PAR).ToList();
           
        }

        /// <summary>
        /// "ff" maps to the FF prefix; any other value, including an empty string, maps to XF.
        /// </summary>
        string GetBusinessType(string TYPEMONEY)
        {
            if (TYPEMONEY == "ff")
            {
                return "YW-SR-FF-";
            }
            else
            {
                return "YW-SR-XF-";
            }
        }
        #endregion

        private void rcb_classify_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PAR.ClassifyCode = (rcb_classify.SelectedItem as YUSubjectionClassify).TypeCode;
        }


    }
}
