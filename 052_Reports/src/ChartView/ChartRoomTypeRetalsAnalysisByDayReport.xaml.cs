/*
 * Shows a page report of per-day room-type occupancy over a chosen date range and can export it to
 * an Excel .xls file. The constructor loads the report definition, wraps it in a document and
 * subscribes to its data-source lookup before the first load, so every load of the viewer pulls
 * data through that handler. The handler serves two datasets: room-type figures for the picker
 * range, and one row of start and end times that prefers the hotel's business-day records over the
 * plain dates. Both readers take the picker values through the dispatcher, and the refresh button
 * reruns the same load path.
 */
namespace Reports.ChartView {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;

    using MELREVIO.Client.Services;
    using MELREVIO.Server.Models.Hotel;

    using Model.HotelModels;

    using GrapeCity.ActiveReports;
    using GrapeCity.ActiveReports.Document;
    using GrapeCity.ActiveReports.Export.Excel.Page;
    using GrapeCity.ActiveReports.Rendering.IO;

    using Telerik.Windows.Controls;

    using Application = System.Windows.Application;
    using MessageBox = System.Windows.MessageBox;
    using UserControl = System.Windows.Controls.UserControl;

    /// <summary>
    /// 房型出租率分析（天）统计报表窗口
    /// </summary>
    public partial class ChartRoomTypeRetalsAnalysisByDayReport : UserControl {

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ChartRoomTypeRetalsAnalysisByDayReport() {
            this.CurrentFileLocation = AppDomain.CurrentDomain.BaseDirectory + "Reports\\AR\\";
            // With the pickers set below, the initial range runs from eight days ago to yesterday;
            // these fields only seed the pickers and are overwritten when the date dataset is
            // built.
            this.beginDate = DateTime.Now.Date.AddDays(-8);
            this.endDate = DateTime.Now.Date.AddDays(-1);
            this.InitializeComponent();
            this.EndDate.SelectedDate = this.endDate;
            this.BeginDate.SelectedDate = this.beginDate;
            // The .rdlx definition is read from the Reports\AR folder under the application base
            // directory, so the file must be present there.
            this.report = new PageReport(new System.IO.FileInfo(this.CurrentFileLocation + "ChartRoomTypeRetalsAnalysisByDayRpt.rdlx"));
            this.document = new PageDocument(this.report);
            // The handler is attached before the first load so the viewer can resolve both
            // datasets when it renders the document.
            this.document.LocateDataSource += this.OnLocateDataSource;
            this.Load_Reprot();
        }
        
        private string CurrentFileLocation;
        private PageDocument document;
        private PageReport report;
        private DateTime? beginDate;
        private DateTime? endDate;

        /// <summary>
        /// 默认的点击方法
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void RadButton_Click(object sender, RoutedEventArgs e) {
            // Refresh reloads the same document, so both datasets are fetched again with the
            // current picker dates.
            this.Load_Reprot();
        }

        /// <summary>
        /// 加载报表
        /// </summary>
        private void Load_Reprot() {
            var hotelname = string.Empty;
            var hotelcode = Common.User.GetHotel().HotelCode;
            if (string.IsNullOrWhiteSpace(hotelcode)) {
                hotelname = ServiceConnect.HotelConnect.SearchHHotelList(new THHotel { HotelCode = hotelcode }).FirstOrDefault().Name;
            }
            else {
                hotelname = Common.User.GetHotel().Name;
            }
            // The name is appended to the default values of the first report parameter on each
            // load, including every refresh click.
            this.report.Report.ReportParameters[0].DefaultValue.Values.Add(hotelname);
            // Loading the document makes the report request its data, which raises
            // OnLocateDataSource for each dataset.
            this.ReportViewer.LoadDocument(this.document);
        }

