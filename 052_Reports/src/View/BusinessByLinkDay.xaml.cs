/*
 * Shows a daily business report for one picked date and opens drill-down child reports when a
 * report hyperlink is clicked. The constructor hooks Crp_OnLoadData to the CommReport data
 * request, then loads the main layout. The report asks for data by DataSource/DataSet name, and
 * the handler first reads the date picker on the UI thread. A hyperlink click parses its key=value
 * string and loads the named child layout. It fills one of four list fields through
 * ChildrenMethod, and getDataSource later returns the list that matches childrenRptName, so both
 * must be set before the dialog opens.
 */
namespace Reports.View {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Reports.ReportCommon;
    using System.Windows;
    using System.Windows.Controls;

    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;
    using GrapeCity.ActiveReports;
    using Common.Event;
    using Common;
    using MELREVIO.Server.NewModel.Account;
    using MELREVIO.Server.Models.Member;
    using MELREVIO.Server.NewModel.Hotel;
    using Telerik.Windows.Controls;
    using ALMERO.Common.Report;
    using CustomerManagement.Bussiness;
    using GrapeCity.ActiveReports.Document;
    
    /// <summary>
    /// 按月的营业统计报表业务逻辑
    /// </summary>
    public partial class BusinessByLinkDay : UserControl {

        /// <summary>
        /// 声明类对象
        /// </summary>
        private CommReport crp = new CommReport();
        /// <summary>
        /// Reset and refilled on every data request in Crp_OnLoadData, then read by load_data and
        /// GetDateData.
        /// </summary>
        private DateTime selectedDateValue = System.DateTime.Now;
        private string hotelName = string.Empty;

        /// <summary>
        /// Set on each hyperlink click; getDataSource picks the child data list by this name.
        /// </summary>
        private string childrenRptName = string.Empty;

        public class ComboBoxItem {
            public string Text { get; set; }
            public object Value { get; set; }
            public override string ToString() { return Text; }
        }

        public BusinessByLinkDay() {
            InitializeComponent();
            // The picker starts on the previous day, so the first load queries yesterday unless
            // the user changes it.
            SelectDates.SelectedDate = DateTime.Now.AddDays(-1);
            // Subscribed before Init runs, so the handler is in place when the first report is
            // displayed.
            crp.OnLoadData += new LoadDataDelegate(Crp_OnLoadData);

            // First() throws if no hotel matches the report hotel code.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(new THHotel() { HotelCode = Common.CommonEnums.ReportHotelCode }).First().Name;
            this.Init();
        }

        public void Init() {
            Load_Reprot();
        }

        private void RadButton_Click(object sender, RoutedEventArgs e) {
           
            Load_Reprot();
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot() {
            // The list is positional: hotel name first, then the report title.
            List<string> param = new List<string>();
            param.Add(hotelName);
            param.Add("营业日报");
            crp.DisplayReport(ReportViewer, "Reports\\AR\\BusinessReportByLinkMonthRpt.rdlx",null,param);
        }
                

        private object Crp_OnLoadData(ReportDataSet rds) {
            selectedDateValue = System.DateTime.Now;
            // The picker is a UI control and may be read off its thread, so the read is
            // marshalled; Invoke waits, so selectedDateValue is set before the dataset branch
            // below uses it.
            this.Dispatcher.Invoke(new Action(() => {
                if (this.SelectDates.SelectedDate != null)
                {
                    selectedDateValue = (DateTime)this.SelectDates.SelectedDate;
                }           
            }));
            // Only these two dataset names are served; any other pair gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1") {
                    return this.load_data();
                }
                else if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
                {
                    return this.GetDateData();
                }
            return null;
        }

        private object load_data() {
            DateTime startDate = selectedDateValue;
            // Only BusinessDate is set on the query object; no hotel code is sent.
            return ServiceConnect.HotelConnect.QueryBusinessForAllHotel(new THBusiness {
                BusinessDate = startDate
            });
        }

        /// <summary>
        /// 日期类型
        /// </summary>
        /// <returns></returns>
        private object GetDateData() {
            // One row whose start and end are both the picked day, e.g. day D gives StartTime =
            // EndTime = D.
            List<ReportDateModel> resultDate = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            date.StartTime = selectedDateValue;
            date.EndTime = selectedDateValue;
            resultDate.Add(date);

            return resultDate;
        }

        /// <summary>
        /// 导出按钮事件
        /// </summary>
        /// <param name="sender">指向报表浏览器</param>
        /// <param name="e">事件对象</param>
        private void Export_Button_Click(object sender, RoutedEventArgs e) {
            crp.ExprtOut("营业日报", 0);
        }

        #region 子报表展示

        /// <summary>
        /// These four lists are cleared and refilled on each hyperlink click and handed to the
        /// child report by getDataSource.
        /// </summary>
        private List<BusinessModelToRpt> result = new List<BusinessModelToRpt>();

        private List<AClearingModel> unitResult = new List<AClearingModel>();

        private List<CommChildReport> yskResult = new List<CommChildReport>();

        private List<BusinessModelToRpt> roomNight = new List<BusinessModelToRpt>();
               
