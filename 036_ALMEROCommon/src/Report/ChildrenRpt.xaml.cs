/*
 * Shows a page document in a pop-up window's report viewer and exports it to an Excel file on
 * request. The document is kept in a field, so the export button acts on whatever was last passed
 * in. The second constructor stores the document, loads it into the viewer at the given zoom and
 * shows the button. SetImportBtn only stores the document and shows the button.
 */
using System.Windows;
using System.Windows.Controls;
using MELREVIO.Shared.Utils;

using GrapeCity.ActiveReports.PageReportModel;
using GrapeCity.ActiveReports.Extensibility.Rendering;
using GrapeCity.ActiveReports.Export.Excel.Page;
using GrapeCity.ActiveReports.Viewer.Wpf;
using GrapeCity.ActiveReports;
using ALMERO.Common.ServerConnect;
using MELREVIO.Server.Models.Hotel;
using Microsoft.Win32; 
using GrapeCity.ActiveReports.Rendering.IO;
using System.Windows.Threading;
using ALMERO.Common.Utils;

namespace ALMERO.Common.Report
{
    /// <summary>
    /// ChildrenRpt.xaml 的交互逻辑
    /// </summary>
    public partial class ChildrenRpt : Window
    {
        public ChildrenRpt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 文档
        /// </summary>
        private GrapeCity.ActiveReports.Document.PageDocument document;

        public ChildrenRpt(GrapeCity.ActiveReports.Document.PageDocument page, float zoom = 1.2f)
        {
            InitializeComponent();
            document = page;
            Children_ReportViewer.Zoom = zoom;
            Children_ReportViewer.LoadDocument(document);
            PutOut.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Does not load anything into the viewer; the viewer itself can be reached through
        /// GetReportViewer.
        /// </summary>
        public void SetImportBtn(GrapeCity.ActiveReports.Document.PageDocument page)
        {
            document = page;
            PutOut.Visibility = Visibility.Visible;
        }

        public GrapeCity.ActiveReports.Viewer.Wpf.Viewer GetReportViewer()
        {
            return Children_ReportViewer;
        }
        /// <summary>
        /// 导出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            ReportExport.ExprtOut(document);
        }

    }
}