        /// <summary>
        /// 输出当前报表
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="e">参数</param>
        private void Export_Button_Click(object sender, RoutedEventArgs e) {
            try {

                var saveFile = new SaveFileDialog();
                saveFile.Filter = "*.xls|.xls";
                saveFile.FileName = "房型出租率分析（天）";
                if (saveFile.ShowDialog() == DialogResult.OK) {
                    var xlsOption = new ExcelRenderingExtensionSettings();
                    xlsOption.FileFormat = FileFormat.Xls;
                    var xlsExporter = new ExcelRenderingExtension();
                    // The chosen path is split into its folder and its name without extension, and
                    // the provider writes the rendered output into that folder under that base
                    // name.
                    var outputProvider = new FileStreamProvider(new System.IO.DirectoryInfo(saveFile.FileName).Parent, System.IO.Path.GetFileNameWithoutExtension(new System.IO.DirectoryInfo(saveFile.FileName).Name));
                    this.document.Render(xlsExporter, outputProvider, xlsOption.GetSettings());
                    MessageBox.Show("文件已经成功导出！");
                }
            }
            catch (System.Exception) {
                // Any exception from the dialog or from rendering ends here with one generic
                // message, so the cause is not shown.
                MessageBox.Show("导出文件错误请检查相关设置！");
            }
        }

        /// <summary>
        /// 定位数据源
        /// </summary>
        /// <param name="sender">参数</param>
        /// <param name="args">参数</param>
        private void OnLocateDataSource(object sender, LocateDataSourceEventArgs args) {
            // Datasets with other source or set names get no data assigned here.
            if (args.DataSourceName == "DataSource1") {
                if (args.DataSetName == "DataSet1") {
                    args.Data = this.load_data();
                }
                if (args.DataSetName == "DataSet2")
                {
                    args.Data = this.GetDateData();
                }
            }
        }

        /// <summary>
        /// 获得日期数据
        /// </summary>
        /// <returns>日期数据</returns>
        private object GetDateData() {
            // Invoke runs the read on the pickers' thread and waits for it, so both fields are set
            // before the lookups below; a cleared picker falls back to seven days ago or today.
            this.Dispatcher.Invoke(
                new Action(
                    () =>
                        {
                            this.beginDate = this.BeginDate.SelectedValue ?? DateTime.Now.Date.AddDays(-7);
                            this.endDate = this.EndDate.SelectedValue ?? DateTime.Now.Date;
                        }));
            var items = new List<ReportDateModel>();
            var item = new ReportDateModel();
            // Each date is matched against the hotel business records, and only the first match of
            // each search is used.
            var beginbusinessList = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness { BusinessDate = this.beginDate });
            var endbusinessList = ServiceConnect.HotelConnect.SearchHBusiness(new THBusiness { BusinessDate = this.endDate });
            if (beginbusinessList.Count > 0)
            {
                // For example, if the begin date has a business record, StartTime becomes that
                // record's business start datetime, which can differ from midnight of that date.
                item.StartTime = beginbusinessList.First().TuBusiness.BusinessStartDatetime.Value;
            }
            else
            {
                // With no business record for the begin date, the plain date (midnight) is used; a
                // cleared picker takes the same fallback as load_data, seven days ago.
                item.StartTime = this.beginDate.Value;    
            }

            // The end side mirrors the start: the first record's business end datetime if one
            // exists, otherwise the end date itself.
            if (endbusinessList.Count > 0)
            {
                item.EndTime = endbusinessList.First().TuBusiness.BusinessEndDatetime.Value;
            }
            else
            {
                item.EndTime = this.endDate.Value;
            }

            items.Add(item);
            return items;
        }

        /// <summary>
        /// 加载房间统计
        /// </summary>
        /// <returns>房间统计数据</returns>
        private object load_data() {
            // Seven days ago and today stand when a picker has no date selected, the same
            // fallbacks GetDateData uses.
            DateTime dtStart = DateTime.Now.Date.AddDays(-7), dtEnd = DateTime.Now.Date;
            // Each picker is read on its own dispatcher so the locals are filled before the
            // service call below.
            this.BeginDate.Dispatcher.Invoke(new Action(() => {
                if (this.BeginDate.SelectedDate.HasValue) {
                    dtStart = this.BeginDate.SelectedDate.Value;
                }
            }));
            this.EndDate.Dispatcher.Invoke(new Action(() => {
                if (this.EndDate.SelectedDate.HasValue) {
                    dtEnd = this.EndDate.SelectedDate.Value;
                }
            }));
            // The hotel code comes from Common.CommonEnums.ReportHotelCode, not from the user's
            // hotel read in Load_Reprot, and the service result goes to the report unchanged.
            return ServiceConnect.HotelConnect.SearchRoomTypeRetalsAnalysisByDayRpt(new THCheckinAnalysisByRoomtype { BusinessBegintime = dtStart, BusinessEndtime = dtEnd, HotelCode = Common.CommonEnums.ReportHotelCode });
        }
    }
} 
