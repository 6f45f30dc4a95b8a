/*
 * Shows and exports a room state summary report with GrapeCity ActiveReports. The constructor
 * loads RoomStatePrintRpt.rdlx from Reports\AR under the application's base directory and wraps it
 * in a PageDocument. It also fetches the hotel name once from the hotel service. Data is pulled,
 * not pushed: when the document runs it raises LocateDataSource, and the handler calls
 * RoomStatePrintViewModel.SearchData. Each reload therefore re-queries with the view model's
 * current filters, and export renders the same document to an .xls file.
 */
using RoomManager.ViewModel;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Export.Excel.Page;
using CommonEnums = Common.CommonEnums;

namespace RoomManager.View
{
    /// <summary>
    /// RoomStatePrintView.xaml 的交互逻辑
    /// </summary>
    public partial class RoomStatePrintView : UserControl
    {
        PageDocument document;
        PageReport report;
        
        private DateTime _bd;
        private DateTime _ed;
        private string CurrentFileLocation = AppDomain.CurrentDomain.BaseDirectory + @"Reports\AR\";

        private string hotelName = string.Empty;//酒店名称

        private RoomStatePrintViewModel roomstate = new RoomStatePrintViewModel();
        public RoomStatePrintView()
        {
            InitializeComponent();
            this.DataContext = roomstate;
            report = new PageReport(new System.IO.FileInfo(this.CurrentFileLocation + "RoomStatePrintRpt.rdlx"));
            document = new PageDocument(report);
            document.LocateDataSource += OnLocateDataSource;
            MELREVIO.Server.Models.Hotel.THHotel hotel = new MELREVIO.Server.Models.Hotel.THHotel() { HotelCode = CommonEnums.ReportHotelCode };
            // First() throws on an empty result, so building this view needs the hotel lookup for
            // the report hotel code to return at least one hotel.
            hotelName = MELREVIO.Client.Services.ServiceConnect.HotelConnect.SearchHHotel(hotel).First().Name;
            Load_Reprot();
        }

        private void Load_Reprot()
        {
            // Parameter 0 receives the hotel name. Its default values are cleared first so it
            // holds exactly this one value. Loading the document into the viewer then raises
            // LocateDataSource again and fetches fresh rows.
            report.Report.ReportParameters[0].DefaultValue.Values.Clear();
            report.Report.ReportParameters[0].DefaultValue.Values.Add(hotelName);
            ReportViewer.LoadDocument(document);
        }
        private void OnLocateDataSource(object sender, LocateDataSourceEventArgs args)
        {
            // Only DataSet1 of DataSource1 is supplied here; requests for any other data set are
            // left without data by this handler.
            if (args.DataSourceName == "DataSource1" && args.DataSetName == "DataSet1")
            {
                args.Data = load_data();
            }
        }
        private object load_data()
        {
            return roomstate.SearchData();
        }

        private void Btn_SearchRoomState(object sender, RoutedEventArgs e)
        {
            // Search just reloads the report, because the new filters only take effect when the
            // document fetches its data again.
            Load_Reprot();
        }


        /// <summary>
        /// 导出文件
        /// </summary>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.SaveFileDialog hao = new System.Windows.Forms.SaveFileDialog();
                hao.Filter = "*.xls|.xls";
                hao.FileName = "房态汇总";
                if (hao.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ExcelRenderingExtensionSettings excelRenderingExtensionSettingsEx = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtensionSettings();
                    // Writes the older binary .xls format into one sheet instead of one sheet per
                    // page.
                    excelRenderingExtensionSettingsEx.FileFormat = FileFormat.Xls;
                    excelRenderingExtensionSettingsEx.MultiSheet = false;

                    ExcelRenderingExtension excelRenderingExtensionEx = new GrapeCity.ActiveReports.Export.Excel.Page.ExcelRenderingExtension();
                    // The provider gets the target folder and the bare file name, and the renderer
                    // adds the output file itself. For example, C:\out\a.xls gives folder C:\out
                    // and base name a.
                    GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider provider = new GrapeCity.ActiveReports.Rendering.IO.FileStreamProvider(new System.IO.DirectoryInfo(hao.FileName).Parent, Path.GetFileNameWithoutExtension(new DirectoryInfo(hao.FileName).Name));
                    document.Render(excelRenderingExtensionEx, provider, excelRenderingExtensionSettingsEx.GetSettings());
                    
                    MessageBox.Show("文件已经成功导出！");
                }
            }
            catch (Exception)
            {
                // Any failure in the dialog, rendering or file writing lands here. It shows one
                // generic message and drops the exception details.
                MessageBox.Show("导出文件错误请检查相关设置！");
            }
        }
    }
}
