/*
 * Shows a prepared ActiveReports page document in a viewer window, lets the user export it, and
 * turns clicks on report hyperlinks into a drill-down dialog. The second constructor stores the
 * document, sets the zoom, loads the document and shows the export control. The export handler
 * reuses that stored document. The hyperlink handler reads the link text as key=value pairs joined
 * by "&", fills a parameter object, and picks which detail window opens from the business type
 * prefix.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Model.UserModels;

namespace Reports.ReportCommon
{
    /// <summary>
    /// BusinessChildrenRpt.xaml 的交互逻辑
    /// </summary>
    public partial class BusinessChildrenRpt : Window
    {
        /// <summary>
        /// Set only by the second constructor, so after the parameterless constructor it stays null
        /// when passed to the export call.
        /// </summary>
        GrapeCity.ActiveReports.Document.PageDocument document;

        public BusinessChildrenRpt()
        {
            InitializeComponent();
        }

        public BusinessChildrenRpt(GrapeCity.ActiveReports.Document.PageDocument page, float zoom = 1.2f)
        {
            InitializeComponent();
            document= page;
            this.Children_ReportViewer.Zoom = zoom;
            this.Children_ReportViewer.LoadDocument(document);
            // Only place the export control is made visible, once a document has been loaded.
            PutOut.Visibility = Visibility.Visible;
        }


        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            ALMERO.Common.Report.ReportExport.ExprtOut(document,"",0);
        }

        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {

            try
            {
                var s = e.HyperLink.ToString();
                if (string.IsNullOrEmpty(s))
                    return;
                // For example "BusinessType=YW-JS-DJ01&OrderNo=123" gives the pairs
                // BusinessType/YW-JS-DJ01 and OrderNo/123; keys not matched by the switch are
                // ignored.
                var split_result = s.Split('&');
                GuestInformation.OrderDetails.ByReportParamsMode byreport = new GuestInformation.OrderDetails.ByReportParamsMode();
                foreach (var one in split_result)
                {
                    var child_one = one.Split('=');
                    switch (child_one[0])
                    {
                        case "BusinessType":
                            byreport.BusinessType = child_one[1];
                            break;
                        case "OrderNo":
                            byreport.OrderNo = child_one[1];
                            break;
                        case "RealOrderNo":
                            // The link's RealOrderNo key fills RelaCode.
                            byreport.RelaCode = child_one[1];
                            break;
                        case "Time":
                            // A blank time leaves ConsumeTime unset; otherwise the text is parsed
                            // with Convert.ToDateTime under the current culture.
                            if (!string.IsNullOrWhiteSpace(child_one[1]))
                                byreport.ConsumeTime = Convert.ToDateTime(child_one[1]);
                            break;
                    }
                }
                byreport.isByReport = true;
                // Types starting with "YW-JS-DJ" open ReservDetail2Comm, all others open
                // OrderDetialsView, both as modal dialogs.
                if (byreport.BusinessType.StartsWith("YW-JS-DJ"))
                {
                    (new GuestInformation.OrderDetails.ReservDetail2Comm(null, true, byreport)).ShowDialog();
                }
                else
                {
                    new GuestInformation.OrderDetails.OrderDetialsView(null, byreport).ShowDialog();
                }
                // Set after the dialog closes, so the viewer treats the link as handled.
                e.Handled = true;

            }
            catch (Exception)
            {

                // Rethrows the same exception with its original stack trace.
                throw;
            }
        }
    }
}
