/*
 * Shows a report in ReportViewer through a CommReport and answers its OnLoadData callback in
 * OnLocateDataSource. The constructor looks up the site name and sets the shared ReportComQuery to
 * run from the first of this month to midnight starting tomorrow. It then displays
 * MemPromDetailComRpt or MemPromDetailRpt, depending on the type. Button_Click copies the date
 * pickers and the card, member and operator text boxes into that query and displays the report
 * again. The callbacks therefore read whatever query state was set last: DataSet1 comes from the
 * server call, and DataSet2 is a single row holding _bd and _ed.
 */
using ALMERO.Common.Report;
using MELREVIO.Server.NewModel.Common;
using MELREVIO.Shared;
using MELREVIO.Shared.UserCommon;
using SynthesisReport.ServerConnect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SynthesisReport.ReportModels;
namespace SynthesisReport.View
{

    /// <summary>
    ///     Interaction logic for MemPromDetailReport.xaml
    /// </summary>
    public partial class MemPromDetailReport : UserControl
    {
        private string siteName = string.Empty;

        private string childrenRptName = string.Empty;

        private DateTime _bd;

        private DateTime _ed;

        /// <summary>
        /// Constructor type. The value 1 picks the Com report file, leaves SiteCode null and is
        /// also sent as QueryType.
        /// </summary>
        private short sType;

        /// <summary>
        /// Shared query state. It is written by the constructor and Button_Click and read by
        /// load_data whenever the report asks for DataSet1.
        /// </summary>
        private ReportComQuery reportCon = new ReportComQuery();

        private CommReport crp = new CommReport();

        public MemPromDetailReport(int type = 0)
        {
            sType = (short)type;
            InitializeComponent();

            string hotel = StockUsers.GetStockUser().HotelCode;

            // For type 1 the hotel code stands in as the site code only for the name lookup; the
            // query's SiteCode is left null further down.
            string siteCode = type == 1 ? hotel : StockUsers.GetStockUser().SiteCode;

            // First() throws if the lookup returns no rows, so the control cannot be built without
            // a matching hotel/site entry.
            this.siteName = SynthesisReportConnect.SearchHotelAndSiteForList(
               new BusinessSourceModel
               {
                   Hotel = hotel,
                   Code = siteCode
               }).First().Name;

            // Attached before the first DisplayReport below, so the callback is in place when the
            // report is first shown.
            this.crp.OnLoadData += this.OnLocateDataSource;

            // First day of the current month at midnight. On the 17th, AddDays(-17 + 1) steps back
            // 16 days to the 1st.
            this._bd = DateTime.Now.AddDays(-DateTime.Now.Day + 1).Date;
            // Midnight at the start of tomorrow, so all of today lies before this bound.
            this._ed = DateTime.Now.Date.AddDays(1);

            this.reportCon.TimeStart = this._bd;
            this.reportCon.TimeEnd = this._ed;
            this.reportCon.HotelCode = hotel;
            this.reportCon.SiteCode = type == 1 ? null : siteCode;
            this.reportCon.QueryType = sType;
            if (sType == 1)
            {
                this.crp.DisplayReport(this.ReportViewer, "AR\\MemPromDetailComRpt.rdlx", this.siteName, null);
            }
            else
            {
                this.crp.DisplayReport(this.ReportViewer, "AR\\MemPromDetailRpt.rdlx", this.siteName, null);
            }
        }

        #region 数据

        private object OnLocateDataSource(ReportDataSet rds)
        {
            // The pickers are UI objects, so they are touched through Dispatcher.Invoke. This only
            // fills empty pickers and never changes _bd, _ed or the query.
            this.Dispatcher.Invoke(new Action(
                () =>
                {
                    if (this.BeginDate.SelectedDate == null || this.EndDate.SelectedDate == null)
                    {
                        this.BeginDate.SelectedDate = DateTime.Now.AddDays(-DateTime.Now.Day + 1).Date;
                        // The picker shows today while _ed holds tomorrow; Button_Click adds the
                        // day back when it reads the picker.
                        this.EndDate.SelectedDate = DateTime.Now.Date;
                    }
                }));

            // Only the two dataset names defined for DataSource1 are served; any other request
            // gets null.
            if ((rds.DataSource == "DataSource1") && (rds.DataSet == "DataSet1"))
            {
                return this.load_data();
            }
            else if ((rds.DataSource == "DataSource1") && (rds.DataSet == "DataSet2"))
            {
                return this.GetDateData();
            }

            return null;
        }

        private object load_data()
        {
            return SynthesisReportConnect.GetPromotDetailRpt(this.reportCon);
        }

        /// <summary>
        /// Returns a one-item list carrying _bd and _ed. If the 5th to the 10th are picked, EndTime
        /// is midnight of the 11th.
        /// </summary>
        private object GetDateData()
        {
            List<ReportDateModel> lst = new List<ReportDateModel>();
            ReportDateModel model = new ReportDateModel();
            model.StartTime = this._bd;
            model.EndTime = this._ed;
            lst.Add(model);
            return lst;
        }
        #endregion

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A null picker converts to DateTime.MinValue.
            this._bd = Convert.ToDateTime(this.BeginDate.SelectedDate);
            // Adding one day makes the chosen end date inclusive: picking the 10th sends midnight
            // of the 11th.
            this._ed = Convert.ToDateTime(this.EndDate.SelectedDate).AddDays(1);
            this.reportCon.TimeStart = this._bd;
            this.reportCon.TimeEnd = this._ed;
            // Trimmed text is sent even when empty, so blank boxes send empty strings rather than
            // null.
            this.reportCon.StrPara1 = this.TbCardNo.Text.Trim();
            this.reportCon.StrPara2 = this.TbMemName.Text.Trim();
            this.reportCon.Creater = this.TbOpr.Text.Trim();

            if (sType == 1)
            {
                this.crp.DisplayReport(this.ReportViewer, "AR\\MemPromDetailComRpt.rdlx", this.siteName, null);
            }
            else
            {
                this.crp.DisplayReport(this.ReportViewer, "AR\\MemPromDetailRpt.rdlx", this.siteName, null);
            }
        }

        private void Export_Button_Click(object sender, RoutedEventArgs e)
        {
            this.crp.ExprtOut("会员升级明细表", sType);
        }
    }
}