        /// <summary>
        /// 为报表提供数据
        /// </summary>
        private void getDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // An unknown child name leaves args.Data unset.
            if ("BusinessNewChildRpt".Equals(childrenRptName)) {
                args.Data = result;
            } else if ("BusinessUnitChildrenRpt".Equals(childrenRptName)) {
                args.Data = unitResult;
            } else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName)) {
                args.Data = yskResult;
            } else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName)) {
                args.Data = roomNight;
            }
        }
        /// <summary>
        /// 点击报表输入时 弹出子报表
        /// </summary>
        /// <param name="sender">事件源 报表展示的控件</param>
        /// <param name="e">hyperlink参数</param>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e) {
            string hyperLink = e.HyperLink.ToString();
            // An empty link does nothing, so no child report is built.
            if (string.IsNullOrEmpty(hyperLink)) {
                return;
            }
            var paraHashTable = HyperLinkToDictionary(hyperLink);
            
            // Hashtable returns null for a missing key, so a link without ChildrenReportName
            // throws here.
            childrenRptName = paraHashTable["ChildrenReportName"].ToString();
            
            // The layout file name is the child name plus .rdlx under Reports\AR of the
            // application base directory.
            PageReport curReport = new PageReport(new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\" + childrenRptName + ".rdlx"));

            PageDocument pd = new PageDocument(curReport);

            //连接报表内外的DataSource
            pd.LocateDataSource += new LocateDataSourceEventHandler(getDataSource);
            //向报表传递参数值
            for (int i = 0; i < curReport.Report.ReportParameters.Count; ++i) {
                string paraName = curReport.Report.ReportParameters[i].Name;
                // Only parameters named in the link get a value; the value is appended to the
                // default value list as text.
                if (paraHashTable.ContainsKey(paraName)) {
                    curReport.Report.ReportParameters[i].DefaultValue.Values.Add(paraHashTable[paraName].ToString());
                }
            }

            // Marks the click as handled so the viewer does not run its own hyperlink action.
            e.Handled = true;

            // Clearing all four lists first means only the list filled below can be non-empty, so
            // the count test and getDataSource see only this click's data.
            result.Clear();
            unitResult.Clear();
            yskResult.Clear();
            roomNight.Clear();
            // Default dialog size; the two wide child reports below switch to width 1150 and zoom
            // 1.
            int width = 980;
            float zoom = 1.2f;
            if ("BusinessNewChildRpt".Equals(childrenRptName)) {
                width = 1150;
                zoom = 1f;
                // Each branch needs the Business_Type, StartTime, EndTime and HotelCode keys; a
                // missing key or unparsable date throws.
                result = ChildrenMethod.GetNewBusinessChildrenRptResult(paraHashTable["Business_Type"].ToString().Trim(), Convert.ToDateTime(paraHashTable["StartTime"].ToString().Trim()), Convert.ToDateTime(paraHashTable["EndTime"].ToString().Trim()), (paraHashTable["HotelCode"].ToString()), 1);
            } else if ("BusinessUnitChildrenRpt".Equals(childrenRptName)) {
                unitResult = ChildrenMethod.GetBusinessUnitChildrenRpt(paraHashTable["Business_Type"].ToString().Trim(), Convert.ToDateTime(paraHashTable["StartTime"].ToString().Trim()), Convert.ToDateTime(paraHashTable["EndTime"].ToString().Trim()), (paraHashTable["HotelCode"].ToString()), 1);
            } else if ("BusinessUnitYSKChildrenRpt".Equals(childrenRptName)) {
                yskResult = ChildrenMethod.GetBusinessUnitYSKChildrenRpt(paraHashTable["Business_Type"].ToString().Trim(), Convert.ToDateTime(paraHashTable["StartTime"].ToString().Trim()), Convert.ToDateTime(paraHashTable["EndTime"].ToString().Trim()), (paraHashTable["HotelCode"].ToString()), 1);
            } else if ("BusinessNewRoomNightChildrenRpt".Equals(childrenRptName))
            {
                width = 1150;
                zoom = 1f;
                roomNight = ChildrenMethod.GetNewBusinessRoomNightChildrenRpt(paraHashTable["Business_Type"].ToString().Trim(), Convert.ToDateTime(paraHashTable["StartTime"].ToString().Trim()), Convert.ToDateTime(paraHashTable["EndTime"].ToString().Trim()), (paraHashTable["HotelCode"].ToString()), 1);
            }
            // The dialog opens only when the fetched list has rows; otherwise the user gets a
            // no-data message.
            if (result.Count > 0 || unitResult.Count > 0 || yskResult.Count > 0 || roomNight.Count > 0) {
                BusinessChildrenRpt win = new BusinessChildrenRpt(pd, zoom) {
                    Width = width,
                    Owner = System.Windows.Application.Current.MainWindow
                };
                // ShowDialog blocks until the child window closes.
                win.ShowDialog();
            } else {
                CustomShowMessage.ShowMessage.Invoke(null, new EventHandlerArgs() { Message = "无数据查看！" });
            }
        }

        /// <summary>
        /// 将子报表参数分开
        /// </summary>
        /// <param name="hyperLink">包含参数的子报表名</param>
        /// <returns>统一的参数类型</returns>
        public Hashtable HyperLinkToDictionary(String hyperLink) {
            Hashtable hasht = new Hashtable();
            // For "ChildrenReportName=X&HotelCode=H", this gives two entries, X and H, under those
            // keys.
            string[] strs = hyperLink.Split('&');
            foreach (string str in strs) {
                string[] strlist = str.Split('=');
                // A pair without '=' throws, a repeated key throws from Hashtable.Add, and text
                // after a second '=' is dropped.
                hasht.Add(strlist[0], strlist[1]);
            }
            return hasht;
        }
        #endregion
    }
}
