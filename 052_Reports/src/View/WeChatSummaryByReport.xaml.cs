/*
 * Shows a payment summary from SelectWeChatSummaryReport over a date range, optionally for one
 * hotel picked in a dialog, and opens a child report when a hyperlink in it is clicked. init()
 * copies the picker values into PAR, refreshes hotelName and displays the report; the constructor
 * and the query button both run it. The main crp's OnLoadData handler serves DataSet1 from the
 * service and DataSet2 with PAR's dates. A hyperlink click builds a second CommReport inside a
 * ChildrenRpt window. Its ChildDataSet1 is loaded with the hotel code from the link and with the
 * begintime and endtime saved by the last load_data.
 */
using ALMERO.Common.Report;
using Common;
using Common.CommonView;
using Common.CommonViewModel;
using MELREVIO.Client.Services;
using MELREVIO.Server.Models.Hotel;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Server.NewModel.Hotel;
using Reports.ReportCommon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Reports.View
{
    /// <summary>
    /// WeChatSummaryByReport.xaml 的交互逻辑
    /// </summary>
    public partial class WeChatSummaryByReport : UserControl
    {
        private CommReport crp = new CommReport();
        private string reportPath = @"Reports\AR\WeChatPaySummaryRpt.rdlx";
        string hotelName = string.Empty;
        string hotelCode = string.Empty;
        /// <summary>
        /// These are set only in load_data and reused by GetchildSource, so a child report keeps
        /// the dates of the last main load even after the pickers change.
        /// </summary>
        DateTime? begintime;
        DateTime? endtime;
        /// <summary>
        /// Holds the hotel code from the last clicked hyperlink; only the child report query uses
        /// it.
        /// </summary>
        string childhotelCode = string.Empty;
        ReportInPutPar PAR = new ReportInPutPar()
        {
            StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1),
            EndTime = DateTime.Now.Date.AddDays(1).AddSeconds(-1)
        };

        /// <summary>
        /// The pickers are seeded with the month-to-date default before init() reads them back
        /// through SelectedValue.
        /// </summary>
        public WeChatSummaryByReport()
        {
            InitializeComponent();
            crp.OnLoadData += crp_OnLoadData;
            BeginDate.DateTimeText = PAR.StartTime.ToString();
            EndDate.DateTimeText = PAR.EndTime.ToString();
            init();
        }


        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            crp.ExprtOut("微订房支付汇总表", 0);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            init();
        }

        private void init()
        {
            // SelectedValue can be null; GetDateData then shows the default date for it.
            PAR.StartTime = BeginDate.SelectedValue;
            PAR.EndTime = EndDate.SelectedValue;
            // First() needs at least one hotel for the shared report hotel code, which an earlier
            // hotel pick in load_data may have replaced.
            hotelName = ServiceConnect.HotelConnect.SearchHHotel(new THHotel
            {
                HotelCode = CommonEnums.ReportHotelCode
            }).First().Name;
            if (!string.IsNullOrEmpty(TxtName.Text))
            {
                hotelName = TxtName.Text;
            }
            // The title argument is TxtName.Text, which stays empty until a hotel is picked.
            crp.DisplayReport(ReportViewer, reportPath, TxtName.Text);
        }

         /// <summary>
         /// Names other than DataSet1 or DataSet2 under DataSource1 get null.
         /// </summary>
         private object crp_OnLoadData(ReportDataSet rds)
        {
            // 需要 按数据源 和 数据集 分别读取数据
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet1")
            {
                return load_data();
            }
            if (rds.DataSource == "DataSource1" && rds.DataSet == "DataSet2")
            {
                return GetDateData();
            }
            return null;
        }
        private object load_data()
        {
            // The block runs on the control's thread, and Invoke returns only after it ends. This
            // sets the fields used by the query below, and later by the child report, before
            // either reads them.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // An empty code is sent when no hotel is chosen; only a picked hotel is written to
                // the shared static, so an empty code never replaces the report hotel code.
                if (string.IsNullOrWhiteSpace(TxtName.Text))
                {
                    hotelCode = string.Empty;
                }
                else
                {
                    CommonEnums.ReportHotelCode = hotelCode;
                }
                begintime = BeginDate.SelectedValue;
                endtime = EndDate.SelectedValue;
            }));
            // Unlike the detail report, the service result is returned as it comes, with no
            // per-row changes.
            return ServiceConnect.HotelConnect.SelectWeChatSummaryReport(new WeChatSummaryRpt
            {
                HotelCode = hotelCode,
                BeginTime = begintime,
                EndTime = endtime,
            });
        }
        private object GetDateData()
        {
            List<ReportDateModel> PARs = new List<ReportDateModel>();
            ReportDateModel date = new ReportDateModel();
            // A null picker value becomes DateTime.MinValue here instead of throwing.
            date.StartTime = PAR.StartTime.GetValueOrDefault();
            date.EndTime = PAR.EndTime.GetValueOrDefault();
            PARs.Add(date);
            return PARs;
        }

        /// <summary>
        /// After the modal dialog closes, a SelectHotelVm with a non-null HotelCode replaces
        /// hotelCode and the shown name; any other result keeps the previous pick.
        /// </summary>
        private void SelectHotel_Click(object sender, RoutedEventArgs e)
        {
            var sm = new SelectHotel();
            sm.ShowDialog();
            if (sm != null)
            {
                var dataContext = sm.DataContext as SelectHotelVm;
                if (dataContext != null && dataContext.SelectHotel.HotelCode!=null)
                {
                    hotelCode = dataContext.SelectHotel.HotelCode;
                    TxtName.Text = dataContext.SelectHotel.Name;
                }
            }
        }

        /// <summary>
        /// The hyperlink text is turned into key/value pairs. It must carry both the
        /// ChildrenReportName and hotelcode keys, because a missing key gives null from the
        /// Hashtable and ToString() then throws.
        /// </summary>
        private void ReportViewer_HyperLink(object sender, GrapeCity.ActiveReports.Viewer.Win.HyperLinkEventArgs e)
        {
            CommReport rpt = new CommReport();
            rpt.OnLoadData += OnLocateDataSource;

            Hashtable hsLink = ReportCommon.CommStaticMethod.HyperLinkToDictionary(e.HyperLink.ToString());

            // For example, a ChildrenReportName of X opens Reports\AR\X.rdlx.
            string rpt_path = @"Reports\AR\" + hsLink["ChildrenReportName"].ToString() + ".rdlx";
            childhotelCode = hsLink["hotelcode"].ToString();

            ChildrenRpt crpt = new ChildrenRpt();

            // The child viewer is filled first, and its pages are then handed to SetImportBtn.
            rpt.DisplayReport(crpt.GetReportViewer(), rpt_path,"");

            crpt.SetImportBtn(rpt.RetPage());

            // Marking the event handled before the modal window opens means the viewer does not
            // handle the link itself.
            e.Handled = true;
            // The owner is the main window, so the child stays tied to it, and ShowDialog blocks
            // until the child closes.
            crpt.Owner = Application.Current.MainWindow;
            crpt.ShowDialog();
        }

        private object OnLocateDataSource(ReportDataSet rds)
        {
            object data = null;
            // This handler is registered only on the child report's CommReport. It answers
            // ChildDataSet1 alone, and every other name gets null.
            if (rds.DataSource == "DataSource1" && rds.DataSet == "ChildDataSet1")
            {
                data = GetchildSource();
            }
            return data;
        }

        private object GetchildSource()
        {
            // The hotel code comes from the clicked link, but begintime and endtime come from the
            // last main load_data, not from the current pickers.
            return ServiceConnect.HotelConnect.WeChatStorageMemberRpt(new WeChatStorageMember
            {
                HotelCode = childhotelCode,
                BeginTime = begintime,
                EndTime = endtime
            });
        }
    }
}
